using UnityEngine;

/// <summary>
/// Moves toward the player only while within dist, otherwise stands still. Velocity is set in
/// FixedUpdate from a direction chosen in Update, so physics motion stays in step with the physics
/// tick.
/// </summary>
public class AIAttractionProximity : MonoBehaviour
{
    public float dist = 30f;

    /// <summary>
    /// Units per second once multiplied by the unit direction vector; a normalized direction keeps
    /// speed fixed at 5 whatever the distance.
    /// </summary>
    private const float MOVEMENT_SPEED = 5f;

    private Transform player;
    private Rigidbody rb;

    private Vector3 moveDirection;

    // whether or not the player is close enough to the baddie to trigger the behavior
    private bool playerCloseEnough;

    // Start is called before the first frame update
    void Start()
    {
        // Find the player
        player = GameObject.FindGameObjectWithTag("PLAYER").transform;

        // Get reference to the Rigidbody
        rb = GetComponent<Rigidbody>();

        // Start without movement
        moveDirection = Vector3.zero;
    }

    // Update is called once per physics tick
    private void FixedUpdate()
    {
        // Always apply movement with Rigidbody
        rb.velocity = moveDirection * MOVEMENT_SPEED;
    }

    // Update is called once per frame
    void Update()
    {
        // The player is destroyed when it dies; nothing to chase then
        if (!player)
        {
            return;
        }

        // Determine if distance between this monster and the player is less than dist
        if (Vector3.Distance(transform.position, player.position) < dist)
        {
            // Player is close enough, move toward player
            playerCloseEnough = true;
            
            // monster is only attracted by player 
            moveDirection = (player.position - transform.position).normalized;
        }

        else
        {
            // Player not close enough, do nothing
            playerCloseEnough = false;
            
            // monster doesn't move so long as it is not near the player
            moveDirection = Vector3.zero;
        }
    }
}
