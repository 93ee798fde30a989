using UnityEngine;
using UnityEngine.Events;

public class Interactable : MonoBehaviour
{
    public UnityEvent OnInteractEvents;

    public void InvokeInteraction(Transform interactor)
    {
        OnInteractEvents.Invoke();
    }

    public void OnInteract(UnityAction call)
    {
        OnInteractEvents.AddListener(call);
    }
}
