using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    public Transform target;
    public float deadzone;
    public float lerpAmount;

    //* ----=====----
    //* !METHODS
    //* ----=====----
}
