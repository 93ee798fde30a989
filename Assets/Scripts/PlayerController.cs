/*
 * Moves the player from raw axis input and, when E is pressed, triggers the closest Interactable
 * within reach, handing it the player's transform.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : MonoBehaviour
{
    public float speedMult;
    public float lerpAmount;

    public float interactionReach;

    Rigidbody2D body;

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        var input = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        // Each frame the velocity closes lerpAmount of the gap to input times speedMult; a value
        // of 0.5 takes it from rest to half the target speed in one frame.
        body.velocity = Vector2.Lerp(body.velocity, input * speedMult, lerpAmount);

        if (Input.GetKeyDown(KeyCode.E))
        {
            Interactable nearest = null;
            float nearestDistance = interactionReach;

            foreach (Interactable interactable in FindObjectsOfType<Interactable>())
            {
                float distance = Vector3.Distance(interactable.transform.position, transform.position);
                // Starting at interactionReach limits the search to that radius; when distances
                // are equal, the one found later wins.
                if (distance <= nearestDistance)
                {
                    nearest = interactable;
                    nearestDistance = distance;
                }
            }

            if (nearest != null)
                nearest.InvokeInteraction(transform);
        }
    }
}
