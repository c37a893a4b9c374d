using UnityEngine;

public class PowerUpRotater : MonoBehaviour
{

    const float SPEED = 250f;

    // Update is called once per frame
    void Update()
    {
        // Spins 250 degrees per second, independent of frame rate.
        transform.Rotate(Vector3.up * -SPEED * Time.deltaTime);
    }
}
