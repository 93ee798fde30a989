using UnityEngine;
using UnityEngine.Events;
using TMPro;

//* Global class -- handles utility, is singleton
public class GameState : MonoBehaviour
{
    //* ----=====----
    //* !SINGLETON
    //* ----=====----
    public static GameState Instance;
    void Awake() {
        if (Instance == null) Instance = this;
        else Destroy(gameObject);
    }

    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    [Header("Player")]
    public int bucks;
    public int rent;

    public int home;
    public int save;
    public int[] sack;
    public int[] stash;

    [Header("Game")]
    public int time;
    public int day;
    public bool paused;

    [Header("Config")]
    public float timeScale;

    //* ----=====----
    //* !PROPERTIES
    //* ----=====----
    public int Hour24 => time / 60;
    public int Hour12 { get { int h = Hour24; if (h > 12) h -= 12; if (h == 0) h = 12; return h; } }
    public int Minute => time % 60;
    public string Meridiem => (Hour24 >= 12) ? "PM" : "AM";
    public string H12Time => $"{Hour12}:{ZeroFill(Minute)} {Meridiem}";
    public string H24Time => $"{ZeroFill(Hour24)}:{ZeroFill(Minute)}";

    //* ----=====----
    //* !METHODS
    //* ----=====----

    string ZeroFill(int val)
    {
        return (val < 10) ? $"0{val}" : val.ToString();
    }
}
