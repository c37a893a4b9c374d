using UnityEngine;

// controls how an enemy interact with elements in the environment
// this script is for a blue non player controlled enemy
public class EnemyHealthBLUEMustKill : MonoBehaviour
{
    /// <summary>
    /// Last instance to awake only.
    /// </summary>
    public static EnemyHealthBLUEMustKill instance;

    public GameObject destroyedVersion;
    public GameObject duplicatedVersion;
    public GameObject duplicationEmitter;

    public GameObject hitFeedback;
    public GameObject hitFeedbackX;
    public GameObject feedbackEmitter;

    public float health = 1f;
    public float dmg = 1f;

    /// <summary>
    /// 2 s grace period before a player death can clear this enemy.
    /// </summary>
    private float dieTimer = 2f;
    /// <summary>
    /// Never assigned, so it stays at zero.
    /// </summary>
    private float dieCoolDown;
    private bool canDie;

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

        // do nothing if hit by a career path or blue ball
        if(collision.gameObject.tag == "POWERUP")
        {
            // Pickups are ignored.
            return;
        }

        // Bomb kills go through Damage, so they give the full score and lower enemiesLeft.
        if(collision.gameObject.tag == "BOMB")
        {
            Kaboom();
        }
        
        // run when hit by a its color
        if(collision.gameObject.tag == "PLAYERBULLETblue")
        {
            // Own-colour bullet; with defaults one hit kills.
            Damage();
        }


        // run when hit by a opposite color
        if(collision.gameObject.tag == "PLAYERBULLETred")
        {
            // duplicate this gamobject by spawning a copy
            GameObject headTempDup = Instantiate(duplicatedVersion, this.duplicationEmitter.transform.position, transform.rotation);
            // The spawned copy is removed after 10 s.
            Destroy(headTempDup, 10f);

            // The spawned copy's body, not the prefab's.
            Rigidbody dupRb = headTempDup.GetComponent<Rigidbody>();

            // Shifts the copy by -1 on x and z.
            dupRb.transform.position = new Vector3(dupRb.transform.position.x - 1f, dupRb.transform.position.y, dupRb.transform.position.z -1f);

            GameObject hitLight = Instantiate(hitFeedbackX, feedbackEmitter.transform.position, hitFeedback.transform.rotation);
            Destroy(hitLight, .125f);
            // An opposite-colour hit does no damage.
            return;
        }
        
        // run when on contact with the player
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
     /// Runs every frame: grace timer, player-death clear and level-clear check.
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

        // A clear caused by player death gives no score and does not change enemiesLeft.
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

        // destroy all blue enemies when there are not more red enemies left
        if(GameManager.instance.enemiesLeft <= 0)
        {
            // Once enemiesLeft reaches zero, every must-kill and normal enemy of both colours
            // clears itself.
            destroyAllBLUE();
        }
        else {canDie = false;}
        
    }

    /// <summary>
    /// Debris lasts 0.5 s on level clear.
    /// </summary>
    public void destroyAllBLUE()
    {
        // create a copy of the destroyed version
        GameObject head = Instantiate(destroyedVersion, transform.position, transform.rotation);
        // destroy this gameobject
        Destroy(transform.parent.gameObject);
        // make the destroyed version short lived
        Destroy(head, .5f);
    }

    /// <summary>
    /// Only this path lowers enemiesLeft.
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
            // destroying a BLUEmustkill enemy will give you more points
            GameManager.instance.score++;
            // Ten increments give 10 points per kill, against 1 for a normal enemy.
            GameManager.instance.score++;
            GameManager.instance.score++;
            GameManager.instance.score++;
            GameManager.instance.score++;
            GameManager.instance.score++;
            GameManager.instance.score++;
            GameManager.instance.score++;
            GameManager.instance.score++;
            // The tenth point.
            GameManager.instance.score++;
            // make the game manager have one less enemy
            GameManager.instance.enemiesLeft--;
            // update the human readibles associated with the game manager
            GameHUDManager.instance.UpdateScore();
            // HUD refresh after both counters change, so the display matches the new values.
            GameHUDManager.instance.BaddiesLeft();
        }
    }

    /// <summary>
    /// The bomb is removed through the ShootingControls singleton.
    /// </summary>
    public void Kaboom(){
        
        // Zeroing health first means Damage always kills, whatever dmg is.
        ShootingControls.instance.DestroyBomb();

        // set the health = 0
        health = 0;
        
        // Run damage script
        Damage();
    }
}
