using UnityEngine;
using TMPro;

public class TmpBucksGUI : MonoBehaviour
{
    public TextMeshProUGUI target;
    public float countDelay = 1.0f;

    int shown, from, to;
    float counted;

    // counts in unscaled time: the shop stops game time while the player sells
    void Update()
    {
        // Restarts from the number on screen, so a change during a count carries on from there.
        if (GameState.Instance.bucks != to)
        {
            from = shown;
            to = GameState.Instance.bucks;
            counted = 0;
        }

        counted += Time.unscaledDeltaTime;
        // Lerp clamps, so the count ends at `to`. For example, 0 to 15 over 1 s shows 8 at 0.5 s.
        shown = Mathf.RoundToInt(Mathf.Lerp(from, to, counted / countDelay));
        target.text = shown.ToString();
    }
}
