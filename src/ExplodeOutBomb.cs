using UnityEngine;

public class ExplodeOutBomb : MonoBehaviour
{
    public Vector3 posDif = Vector3.zero;


    Vector3 posA;
    Vector3 posB;

    public const float MOVEMENT_SPEED = 5.0f;
    public const float SPEED = 100.0f;

    // Use this for initialization
    void Start()
    {
        // Both ends are fixed at start, so the object swings between its spawn point and spawn
        // plus posDif forever.
        posA = transform.position;
        posB = transform.position + posDif;
    }

    // Update is called once per frame
    void Update()
    {
        // PingPong over Time.time runs 0 to 1 and back; at 5 a full swing takes 0.4 seconds.
        transform.position = Vector3.Lerp(posA, posB, Mathf.PingPong(Time.time * MOVEMENT_SPEED, 1));
    }
}
