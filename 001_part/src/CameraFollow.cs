using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;

    public float deadzone;
    public float lerpAmount;
}
