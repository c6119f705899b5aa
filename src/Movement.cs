/*
 * Flips the pause flag on each frame in which Escape was pressed.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public bool pause = false;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            pause = !pause;
    }
}
