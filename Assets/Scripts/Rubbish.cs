/*
 * Registers pickup with the shared game state when its Interactable is used; name and value feed
 * the shop list.
 */
using UnityEngine;

[RequireComponent(typeof(Interactable))]
public class Rubbish : MonoBehaviour
{
    public string name;
    public int value;

    // uisprite
    public Sprite sprite;

    void Start()
    {
        GetComponent<Interactable>().OnInteract(() => GameState.Instance.CollectRubbish(this));
    }
}
