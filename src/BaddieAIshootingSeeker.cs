using UnityEngine;

/// <summary>
/// Long-range turret: 50 units of range and a 2 s cooldown.
/// </summary>
public class BaddieAIshootingSeeker : MonoBehaviour
{
    public float dist = 50f;

    private Transform player;
    private Rigidbody rb;

    // whether or not the player is close enough to the baddie to trigger the behavior
    private bool playerCloseEnough;

    // set the object that will be fired
    public GameObject Bullet; 

    // set the position that the object will be fired from
    public GameObject BulletEmitterBaddie;

    //Bullet shooter variables
    public float BulletForce;

    // cool down on firing
    private float shootCoolDown = 2f;
    /// <summary>
    /// Counts down to zero; at 60 fps a 2 s cooldown is about 120 frames.
    /// </summary>
    private float shootTimer;
    private bool canShoot;


    // Start is called before the first frame update
    void Start()
    {   
        // Find the player
        player = GameObject.FindGameObjectWithTag("PLAYER").transform;

        // Get reference to the Rigidbody
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {   // timer for firing cool down
        // The shooting condition reads canShoot in the same frame, so setting it here comes before
        // the range check.
        if(shootTimer > 0)
        {
            shootTimer -= Time.deltaTime;
            canShoot = false;
        }
        else
        {
            canShoot = true;
            shootTimer = 0;
        }
        
        // The player is destroyed when it dies; nothing to shoot at then
        if (!player)
        {
            return;
        }

        // Determine if distance between this monster and the player is less than dist
        if (Vector3.Distance(transform.position, player.position) < dist && canShoot == true)
        {
            // Player is close enough, shoot at player
            playerCloseEnough = true;

            // instantiate the game object that will be fired 
            GameObject newBullet = Instantiate(Bullet, BulletEmitterBaddie.transform.position, BulletEmitterBaddie.transform.rotation);
            // make it that Game Object have velocity to move forward 
            Rigidbody bulletRb = newBullet.GetComponent<Rigidbody>();
            // These bullets get no timed Destroy, so they live until something else removes them.
            bulletRb.AddForce(transform.forward * BulletForce);

            // set the current time as the last time a bullet was fired
            shootTimer = shootCoolDown;
        }

        else
        {
            // Player not close enough, do nothing
            playerCloseEnough = false;
        }
    }
}
