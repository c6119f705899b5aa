/*
 * Fires projectiles from a held weapon on each left click while the Player object's Movement is
 * not paused. Each click plays smoke and sound, spawns one or seven rigidbody projectiles along
 * the camera's forward axis, then updates the ammo count and a fire-rate timer. The weapon is
 * dropped through the PickUpController on the same object when ammo runs out or clicks come too
 * fast. Collisions play one of three drop sounds chosen by impact speed.
 */
using UnityEngine.UI;
using UnityEngine;

public class Shoot : MonoBehaviour
{
    public Camera cam;
    public float shootForce = 20f;
    public GameObject arrowPrefab;
    public Transform arrowSpawn;
    [SerializeField]
    ParticleSystem Smokeparticle;
    public AudioSource dropGunLight;
    public AudioSource dropGunMed;
    public AudioSource dropGunHard;
    public AudioSource fire;
    /// <summary>
    /// Taken from the inspector value of bulletCount in Start and used to refill the count after
    /// each drop.
    /// </summary>
    int clipSize;
    public int bulletCount;
    /// <summary>
    /// Time of the last click that passed the rate check in Update; starting at zero means a click
    /// in the first timeLeft seconds of play counts as too fast.
    /// </summary>
    float timeStart = 0;
    public float timeLeft;
    bool pause = false;

    /// <summary>
    /// Checked in the order pistol, smg, shotgun, so the first true flag wins; with none set, a
    /// click still plays effects and spends ammo but spawns nothing.
    /// </summary>
    public bool pistol;
    public bool smg;
    public bool shotgun;
    private void Start()
    {
        clipSize = bulletCount;
    }
    void Update()
    {
        // Read again every frame by searching for the object named Player, so that object must
        // exist and carry a Movement component.
        pause = GameObject.Find("Player").GetComponent<Movement>().pause;
        if (!pause)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Smokeparticle.Play();
                fire.Play();
                if(pistol)
                {
                    GameObject Arrow = Instantiate(arrowPrefab, arrowSpawn.position, Quaternion.identity);
                    Rigidbody rb = Arrow.GetComponent<Rigidbody>();

                    // Speed is force divided by the prefab's mass: shootForce 20 and mass 2 give
                    // 10 units per second along the camera's forward axis.
                    rb.velocity = cam.transform.forward * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;
                }
                else if(smg)
                {
                    GameObject Arrow = Instantiate(arrowPrefab, arrowSpawn.position, Quaternion.identity);
                    Rigidbody rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = cam.transform.forward * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;
                }
                else if(shotgun)
                {
                    GameObject Arrow = Instantiate(arrowPrefab, arrowSpawn.position, Quaternion.identity);
                    Rigidbody rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = cam.transform.forward * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;

                    // Six more projectiles spread the shot around the first, each offset half a
                    // unit in world x and/or y, with its direction nudged by 0.01 on x and/or y.
                    Arrow = Instantiate(arrowPrefab, arrowSpawn.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
                    rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = (cam.transform.forward - new Vector3(0.01f, 0f, 0f)) * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;

                    Arrow = Instantiate(arrowPrefab, arrowSpawn.position + new Vector3(0.5f, 0f, 0f), Quaternion.identity);
                    rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = (cam.transform.forward + new Vector3(0f, 0.01f, 0f)) * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;

                    Arrow = Instantiate(arrowPrefab, arrowSpawn.position + new Vector3(0.5f, 0.5f, 0f), Quaternion.identity);
                    rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = (cam.transform.forward - new Vector3(-0.01f, 0f, 0f)) * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;

                    Arrow = Instantiate(arrowPrefab, arrowSpawn.position + new Vector3(0f, -0.5f, 0f), Quaternion.identity);
                    rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = (cam.transform.forward + new Vector3(0f, -0.01f, 0f)) * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;

                    Arrow = Instantiate(arrowPrefab, arrowSpawn.position + new Vector3(-0.5f, 0f, 0f), Quaternion.identity);
                    rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = (cam.transform.forward - new Vector3(0.01f, -0.01f, 0f)) * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;

                    Arrow = Instantiate(arrowPrefab, arrowSpawn.position + new Vector3(-0.5f, -0.5f, 0f), Quaternion.identity);
                    rb = Arrow.GetComponent<Rigidbody>();

                    rb.velocity = (cam.transform.forward + new Vector3(-0.01f, 0.01f, 0f)) * shootForce / arrowPrefab.GetComponent<Rigidbody>().mass;
                }

                // The projectile is already spawned before this check, so a clip of 3 fires four
                // times: counts 3, 2 and 1 decrement, then the click at 0 drops the weapon and
                // refills to 3.
                if (bulletCount<=0)
                {
                    gameObject.GetComponent<PickUpController>().Drop();
                    bulletCount = clipSize;
                }
                else
                    bulletCount--;

                // A click within timeLeft seconds of the last accepted click drops the weapon and
                // leaves timeStart unchanged.
                if(Time.time > timeStart + timeLeft)
                {
                    timeStart = Time.time;
                }
                else
                {
                    gameObject.GetComponent<PickUpController>().Drop();
                }
            }
        }
    }

    void OnCollisionEnter(Collision other)
    {
        float relativeVelocity = other.relativeVelocity.magnitude;

        // Contacts with objects tagged Play make no sound; speeds of 2 and below, or exactly 8 or
        // 16, also fall outside every range.
        if(!(other.gameObject.CompareTag("Play")))
        {
            if (relativeVelocity > 2f && relativeVelocity < 8f)
                dropGunLight.Play();
            if (relativeVelocity > 8f && relativeVelocity < 16f)
                dropGunMed.Play();
            if (relativeVelocity > 16f)
                dropGunHard.Play();
        }
    }
}
