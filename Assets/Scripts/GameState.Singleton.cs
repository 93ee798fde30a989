/*
 * Keeps the first GameState to wake as the shared Instance and holds the player's sack and stash
 * arrays.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;

//* Global class -- handles utility, is singleton
public partial class GameState : MonoBehaviour
{
    //* ----=====----
    //* !SINGLETON
    //* ----=====----
    void Awake() {
        // Any later copy destroys its whole GameObject.
        if (Instance == null) Instance = this;
        else Destroy(gameObject);
    }

    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    [Header("Player")]
    public int[] sack;
    public int[] stash;
}
