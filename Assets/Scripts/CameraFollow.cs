/*
 * Each frame after other movement, eases the camera toward the target's x and y while keeping its
 * own depth, but only once the gap exceeds deadzone.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;

    public float deadzone;
    public float lerpAmount;

    void LateUpdate()
    {
        var goal = new Vector3(target.position.x, target.position.y, transform.position.z);

        if (Vector3.Distance(transform.position, goal) > deadzone)
            transform.position = Vector3.Lerp(transform.position, goal, lerpAmount);
    }
}
