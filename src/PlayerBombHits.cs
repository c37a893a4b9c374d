/*
 * Removes its object on impact. Touching any collider not tagged FLOOR swaps it for a
 * destroyedBomb effect that lasts 0.125 s, and entering a BADTOUCH trigger removes it one second
 * later. instance points at the most recently awakened copy.
 */
using UnityEngine;

public class PlayerBombHits : MonoBehaviour
{

    public static PlayerBombHits instance;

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

    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "FLOOR")
        {
            return;
        }

        GameObject newbomb = Instantiate(ShootingControls.instance.destroyedBomb, transform.position, transform.rotation);
        Destroy(newbomb, 0.125f);

        Destroy(gameObject);


    }

    private void OnTriggerEnter(Collider collision) //bullet collider trigger
    {
        if (collision.gameObject.tag == "BADTOUCH")
        {
            Destroy(gameObject, 1.0f);
            return;
        }
    }

}
