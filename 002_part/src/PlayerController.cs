using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : MonoBehaviour
{
    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    public float speedMult, lerpAmount, interactionReach;
    //* ----=====----
    //* !METHODS
    //* ----=====----
}
