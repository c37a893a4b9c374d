/*
 * Drives the player: Update reads movement axes and keys, FixedUpdate applies the move as
 * rigidbody velocity, and collisions and triggers change power, bombs and life. Power is a
 * six-step ladder held in isNormal and isPoweredLevel1 to 5, with exactly one flag true after
 * Start and after each setter. PowerUp climbs one step; PowerDown drops one and destroys the
 * player at the bottom. Shots and bombs go through ShootingControls, share a 0.35 s cooldown, and
 * the shot used depends on the current power step. Other scripts read isAlive through the static
 * instance.
 */
using UnityEngine;

public class PlayerControls1 : MonoBehaviour
{
    /// <summary>
    /// This multiplies axis input, so full input gives 40 units per second on x and z.
    /// </summary>
    const float SPEED = 40.0f;
    const float ROTATION_SPEED = 500f;
    private Rigidbody rb;
    private Vector3 moveDirection;
    /// <summary>
    /// Power flags are kept one-hot; the firing and PowerUp checks act on whichever one is true.
    /// </summary>
    public bool isNormal;
    public bool isPoweredLevel1;
    public bool isPoweredLevel2;
    public bool isPoweredLevel3;
    public bool isPoweredLevel4;
    public bool isPoweredLevel5;

    public GameObject destroyedPlayer;

    /// <summary>
    /// Set false on death; GameManager and GameHUDManager poll it to restart the level.
    /// </summary>
    public bool isAlive;

    public static PlayerControls1 instance;

    /// <summary>
    /// Seconds left before the next shot or bomb; 0 means ready.
    /// </summary>
    private float shootTimer;
    private float shootCoolDown = 0.35f;
    private bool canShoot;


    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    public void Start()
    {
        isAlive = true;
        isNormal = true;
        isPoweredLevel1 = false;
        isPoweredLevel2 = false;
        isPoweredLevel3 = false;
        isPoweredLevel4 = false;
        isPoweredLevel5 = false;

        moveDirection = Vector3.zero;

        rb = GetComponent<Rigidbody>();
    }


    // Update is called once per physics tick
    void FixedUpdate()
    {
        // Only x and z come from input; y keeps the body's own vertical velocity, so gravity still
        // acts.
        rb.velocity = new Vector3(moveDirection.x * SPEED, rb.velocity.y, moveDirection.z * SPEED);

    }

    // Update is called once per frame
    void Update()
    {

        // Input is read per frame here and used on the next physics tick in FixedUpdate.
        moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical"));

        if (Input.GetKeyDown(KeyCode.P))
        {
            GameManager.instance.PauseGame();
        }


        // For example, after a shot at 60 fps, the 0.35 s cooldown takes about 21 frames before
        // canShoot is true again.
        if (shootTimer > 0)
        {
            shootTimer -= Time.deltaTime;
            canShoot = false;
        }
        else
        {
            canShoot = true;
            // Resetting to 0 removes any negative overshoot from the last subtraction.
            shootTimer = 0;
        }


        if (canShoot == true)
        {
            // Each bomb drop costs one bomb, refreshes the HUD count and restarts the cooldown.
            if (Input.GetKey(KeyCode.Space)) //BOMB
            {
                // At zero bombs the cooldown is not started, so NoBombs is called on every frame
                // that Space is held.
                if (GameManager.instance.bombsLeft == 0)
                {
                    ShootingControls.instance.NoBombs();
                }
                else
                {
                    ShootingControls.instance.DropBomb();
                    shootTimer = shootCoolDown;

                    GameManager.instance.bombsLeft--;
                    GameHUDManager.instance.Bombs();
                }


            }

            // Keypad3 and Keypad4 fire the primary and secondary shot for the active step. Holding
            // both keys fires both in one frame, because canShoot was decided before either check.
            if (isNormal == true)
            {
                if (Input.GetKey(KeyCode.Keypad3))
                {
                    ShootingControls.instance.ShootPrimaryNrm();
                    shootTimer = shootCoolDown;
                }

                if (Input.GetKey(KeyCode.Keypad4))
                {
                    ShootingControls.instance.ShootSecondaryNrm();
                    shootTimer = shootCoolDown;
                }
            }

            if (isPoweredLevel1 == true)
            {
                if (Input.GetKey(KeyCode.Keypad3))
                {
                    ShootingControls.instance.ShootPrimaryLvl1();
                    shootTimer = shootCoolDown;
                }

                if (Input.GetKey(KeyCode.Keypad4))
                {
                    ShootingControls.instance.ShootSecondaryLvl1();
                    shootTimer = shootCoolDown;

                }
            }

            if (isPoweredLevel2 == true)
            {

                if (Input.GetKey(KeyCode.Keypad3))
                {
                    ShootingControls.instance.ShootPrimaryLvl2();
                    shootTimer = shootCoolDown;
                }

                if (Input.GetKey(KeyCode.Keypad4))
                {
                    ShootingControls.instance.ShootSecondaryLvl2();
                    shootTimer = shootCoolDown;
                }
            }

            if (isPoweredLevel3 == true)
            {
                if (Input.GetKey(KeyCode.Keypad3))
                {
                    ShootingControls.instance.ShootPrimaryLvl3();
                    shootTimer = shootCoolDown;
                }

                if (Input.GetKey(KeyCode.Keypad4))
                {
                    ShootingControls.instance.ShootSecondaryLvl3();
                    shootTimer = shootCoolDown;
                }
            }

            if (isPoweredLevel4 == true)
            {

                if (Input.GetKey(KeyCode.Keypad3))
                {
                    ShootingControls.instance.ShootPrimaryLvl4();
                    shootTimer = shootCoolDown;
                }

                if (Input.GetKey(KeyCode.Keypad4))
                {
                    ShootingControls.instance.ShootSecondaryLvl4();
                    shootTimer = shootCoolDown;
                }
            }

            if (isPoweredLevel5 == true)
            {
                if (Input.GetKey(KeyCode.Keypad3))
                {
                    ShootingControls.instance.ShootPrimaryLvl5();
                    shootTimer = shootCoolDown;
                }

                if (Input.GetKey(KeyCode.Keypad4))
                {
                    ShootingControls.instance.ShootSecondaryLvl5();
                    shootTimer = shootCoolDown;
                }
            }
        }
        else
        {
            canShoot = false;
        }
    }

    /// <summary>
    /// Each step up raises powerLevel by one and refreshes the HUD. Level 5 stays at 5 without
    /// raising powerLevel. For example, six pickups from normal end at level 5 with powerLevel
    /// raised by five.
    /// </summary>
    public void PowerUp()
    {
        if (isNormal == true)
        {
            GameManager.instance.powerLevel++;
            GameHUDManager.instance.PlayerPower();
            PowerUp1();
        }
        else if (isPoweredLevel1 == true)
        {
            GameManager.instance.powerLevel++;
            GameHUDManager.instance.PlayerPower();
            PowerUp2();
        }
        else if (isPoweredLevel2 == true)
        {
            GameManager.instance.powerLevel++;
            GameHUDManager.instance.PlayerPower();
            PowerUp3();
        }
        else if (isPoweredLevel3 == true)
        {
            GameManager.instance.powerLevel++;
            GameHUDManager.instance.PlayerPower();
            PowerUp4();
        }
        else if (isPoweredLevel4 == true)
        {
            GameManager.instance.powerLevel++;
            GameHUDManager.instance.PlayerPower();
            PowerUp5();
        }
        else if (isPoweredLevel5 == true)
        {
            PowerUp5();
        }
    }

    /// <summary>
    /// At normal power the player is replaced by a destroyedPlayer effect and dies. Otherwise it
    /// drops one step and powerLevel falls by one; for example, a hit at level 2 leaves level 1.
    /// </summary>
    public void PowerDown()
    {
        if (isNormal == true)
        {

            GameObject newplayer = Instantiate(destroyedPlayer, transform.position, transform.rotation);
            // Destroy takes effect at the end of the frame, so the lines after it still run and
            // isAlive is set.
            Destroy(gameObject);
            Destroy(newplayer, 0.125f);
            // No life is spent here; the Restart that GameManager schedules when isAlive is false
            // does that.
            GameHUDManager.instance.PlayerLives();
            isAlive = false;
        }

        if (isPoweredLevel1 == true)
        {
            GameManager.instance.powerLevel--;
            GameHUDManager.instance.PlayerPower();
            Baseline();
        }
        else if (isPoweredLevel2 == true)
        {
            GameManager.instance.powerLevel--;
            GameHUDManager.instance.PlayerPower();
            PowerUp1();
        }
        else if (isPoweredLevel3 == true)
        {
            GameManager.instance.powerLevel--;
            GameHUDManager.instance.PlayerPower();
            PowerUp2();
        }
        else if (isPoweredLevel4 == true)
        {
            GameManager.instance.powerLevel--;
            GameHUDManager.instance.PlayerPower();
            PowerUp3();
        }
        else if (isPoweredLevel5 == true)
        {
            GameManager.instance.powerLevel--;
            GameHUDManager.instance.PlayerPower();
            PowerUp4();
        }
    }

    /// <summary>
    /// Each setter writes all six flags, so exactly one ends up true.
    /// </summary>
    void Baseline()
    {
        isNormal = true;
        isPoweredLevel1 = false;
        isPoweredLevel2 = false;
        isPoweredLevel3 = false;
        isPoweredLevel4 = false;
        isPoweredLevel5 = false;
    }

    void PowerUp1()
    {
        isNormal = false;
        isPoweredLevel1 = true;
        isPoweredLevel2 = false;
        isPoweredLevel3 = false;
        isPoweredLevel4 = false;
        isPoweredLevel5 = false;
    }

    void PowerUp2()
    {
        isNormal = false;
        isPoweredLevel1 = false;
        isPoweredLevel2 = true;
        isPoweredLevel3 = false;
        isPoweredLevel4 = false;
        isPoweredLevel5 = false;
    }

    void PowerUp3()
    {
        isNormal = false;
        isPoweredLevel1 = false;
        isPoweredLevel2 = false;
        isPoweredLevel3 = true;
        isPoweredLevel4 = false;
        isPoweredLevel5 = false;
    }

    void PowerUp4()
    {
        isNormal = false;
        isPoweredLevel1 = false;
        isPoweredLevel2 = false;
        isPoweredLevel3 = false;
        isPoweredLevel4 = true;
        isPoweredLevel5 = false;
    }

    void PowerUp5()
    {
        isNormal = false;
        isPoweredLevel1 = false;
        isPoweredLevel2 = false;
        isPoweredLevel3 = false;
        isPoweredLevel4 = false;
        isPoweredLevel5 = true;
    }

    /// <summary>
    /// A BADTOUCH contact is destroyed and costs one power step. A BIGBAD contact kills the player
    /// at any power and takes one off enemiesLeft.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "BADTOUCH")
        {
            Destroy(collision.gameObject);
            PowerDown();
        }

        if (collision.gameObject.tag == "BIGBAD")
        {
            GameObject newplayer = Instantiate(destroyedPlayer, transform.position, transform.rotation);
            Destroy(gameObject);
            Destroy(newplayer, 0.125f);
            GameManager.instance.enemiesLeft--;
            GameHUDManager.instance.BaddiesLeft();
            isAlive = false;
        }
    }

    /// <summary>
    /// Both pickups destroy the collider's parent, so the tagged collider must sit on a child
    /// object.
    /// </summary>
    void OnTriggerEnter(Collider collision) //bullet collider trigger
    {
        if (collision.gameObject.tag == "POWERUP")
        {
            Destroy(collision.transform.parent.gameObject);
            PowerUp();
        }

        if (collision.gameObject.tag == "BOMBPUP")
        {
            // bombsLeft has no upper bound here.
            GameManager.instance.bombsLeft++;
            GameHUDManager.instance.Bombs();
            Destroy(collision.transform.parent.gameObject);
            return;
        }
    }

    /// <summary>
    /// This only flips isAlive; the object stays in the scene.
    /// </summary>
    public void Dead()
    {
        isAlive = false;
    }

}
