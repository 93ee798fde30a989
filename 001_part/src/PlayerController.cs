using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : MonoBehaviour
{
    public float speedMult;
    public float lerpAmount;

    public float interactionReach;
}
