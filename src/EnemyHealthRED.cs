using UnityEngine;

// controls how an enemy interact with elements in the environment
// this script is for a RED non player controlled enemy
public class EnemyHealthRED : MonoBehaviour
{
    /// <summary>
    /// Last red enemy to awake only.
    /// </summary>
    public static EnemyHealthRED instance;

    public float health = 1f;
    public float dmg = 1f;

    /// <summary>
    /// 2 s spawn grace before a player death can clear this enemy.
    /// </summary>
    private float dieTimer = 2f;
    /// <summary>
    /// Never assigned, so it stays at zero.
    /// </summary>
    private float dieCoolDown;
    private bool canDie;

    public GameObject destroyedVersion;
    public GameObject duplicatedVersion;
    public GameObject duplicationEmitter;

    public GameObject hitFeedback;
    public GameObject hitFeedbackX;
    public GameObject feedbackEmitter;

    private void Awake()
    {
        instance = this;
    }

    //Shooting killbox trigger/collider
    private void OnTriggerEnter(Collider collision)
    {
        // Already killed: Destroy waits for the end of the frame, so a second hit in the same step
        // must not kill again.
        if(health <= 0)
        {
            return;
        }

        // do nothing if hit by a career path or red ball
        if(collision.gameObject.tag == "POWERUP")
        {
            // Pickups pass through without effect.
            return;
        }

        if(collision.gameObject.tag == "BOMB")
        {
            // Bomb kill goes through Damage: 1 point, and enemiesLeft is unchanged.
            Kaboom();
        }
        
        // run when hit by a its color
        if(collision.gameObject.tag == "PLAYERBULLETred")
        {
            // Red bullets damage red enemies; with defaults one hit kills.
            Damage();
        }

        
        // run when hit by a opposite color
        if(collision.gameObject.tag == "PLAYERBULLETblue")
        {
            // duplicate this gamobject by spawning a copy
            GameObject headTempDup = Instantiate(duplicatedVersion, this.duplicationEmitter.transform.position, transform.rotation);
            // The copy expires after 10 s.
            Destroy(headTempDup, 10f);

            // The spawned copy's body, not the prefab's.
            Rigidbody dupRb = headTempDup.GetComponent<Rigidbody>();

            // Shifts the copy by -1 on x and z.
            dupRb.transform.position = new Vector3(dupRb.transform.position.x - 1f, dupRb.transform.position.y, dupRb.transform.position.z -1f);

            GameObject hitLight = Instantiate(hitFeedbackX, feedbackEmitter.transform.position, hitFeedback.transform.rotation);
            Destroy(hitLight, .125f);
            // Opposite colour spawns a copy with no damage.
            return;
        }

        // Contact destroys the enemy without score.
        if(collision.gameObject.tag == "PLAYER")
        {
            // create a copy of the destroyed version
            GameObject head = Instantiate(destroyedVersion, transform.position, transform.rotation);
            // destroy this gameobject
            Destroy(transform.parent.gameObject);
            // make the destroyed version short lived
            Destroy(head, .125f);
        }
    }

    /// <summary>
    /// Same per-frame checks as the other enemy health scripts.
    /// </summary>
    public void Update()
    {
        if(dieTimer > 0 )
        {
            dieTimer -= Time.deltaTime;
            canDie = false;
        }

        else 
        {
            canDie = true;
            dieTimer = 0;
        }

        // Deferred Destroy; the object is gone at the end of the frame.
        if(!PlayerControls1.instance.isAlive && canDie == true)
        {
            dieTimer = dieCoolDown;

            // create a copy of the destroyed version
            GameObject head = Instantiate(destroyedVersion, transform.position, transform.rotation);
            // destroy this gameobject
            Destroy(transform.parent.gameObject);
            // make the destroyed version short lived
            Destroy(head, .125f);
        }

        // destroy all red enemies when there are not more blue enemies left
        if(GameManager.instance.enemiesLeft <= 0)
        {
            // Triggered by the shared enemiesLeft count, which normal red kills do not lower.
            destroyAllRED();
        }
        else {canDie = false;}
        
    }

    /// <summary>
    /// Level-clear removal with 0.5 s debris.
    /// </summary>
    public void destroyAllRED()
    {
        // create a copy of the destroyed version
        GameObject head = Instantiate(destroyedVersion, transform.position, transform.rotation);
        // destroy this gameobject
        Destroy(transform.parent.gameObject);
        // make the destroyed version short lived
        Destroy(head, .5f);
    }

    /// <summary>
    /// Hit feedback shows even when the hit is not fatal.
    /// </summary>
    public void Damage(){
        //Feedback before deleting gameobject
        GameObject hitLight = Instantiate(hitFeedback, feedbackEmitter.transform.position, hitFeedback.transform.rotation);
        Destroy(hitLight, .125f);

        //Decrease health by damage dealt if there is damage to deal
        health -= dmg;

        //Check to see if the enemy is dead
        if(health <= 0)
        {
            // create a copy of the destroyed version
            GameObject head = Instantiate(destroyedVersion, transform.position, transform.rotation);

            // destroy this gameobject
            Destroy(transform.parent.gameObject);
            // make the destroyed version short lived
            Destroy(head, .125f);

            // add to the score total
            GameManager.instance.score++;
            // Adds 1 point; normal enemies do not count toward clearing the level.
            GameHUDManager.instance.UpdateScore();
        }
    }

    /// <summary>
    /// Removes the bomb through the ShootingControls singleton.
    /// </summary>
    public void Kaboom(){
        
        // Zeroed health guarantees the kill in Damage.
        ShootingControls.instance.DestroyBomb();

        // set the health = 0
        health = 0;
        
        // Run damage script
        Damage();
    }
}
