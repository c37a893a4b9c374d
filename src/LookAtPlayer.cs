using UnityEngine;

public class LookAtPlayer : MonoBehaviour
{
    private Transform target;

    // Use this for initialization
    void Start()
    {
        // Expects exactly one object tagged PLAYER in the scene at start; FindGameObjectWithTag
        // returns null otherwise and .transform then throws.
        target = GameObject.FindGameObjectWithTag("PLAYER").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // The player is destroyed when it dies; nothing to face then
        if (!target)
        {
            return;
        }

        // Turns instantly, with no smoothing, to face the player, up axis kept world up.
        transform.rotation = Quaternion.LookRotation(target.position - transform.position, Vector3.up);
    }
}
