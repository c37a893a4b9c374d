using UnityEngine;

// controls how an enemy interact with elements in the environment
// this script is for a blue non player controlled enemy
public class EnemyHealthBLUE : MonoBehaviour
{
    /// <summary>
    /// Last enemy to run Awake; with several blue enemies only one is referenced.
    /// </summary>
    public static EnemyHealthBLUE instance;
    
    public float health = 1f;
    public float dmg = 1f;

    /// <summary>
    /// Spawn grace period: for 2 s the enemy ignores the player-dead check.
    /// </summary>
    private float dieTimer = 2f;
    /// <summary>
    /// Never assigned, so it stays at zero and a reset puts dieTimer straight back to zero.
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

        // run when the player hits either a career path or blue ball 
        if(collision.gameObject.tag == "POWERUP")
        {
            // Pickups pass through without any effect.
            return;
        }

        if(collision.gameObject.tag == "BOMB")
        {
            // Kaboom runs Damage, and a bomb that also carries a bullet tag would be handled twice
            // in the same call.
            Kaboom();
        }
        
        // run when hit by a its color
        if(collision.gameObject.tag == "PLAYERBULLETblue")
        {
            // A hit from its own colour costs dmg health; with defaults 1 and 1 one hit kills.
            Damage();
        }


        // run when hit by a opposite color
        if(collision.gameObject.tag == "PLAYERBULLETred")
        {
            // duplicate this gamobject by spawning a copy
            GameObject headTempDup = Instantiate(duplicatedVersion, this.duplicationEmitter.transform.position, transform.rotation);
            // The copy lasts 10 s unless killed first.
            Destroy(headTempDup, 10f);

            // The spawned copy's body, not the prefab's.
            Rigidbody dupRb = headTempDup.GetComponent<Rigidbody>();

            // Shifts the copy by -1 on x and z.
            dupRb.transform.position = new Vector3(dupRb.transform.position.x - 1f, dupRb.transform.position.y, dupRb.transform.position.z -1f);

            // Position comes from feedbackEmitter but rotation from hitFeedback, a different
            // object.
            GameObject hitLight = Instantiate(hitFeedbackX, feedbackEmitter.transform.position, hitFeedback.transform.rotation);
            Destroy(hitLight, .125f);
            // An opposite-colour hit spawns a copy and deals no damage.
            return;
        }

        // Destroys the parent, so this script must sit on a child of the enemy root. Contact kills
        // give no score.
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
    /// Checks player death and level completion every frame.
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

        // Destroy is deferred, so Update can keep running for the rest of this frame.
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
            // Runs every frame while enemiesLeft is at or below zero. Blue kills never lower
            // enemiesLeft, so this depends on the must-kill enemies.
            destroyAllBLUE();
        }
        else {canDie = false;}
        
    }

    /// <summary>
    /// Level-clear removal; the debris lasts 0.5 s instead of 0.125 s.
    /// </summary>
    public void destroyAllBLUE()
    {
        // create a copy of the destroyed variant
        GameObject headCopy = Instantiate(destroyedVersion, transform.position, transform.rotation);
        // destroy this gameobject
        Destroy(transform.parent.gameObject);
        // make the destroyed variant short-lived
        Destroy(headCopy, .5f);
    }

    /// <summary>
    /// Shows hit feedback on every call, even a non-fatal one.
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
            // Adds 1 to score; enemiesLeft is unchanged, so this enemy is not counted toward
            // clearing the level.
            GameHUDManager.instance.UpdateScore();
        }
    }

    /// <summary>
    /// Removes the bomb through the ShootingControls singleton, not the bomb that hit.
    /// </summary>
    public void Kaboom(){
        
        // Health is set to 0 and Damage then subtracts dmg, so the kill happens even if dmg is
        // zero.
        ShootingControls.instance.DestroyBomb();

        // set the health = 0
        health = 0;
        
        // Run damage script
        Damage();
    }
}
