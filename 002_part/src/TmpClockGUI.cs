using UnityEngine;
using TMPro;

public class TmpClockGUI : MonoBehaviour
{
    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    public TextMeshProUGUI target;

    //* ----=====----
    //* !METHODS
    //* ----=====----
}
