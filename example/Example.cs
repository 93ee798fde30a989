// Plays Unity's part: builds the MainMenu and Game scenes as their scene files would,
// turns typed commands into key presses and button clicks, and prints what the screen shows.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using static System.Console;

public static class Example
{
    /// <summary>
    /// Reads one command per line from standard input until it ends; an exception from a command is
    /// printed rather than ending the loop, and the screen is printed again after every line,
    /// failed or not.
    /// </summary>
    public static void Main()
    {
        Register();
        SceneManager.LoadScene("MainMenu");
        WriteLine(Screen());

        string line;
        while ((line = ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (System.Exception e)
            {
                WriteLine(e);
            }
            WriteLine(Screen());
        }
    }

    /// <summary>
    /// Fills the stub's scene table so LoadScene can find a builder by name; it must run before the
    /// first LoadScene, because a name that was never registered throws KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["MainMenu"] = () => new GameObject().AddComponent<MainMenu>();
        SceneManager.scenes["Game"] = BuildGame;
    }

    static void BuildGame()
    {
        var state = new GameObject().AddComponent<GameState>();
        state.timeScale = 0.1f;
        // Four bindle slots, matching the four images and descriptions that Slots makes; the tests
        // expect a fifth pickup to be refused.
        state.bindle = new Rubbish[4];
        state.bindleUIElem = Panel();
        state.bindleItemImages = Slots<Image>();
        state.shopUIElem = Panel();
        state.shopItemImages = Slots<Image>();
        state.shopItemDescs = Slots<TextMeshProUGUI>();

        var player = new GameObject().AddComponent<PlayerController>();
        player.speedMult = 20;
        player.lerpAmount = 0.5f;
        player.interactionReach = 1;

        var camera = new GameObject().AddComponent<CameraFollow>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.target = player.transform;
        camera.deadzone = 1;
        camera.lerpAmount = 0.1f;

        var clock = new GameObject();
        clock.AddComponent<TmpClockGUI>().target = clock.AddComponent<TextMeshProUGUI>();
        var bucks = new GameObject();
        bucks.AddComponent<TmpBucksGUI>().target = bucks.AddComponent<TextMeshProUGUI>();

        string[] names = { "can", "bottle", "newspaper", "bag", "cup" };
        for (int i = 0; i < names.Length; i++)
        {
            var rubbish = new GameObject().AddComponent<Rubbish>();
            rubbish.name = names[i];
            // Values and positions grow with the index: the can is worth 5 at x 2, the bottle 10
            // at x 4, and so on up to the cup, worth 25 at x 10.
            rubbish.value = 5 * (i + 1);
            rubbish.sprite = new Sprite { name = names[i] };
            rubbish.transform.position = new Vector3(2 * (i + 1), 0, 0);
        }

        var animator = FindRubbish("can").gameObject.AddComponent<SpriteAnimator>();
        animator.animations = new List<SpriteAnimator.SpriteAnimation>
        {
            new SpriteAnimator.SpriteAnimation
            {
                name = "idle",
                frameLength = 0.25f,
                frames = new List<Sprite> { new Sprite { name = "can a" }, new Sprite { name = "can b" } }
            }
        };

        // The shop sits at x -3, away from the rubbish; a listener can be added at once because
        // the stub's AddComponent has already put a UnityEvent in each public UnityEvent field.
        var shop = new GameObject().AddComponent<Interactable>();
        shop.transform.position = new Vector3(-3, 0, 0);
        shop.OnInteractEvents.AddListener(state.ToggleShop);
    }

    /// <summary>
    /// Panels start inactive, and Command and Screen check activeSelf to decide whether drop, sell
    /// and the bindle or shop line apply.
    /// </summary>
    static GameObject Panel()
    {
        var panel = new GameObject();
        panel.SetActive(false);
        return panel;
    }

    static T[] Slots<T>() where T : Component =>
        Enumerable.Range(0, 4).Select(i => new GameObject().AddComponent<T>()).ToArray();

    /// <summary>
    /// Searches active objects only, so rubbish that has been picked up and deactivated is not
    /// found; First throws InvalidOperationException when no active rubbish has the name.
    /// </summary>
    public static Rubbish FindRubbish(string name) => Object.FindObjectsOfType<Rubbish>().First(r => r.name == name);

    public static void Command(string line)
    {
        string[] words = line.Split(' ');
        // The optional second word is a number in invariant format, such as "d 0.3"; without one
        // it is 0, and text that is not a number throws FormatException, which Main prints.
        float number = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0;
        var state = GameState.Instance;

        switch (words[0])
        {
            case "play":
                foreach (var menu in Object.FindObjectsOfType<MainMenu>())
                    menu.ChangeScene("Game");
                break;
            case "w": case "a": case "s": case "d":
                // Holds the key for the given seconds: Engine.Run rounds them to 0.02 s frames, so
                // "d 0.3" is 15 frames, and the key is released afterwards so that later frames
                // see no input.
                var key = System.Enum.Parse<KeyCode>(words[0], true);
                Input.held.Add(key);
                Engine.Run(number);
                Input.held.Remove(key);
                break;
            case "e":
                // The engine clears pressed keys at the end of each frame, so running one frame
                // makes this a one-frame press of E.
                Input.pressed.Add(KeyCode.E);
                Engine.Run(Engine.frameLength);
                break;
            // The when guards send these commands to default on the main menu, where there is no
            // state, or while their panel is closed; the number is truncated, so "drop 1.9" drops
            // slot 1.
            case "bindle" when state != null:
                state.ToggleBindle();
                break;
            case "drop" when state != null && state.bindleUIElem.activeSelf:
                state.DropRubbish((int)number);
                break;
            case "sell" when state != null && state.shopUIElem.activeSelf:
                state.SellItem((int)number);
                break;
            case "wait":
                Engine.Run(number);
                break;
            default:
                WriteLine("no such command on this screen: " + line);
                break;
        }
    }

    public static string Screen()
    {
        // The menu is checked first because the game objects read below do not exist there, and
        // indexing [0] on an empty array would throw.
        if (Object.FindObjectsOfType<MainMenu>().Length > 0)
            return "main menu (play)";

        var state = GameState.Instance;
        string screen = string.Format(CultureInfo.InvariantCulture, "clock {0} | bucks {1} | player {2} | camera {3}",
            Object.FindObjectsOfType<TmpClockGUI>()[0].target.text, Object.FindObjectsOfType<TmpBucksGUI>()[0].target.text,
            Position(Object.FindObjectsOfType<PlayerController>()[0]), Position(Object.FindObjectsOfType<CameraFollow>()[0]));

        if (state.bindleUIElem.activeSelf)
            screen += " | bindle: " + string.Join(", ", state.bindleItemImages.Select(image => image.sprite?.name ?? "-"));
        if (state.shopUIElem.activeSelf)
            screen += " | shop: " + string.Join(", ", state.shopItemDescs.Select((desc, i) => desc.text == "" ? "-" : desc.text + " " + state.shopItemImages[i].sprite?.name));
        return screen;
    }

    static string Position(Component c) => string.Format(CultureInfo.InvariantCulture, "{0:0.0},{1:0.0}", c.transform.position.x, c.transform.position.y);
}
