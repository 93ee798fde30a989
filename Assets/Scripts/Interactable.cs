/*
 * Fires a UnityEvent on interaction; OnInteract swaps in a single runtime callback before
 * InvokeInteraction calls it.
 */
using UnityEngine;
using UnityEngine.Events;

public class Interactable : MonoBehaviour 
{
    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    public UnityEvent OnInteractEvents;

    //* ----=====----
    //* !METHODS
    //* ----=====----

    
    public void InvokeInteraction(Transform interactor)
    {
        // The interactor argument is not passed to listeners.
        OnInteractEvents.Invoke();
    }

    public void OnInteract(UnityAction call)
    {
        // Listeners assigned in the Inspector survive this clear.
        OnInteractEvents.RemoveAllListeners();
        OnInteractEvents.AddListener(call);
    }
}
