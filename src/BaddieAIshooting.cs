using UnityEngine;

/// <summary>
/// Stationary turret that fires whenever the player is within dist and the cooldown has run out.
/// </summary>
public class BaddieAIshooting : MonoBehaviour
{
    public float dist = 30f;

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
    private float shootCoolDown = .75f;
    /// <summary>
    /// Counts down toward zero; a shot is allowed only on a frame where it has reached zero.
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
        // With a 0.75 s cooldown, at 60 fps about 45 frames pass between shots.
        if(shootTimer > 0)
        {
            shootTimer -= Time.deltaTime;
            canShoot = false;
        }
        else
        {
            canShoot = true;
            // Clamped so an overshoot below zero does not carry into the next cooldown.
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
            // Force goes along this object's forward axis, not the emitter's, so the emitter's
            // rotation only turns the spawned bullet. AddForce uses the default force mode, so the
            // speed reached also depends on the bullet's mass.
            bulletRb.AddForce(transform.forward * BulletForce);

            // destroy the stupid thing after 2 seconds
            Destroy(newBullet, 2.0f);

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
