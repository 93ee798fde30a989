using UnityEngine;
using TMPro;

public class TmpBucksGUI : MonoBehaviour
{
    public TextMeshProUGUI target;
    public float countDelay = 1.0f;
}
