using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : MonoBehaviour
{
    public float speedMult;
    public float lerpAmount;

    public float interactionReach;

    void Update()
    {
        var body = GetComponent<Rigidbody2D>();
        var input = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        body.velocity = Vector2.Lerp(body.velocity, input * speedMult, lerpAmount);

        if (Input.GetKeyDown(KeyCode.E))
        {
            Interactable nearest = null;
            float nearestDistance = interactionReach;

            foreach (Interactable interactable in FindObjectsOfType<Interactable>())
            {
                float distance = Vector3.Distance(interactable.transform.position, transform.position);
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
