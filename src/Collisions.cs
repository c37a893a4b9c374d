using UnityEngine;

// controls player collisions with other objects
public class Collisions : MonoBehaviour
{
    /// <summary>
    /// Attached to the player; handles solid collisions, not triggers.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        // if the player hits the powerup / ammo pack it destroys it
        //  ammunution is for an aspect of the game that i had to 
        // ax because of the limited scope of the project
        if (collision.gameObject.tag == "POWERUP")
        {
            // Destroys the parent, so a POWERUP-tagged collider must sit on a child object, or
            // transform.parent is null.
            Destroy(collision.transform.parent.gameObject);
        }

        // if the player hits a non-playable enemy they will be destroyed
        // makes the game simpler
        if (collision.gameObject.tag == "BADTOUCH")
        {
            // Touching a BADTOUCH object destroys the player object itself.
            Destroy(this.gameObject);
        }
    }
}
