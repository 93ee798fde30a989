using UnityEngine;
using TMPro;

public class TmpClockGUI : MonoBehaviour
{
    public TextMeshProUGUI target;
}
