/*
 * Drop frees the object from its holder, hands it to physics and turns off its Shoot component.
 */
using UnityEngine;

public class PickUpController : MonoBehaviour
{
    public void Drop()
    {
        transform.parent = null;
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        gameObject.GetComponent<Shoot>().enabled = false;
    }
}
