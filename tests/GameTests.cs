/*
 * Builds a fresh Game scene for every test: the constructor registers the scenes, loads the main
 * menu and plays, and loading destroys whatever the previous test left in the stub's scene list.
 * Each test then drives the game only through Example.Command, direct position changes and
 * Engine.Run. It then checks GameState fields and the text and image components.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The example's scenes, run through the stand-in's loop; one class, so the tests run one at a time.
public class GameTests
{
    public GameTests()
    {
        // Time.timeScale is a static kept across tests, so it is reset here; at 0.1 each 0.02 s
        // frame advances deltaTime by 0.002 s.
        Time.timeScale = 0.1f;
        Example.Register();
        SceneManager.LoadScene("MainMenu");
        Example.Command("play");
    }

    static Transform Player => Object.FindObjectsOfType<PlayerController>()[0].transform;

    /// <summary>
    /// Moves the player straight to x, then presses E for one frame.
    /// </summary>
    static void InteractAt(float x)
    {
        Player.position = new Vector3(x, 0, 0);
        Example.Command("e");
    }

    static void Collect(params string[] names)
    {
        foreach (var name in names)
            InteractAt(Example.FindRubbish(name).transform.position.x);
    }

    [Fact]
    public void PlayLoadsTheGameScene()
    {
        Assert.Empty(Object.FindObjectsOfType<MainMenu>());
        Assert.Same(Object.FindObjectsOfType<GameState>()[0], GameState.Instance);
    }

    [Fact]
    public void ClockRunsInHalfHourStepsAndWrapsIntoTheNextDay()
    {
        var state = GameState.Instance;
        Engine.Run(1);
        Assert.Equal("2:30 AM", state.H12Time);
        Assert.Equal("2:30 AM", Object.FindObjectsOfType<TmpClockGUI>()[0].target.text);

        state.time = 47;
        Engine.Run(0.2f);
        Assert.Equal((0, 1), (state.time, state.day));
        Assert.Equal("12:00 AM", state.H12Time);

        // Time counts half hours from 0 to 47, so 27 is 13.5 hours: 1:30 PM in twelve-hour form.
        state.time = 27;
        Assert.Equal(("1:30 PM", "13:30"), (state.H12Time, state.H24Time));
    }

    [Fact]
    public void WalkingMovesThePlayerAndTheCameraFollowsPastItsDeadzone()
    {
        var camera = Object.FindObjectsOfType<CameraFollow>()[0].transform;
        // Fifteen frames of walking right must move the player, yet keep it inside the camera's
        // deadzone of 1, so the camera holds at 0.
        Example.Command("d 0.3");
        Assert.InRange(Player.position.x, 0.1f, 1f);
        Assert.Equal(0, camera.position.x);

        Example.Command("d 2");
        Assert.True(Player.position.x > 3);
        Assert.InRange(camera.position.x, 2f, Player.position.x);
        Assert.Equal(-10, camera.position.z);
    }

    [Fact]
    public void InteractPicksUpRubbishInReachUntilTheBindleIsFull()
    {
        var bindle = GameState.Instance.bindle;
        // Nothing lies within reach 1 of x 0: the nearest rubbish is at 2 and the shop is at -3.
        InteractAt(0);
        Assert.All(bindle, Assert.Null);

        Collect("can", "bottle");
        Assert.Equal(new[] { "can", "bottle" }, new[] { bindle[0].name, bindle[1].name });
        Assert.False(bindle[0].gameObject.activeSelf);

        // With the four slots full, the cup must stay in the scene and active.
        Collect("newspaper", "bag", "cup");
        Assert.DoesNotContain(Example.FindRubbish("cup"), bindle);
        Assert.True(Example.FindRubbish("cup").gameObject.activeSelf);
    }

    [Fact]
    public void BindleShowsItemsStopsTheClockAndDropsASlot()
    {
        var state = GameState.Instance;
        Collect("can", "bottle");
        Example.Command("bindle");
        Assert.Equal(new[] { "can a", "bottle" }, new[] { state.bindleItemImages[0].sprite.name, state.bindleItemImages[1].sprite.name });

        int time = state.time;
        Engine.Run(1);
        Assert.Equal(time, state.time);

        Player.position = new Vector3(1, 0, 0);
        Example.Command("drop 1");
        Assert.Null(state.bindle[1]);
        Assert.Equal(Player.position, Example.FindRubbish("bottle").transform.position);
        Example.Command("bindle");
        Engine.Run(1);
        Assert.NotEqual(time, state.time);
    }

    [Fact]
    public void ShopSellsItemsAndTheBucksTextCountsUp()
    {
        var state = GameState.Instance;
        var bucksText = Object.FindObjectsOfType<TmpBucksGUI>()[0].target;
        Collect("can", "bottle");
        Example.Command("bindle");
        Example.Command("bindle");
        InteractAt(-3);
        Assert.Equal("bottle (10 bucks)", state.shopItemDescs[1].text);
        Assert.Equal("can a", state.shopItemImages[0].sprite.name);

        // Both sales name slot 0 yet sell both the can and the bottle, 5 + 10 = 15 bucks, leaving
        // the bindle empty.
        Example.Command("sell 0");
        Example.Command("sell 0");
        Assert.Equal(15, state.bucks);
        Assert.All(state.bindle, Assert.Null);
        Example.Command("bindle");
        Assert.All(state.bindleItemImages, image => Assert.Null(image.sprite));

        Engine.Run(0.5f);
        Assert.InRange(int.Parse(bucksText.text), 1, 14);
        Engine.Run(0.5f);
        Assert.Equal("15", bucksText.text);
    }

    [Fact]
    public void AnimatorCyclesItsFrames()
    {
        var animator = Example.FindRubbish("can").GetComponent<SpriteAnimator>();
        animator.Play("idle");
        // With a timeScale of 0.1, each 0.25 s animation frame takes 2.5 s of Run. So 1.25 s lands
        // about halfway into the first frame, and each later 2.5 s step lands halfway into the
        // next.
        Engine.Run(1.25f);

        foreach (var frame in new[] { "can a", "can b", "can a", "can b" })
        {
            Assert.Equal(frame, animator.GetComponent<SpriteRenderer>().sprite.name);
            Engine.Run(2.5f);
        }
    }
}
