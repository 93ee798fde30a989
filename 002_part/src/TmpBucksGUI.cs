using UnityEngine;
using TMPro;

public class TmpBucksGUI : MonoBehaviour
{
    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    public TextMeshProUGUI target;

    //* ----=====----
    //* !METHODS
    //* ----=====----
}
