using UnityEngine;

/// <summary>
/// Player guns and bombs, on the player beside PlayerControls1: the primary gun fires red bullets,
/// the secondary blue ones, one bullet at normal power and one more for each level.
/// </summary>
public class ShootingControls : MonoBehaviour
{
    public static ShootingControls instance;

    // set the objects that will be fired, tagged PLAYERBULLETred and PLAYERBULLETblue
    public GameObject BulletPrimary;
    public GameObject BulletSecondary;

    // set the positions that the bullets will be fired from
    public GameObject BulletEmitterPrimary;
    public GameObject BulletEmitterSecondary;

    //Bullet shooter variables
    public float BulletForce;

    /// <summary>
    /// Degrees between two bullets of the same shot.
    /// </summary>
    const float SPREAD = 10f;

    // set the bomb, tagged BOMB, and where it is left
    public GameObject Bomb;
    public GameObject BombEmitter;

    // what a bomb leaves when it is removed, also read by PlayerBombHits
    public GameObject destroyedBomb;

    /// <summary>
    /// The last bomb dropped.
    /// </summary>
    private GameObject currentBomb;

    private void Awake()
    {
        instance = this;
    }

    public void ShootPrimaryNrm() { Shoot(BulletPrimary, BulletEmitterPrimary, 1); }
    public void ShootPrimaryLvl1() { Shoot(BulletPrimary, BulletEmitterPrimary, 2); }
    public void ShootPrimaryLvl2() { Shoot(BulletPrimary, BulletEmitterPrimary, 3); }
    public void ShootPrimaryLvl3() { Shoot(BulletPrimary, BulletEmitterPrimary, 4); }
    public void ShootPrimaryLvl4() { Shoot(BulletPrimary, BulletEmitterPrimary, 5); }
    public void ShootPrimaryLvl5() { Shoot(BulletPrimary, BulletEmitterPrimary, 6); }

    public void ShootSecondaryNrm() { Shoot(BulletSecondary, BulletEmitterSecondary, 1); }
    public void ShootSecondaryLvl1() { Shoot(BulletSecondary, BulletEmitterSecondary, 2); }
    public void ShootSecondaryLvl2() { Shoot(BulletSecondary, BulletEmitterSecondary, 3); }
    public void ShootSecondaryLvl3() { Shoot(BulletSecondary, BulletEmitterSecondary, 4); }
    public void ShootSecondaryLvl4() { Shoot(BulletSecondary, BulletEmitterSecondary, 5); }
    public void ShootSecondaryLvl5() { Shoot(BulletSecondary, BulletEmitterSecondary, 6); }

    /// <summary>
    /// Fires count bullets fanned evenly about the emitter's forward.
    /// </summary>
    void Shoot(GameObject Bullet, GameObject BulletEmitter, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Quaternion aim = BulletEmitter.transform.rotation * Quaternion.Euler(0f, (i - (count - 1) / 2f) * SPREAD, 0f);

            // instantiate the game object that will be fired
            GameObject newBullet = Instantiate(Bullet, BulletEmitter.transform.position, aim);
            // push it along its own forward
            Rigidbody bulletRb = newBullet.GetComponent<Rigidbody>();
            bulletRb.AddForce(newBullet.transform.forward * BulletForce);

            // destroy the bullet after 2 seconds
            Destroy(newBullet, 2.0f);
        }
    }

    public void DropBomb()
    {
        currentBomb = Instantiate(Bomb, BombEmitter.transform.position, BombEmitter.transform.rotation);
    }

    /// <summary>
    /// Called when an enemy is hit by the bomb: the current bomb, if still there, is replaced by a
    /// short-lived destroyed bomb.
    /// </summary>
    public void DestroyBomb()
    {
        if (currentBomb)
        {
            GameObject newbomb = Instantiate(destroyedBomb, currentBomb.transform.position, currentBomb.transform.rotation);
            Destroy(newbomb, 0.125f);
            Destroy(currentBomb);
        }
    }

    public void NoBombs()
    {
        GameHUDManager.instance.txtBombsLeft.text = "NO BOMBS";
    }
}
