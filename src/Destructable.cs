using UnityEngine;

// used for non player controlled objects that are expected to be destroyed when hit
public class Destructable : MonoBehaviour
{
    /// <summary>
    /// Holds the most recent object to run Awake; with several Destructables only the last one is
    /// reachable here.
    /// </summary>
    public static Destructable instance;
    public GameObject destroyedVersion;

    private void Awake()
    {
        instance = this;
    }


    //Shooting killbox trigger/collider
    public void OnTriggerEnter(Collider other)
    {
        // Any trigger contact destroys the object, whatever the tag.
        Destroy();
    }


    public void Destroy()
    {
        // simple method that destroys this object when it is hit by a player bullet

        // create a copy of the destroyed version
        GameObject head = Instantiate(destroyedVersion, transform.position, transform.rotation);

        // destroy this gameobject
        Destroy(gameObject);
        // make the destroyed version short lived
        Destroy(head, .125f);
    }
    
}
