/*
 * Shows the game clock in 12-hour form each frame.
 */
using UnityEngine;
using TMPro;

public class TmpClockGUI : MonoBehaviour
{
    public TextMeshProUGUI target;

    void Update()
    {
        target.text = GameState.Instance.H12Time;
    }
}
