using UnityEngine;

// kinematic script to maintain consistent motion for enemy retreiving collectible object 
public class BackAndForth : MonoBehaviour
{
    /// <summary>
    /// Offset from the start position to the far end of the path; a zero vector leaves the object
    /// standing still.
    /// </summary>
    public Vector3 posDif = Vector3.zero;

    private Vector3 posA;
    private Vector3 posB;

    /// <summary>
    /// PingPong runs 0 to 1 and back, so at speed 1 one leg takes one second and a full round trip
    /// takes two.
    /// </summary>
    public const float MOVEMENT_SPEED = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Get starting position at Start
        posA = transform.position;

        // Get the end position from the position difference
        posB = transform.position + posDif;
    }

    // Update is called once per frame
    void Update()
    {
        // Kinematics! move object back and forth between posA to posB
        transform.position = Vector3.Lerp(posA, posB, Mathf.PingPong(Time.time * MOVEMENT_SPEED, 1.0f));
    }
}
