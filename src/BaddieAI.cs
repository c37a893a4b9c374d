using UnityEngine;

/// <summary>
/// Three modes: chase inside dist, walk back to the start after losing the player, and patrol
/// between startPos and endPos otherwise.
/// </summary>
public class BaddieAI : MonoBehaviour
{
    public Vector3 posDif = Vector3.zero;

    public float dist = 30f;

    /// <summary>
    /// Distance from startPos under which the return counts as finished and patrol resumes.
    /// </summary>
    private float startDist = 1f;

    private const float ATTRACTION_SPEED = 5f;
    /// <summary>
    /// Patrol rate for PingPong; at 0.5 one leg of the patrol takes two seconds.
    /// </summary>
    private const float MOVEMENT_SPEED = .5f;
    
    // where this object starts followed the position difference
    private Vector3 startPos;

    // A target destination
    private Vector3 endPos;

    // Time.time at which the patrol last resumed, so that it resumes from startPos
    private float patrolStart;

    private Transform player;
    private Rigidbody rb;

    private Vector3 moveDir;

    // whether or not the player is close enough to the baddie to trigger the behavior
    private bool playerCloseEnough;

    // whether or not the player is close enough to baddie to trigger chase mode
    private bool isChasing;
    
    // Start is called before the first frame update
    void Start()
    {
        
        // Get starting position at Start
        startPos = transform.position;

        // Far end of the patrol path, fixed at Start, so moving the object later does not move the
        // path.
        endPos = transform.position + posDif;
        
        // Find the player
        player = GameObject.FindGameObjectWithTag("PLAYER").transform;
        
        // Get reference to the Rigidbody
        rb = GetComponent<Rigidbody>();

        moveDir = Vector3.zero;
    }

    // Update is called once per physics tick
    void FixedUpdate()
    {
        // Velocity is rewritten every physics tick; while patrolling, moveDir is zero and the
        // position is set directly by Lerp.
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

        // Determine if distance between this monster and the player is less than dist
        if (Vector3.Distance(transform.position, player.position) < dist)
        {
            // Player is close enough, move toward player
            playerCloseEnough = true;
            // Set while in range so that leaving range switches to the return branch instead of
            // jumping straight back to patrol.
            isChasing = true;
            // Normalized so speed does not grow with distance; if the positions are equal this
            // gives a zero vector.
            moveDir = (player.position - transform.position).normalized;
        }

        else if (isChasing)
        {
            // Player got away, head back to the starting position
            moveDir = (startPos - transform.position).normalized;

            // stop chasing once back near the start
            if (Vector3.Distance(transform.position, startPos) < startDist)
            {
                // Once cleared, patrol resumes from startPos, within startDist of where it stopped.
                isChasing = false;
                patrolStart = Time.time;
            }
        }

        else
        {
            // Player not close enough, do nothing
            playerCloseEnough = false;
            moveDir = Vector3.zero;

            // kinematics from baddiestarter
            transform.position = Vector3.Lerp(startPos, endPos, Mathf.PingPong((Time.time - patrolStart) * MOVEMENT_SPEED, 1.0f));
        }
    }
}
