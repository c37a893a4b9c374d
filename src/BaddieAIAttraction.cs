using UnityEngine;

/// <summary>
/// Chases the player at a fixed speed from any distance, with no range check.
/// </summary>
public class BaddieAIAttraction : MonoBehaviour
{
    private const float ATTRACTION_SPEED = 5f;
    
    // Target destination
    private Transform player;
    private Rigidbody rb;

    // remove floaty drifting into movement from rigidbody
    private Vector3 moveDir;

    // Start is called before the first frame update
    void Start()
    {
        
        // Find the player
        player = GameObject.FindGameObjectWithTag("PLAYER").transform;

        // Get reference to the Rigidbody
        rb = GetComponent<Rigidbody>();

        // Start without movement
        moveDir = Vector3.zero;
    }

    // Update is called once per physics tick
    void FixedUpdate()
    {
        // Setting velocity directly each tick replaces any force or drift from collisions.
        rb.velocity = moveDir * ATTRACTION_SPEED;
    }

    // Update is called once per frame
    void Update()
    {
        // The player is destroyed when it dies; nothing to chase then
        if (!player)
        {
            return;
        }

        // Always move toward the chase target
        moveDir = (player.position - transform.position).normalized;
    }
}
