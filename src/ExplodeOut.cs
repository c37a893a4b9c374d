/*
 * Eases the object toward its start position plus posDif, covering a quarter of the remaining gap
 * every frame.
 */
using UnityEngine;

public class ExplodeOut : MonoBehaviour
{

    public const float MOVEMENT_SPEED = 0.25f;

    public Vector3 posDif = Vector3.zero;

    Vector3 posB;

    void Start()
    {
        posB = transform.position + posDif;
    }

    void Update()
    {

        transform.position = Vector3.Lerp(transform.position, posB, MOVEMENT_SPEED);
    }

}
