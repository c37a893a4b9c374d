/*
 * Steers a rigidbody at a fixed speed: Update picks a unit direction each frame, and FixedUpdate
 * turns it into velocity. It flees the AVOID-tagged object while within dist of it, and otherwise
 * heads for the PLAYER-tagged object.
 */
using UnityEngine;

public class SafeZone : MonoBehaviour
{
    public float dist = 5;

    const float SPEED = 5.0f;

    private Transform avoider;
    private Rigidbody rb;
    private Vector3 moveDirection;
    private Transform player;

    private bool baddieTooClose;

    void Start()
    {
        avoider = GameObject.FindGameObjectWithTag("AVOID").transform;
        player = GameObject.FindGameObjectWithTag("PLAYER").transform;

        rb = GetComponent<Rigidbody>();
        moveDirection = Vector3.zero;
    }

    // Update is called once per physics tick
    void FixedUpdate()
    {
        rb.velocity = moveDirection * SPEED;

    }

    void Update()
    {
        // The player is destroyed when it dies; nothing to chase then
        if (!player)
        {
            // moveDirection keeps its last value, so FixedUpdate keeps the body moving that way.
            return;
        }

        // Fleeing wins over chasing; for example, at distance 3 with dist 5 the body moves away.
        if (Vector3.Distance(transform.position, avoider.position) < dist)
        {
            baddieTooClose = true;
            moveDirection = (transform.position - avoider.position).normalized;
        }
        else
        {
            baddieTooClose = false;
            moveDirection = (player.position - transform.position).normalized;
        }
    }
}
