/*
 * Each frame turns the object toward the cursor ray's point at the object's own distance from the
 * main camera.
 */
using UnityEngine;

public class MouseLookAt : MonoBehaviour

{
    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        float dist = (transform.position - Camera.main.transform.position).magnitude;

        transform.LookAt(ray.origin + ray.direction * dist);

    }
}
