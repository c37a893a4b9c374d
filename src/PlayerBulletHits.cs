/*
 * Destroys its object on trigger contact. BADTOUCH and BIGBAD contacts return first, so isHitting
 * is set true only for other tags, just before the object goes. instance points at the most
 * recently awakened copy.
 */
using UnityEngine;

public class PlayerBulletHits : MonoBehaviour
{

    public static PlayerBulletHits instance;

    public bool isHitting;

    public void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    public void Start()
    {
        isHitting = false;
    }


    public void OnTriggerEnter(Collider collision) //bullet collider trigger
    {
        if (collision.gameObject.tag == "BADTOUCH")
        {
            Destroy(gameObject);
            return;
        }
        if (collision.gameObject.tag == "BIGBAD")
        {
            Destroy(gameObject);
            return;
        }

        isHitting = true;

        if (collision)
        {
            Destroy(gameObject);
        }
    }
}
