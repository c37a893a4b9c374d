using UnityEngine;

/// <summary>
/// Turret that also closes in on the player while it is in range, firing whenever it is able to.
/// </summary>
public class BaddieAIshootingAndMoving : MonoBehaviour
{
    public float dist = 30f;

    private const float ATTRACTION_SPEED = 5f;

    private Transform player;
    private Rigidbody rb;

    private Vector3 moveDir;

    // whether or not the player is close enough to the baddie to trigger the shooting AI
    // AI will run toward player, even while shooting
    private bool playerCloseEnough;

    // set the object that will be fired
    public GameObject Bullet; 

    // set the position that the object will be fired from
    public GameObject BulletEmitterBaddie;

    //Bullet shooter variables
    public float BulletForce;

    // cool down on firing
    private float shootCoolDown = .75f;
    private float shootTimer;
    private bool canShoot;


    // Start is called before the first frame update
    void Start()
    {   
        // Find the player
        player = GameObject.FindGameObjectWithTag("PLAYER").transform;

        // Get reference to the Rigidbody
        rb = GetComponent<Rigidbody>();

        // Starts at rest until the first in-range, ready-to-fire frame.
        moveDir = Vector3.zero;
    }

    // Update is called once per physics tick
    void FixedUpdate()
    {
        // Always apply movement with Rigidbody
        rb.velocity = moveDir * ATTRACTION_SPEED;
    }

    // Update is called once per frame
    void Update()
    {   // timer for firing cool down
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
            // monster is attracted by player
            moveDir = (player.position - transform.position).normalized;

            // Player is close enough, move toward player
            playerCloseEnough = true;

            // instantiate the game object that will be fired 
            GameObject newBullet = Instantiate(Bullet, BulletEmitterBaddie.transform.position, BulletEmitterBaddie.transform.rotation);
            // make it that Game Object have velocity to move forward 
            Rigidbody bulletRb = newBullet.GetComponent<Rigidbody>();
            // Force along this object's forward axis; the bullet's speed depends on BulletForce
            // and the bullet's mass.
            bulletRb.AddForce(transform.forward * BulletForce);

            // destroy the stupid thing after 2 seconds
            Destroy(newBullet, 2.0f);

            // set the current time as the last time a bullet was fired
            shootTimer = shootCoolDown;
            
        }

        else if (Vector3.Distance(transform.position, player.position) < dist)
        {
            // In range while the gun cools down: keep running toward the player
            moveDir = (player.position - transform.position).normalized;
        }

        else
        {
            // Player not close enough, do nothing
            playerCloseEnough = false;

            // monster isn't attracted when the player is outside its given dist AKA personal space
            moveDir = Vector3.zero;
        }
    }
}
