using UnityEngine;

// controls how bullets fired by enemies interact with objects
public class EnemyBulletHits : MonoBehaviour
{
    /// <summary>
    /// Most recently awakened bullet; each new bullet overwrites it.
    /// </summary>
    public static EnemyBulletHits instance;
    public bool isHitting;

    public void Awake()
    {
        instance = this;
    }
    
    // Start is called before the first frame update
    public void Start()
    {
        isHitting = false;
    }

    // Called when the bullet touches another collider
    public void OnTriggerEnter(Collider collision)
    {
        // Damage to the player goes through the PlayerControls1 singleton.
        if(collision.gameObject.tag == "PLAYER")
        {
            PlayerControls1.instance.PowerDown();

            // destroy this bullet when it hits a the player
            Destroy(gameObject);
        }       

        // The bullet is removed on any trigger it enters, player or not.
        isHitting = true;
    
        if(collision)
        {
            // destroy this bullet when it hits a wall
            Destroy(gameObject);
        }        
    }
}
