using UnityEngine;

public class FollowTarget1 : MonoBehaviour
{

    public Transform target;

    public Vector3 offset;

    const float SPEED = 50f;

    void Update()
    {
        // A destroyed target, as the player is when it dies, leaves nothing to follow
        if (!target)
        {
            return;
        }

        // With deltaTime at 1/60 the factor is about 0.83; above 1 at frame times over 0.02 s,
        // where Lerp clamps and snaps to the target.
        transform.position = Vector3.Lerp(transform.position, target.position + offset, Time.deltaTime * SPEED);

        // Keeps the follower inside a 100-unit cube centred on the origin.
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -50f, 50f), Mathf.Clamp(transform.position.y, -50f, 50f), Mathf.Clamp(transform.position.z, -50f, 50f));
    }
}
