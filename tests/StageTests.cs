// The four stage controllers on the example's stage scenes, and their end screens.
// Stage1 holds carrots at x 10, 20 and 30; Stage2 and Stage10 trees at 10 and 20; Stage3 fences at
// 10 and 20; Stage4 a tree at 10, a carrot at 20 and a fence at 30.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Base for the stage tests: stage n is opened through the saved SelectedLevel and UnlockedLevels,
/// and its hidden screens are reached through the controller on the Level object.
/// </summary>
public abstract class StagePlay : Play
{
    protected static void Stage(int n, int unlocked)
    {
        // Both values are written before Open so the stage reads them when its scene is built.
        PlayerPrefs.SetInt("SelectedLevel", n);
        PlayerPrefs.SetInt("UnlockedLevels", unlocked);
        Open("Stage" + n);
    }

    /// <summary>An object that the stage's controller holds, found even while hidden.</summary>
    protected static GameObject Held(string field)
    {
        // GetComponent<MonoBehaviour> returns the first behaviour on Level, so the controller must
        // be the first script added to it.
        MonoBehaviour controller = Find("Level").GetComponent<MonoBehaviour>();
        return (GameObject)controller.GetType().GetField(field).GetValue(controller);
    }

    protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }

    /// <summary>
    /// Stops 2 units before the fence, then crosses to 2 units past it with Ride's second argument
    /// set to 2, as the free mode tests do for a counted pass.
    /// </summary>
    protected static void Jump(float fenceX)
    {
        Scenes.Ride(fenceX - 2);
        Scenes.Ride(fenceX + 2, 2);
    }
}

public class CarrotStageTests : StagePlay
{
    [Fact]
    public void EveryCarrotMetWinsAndUnlocksTheNextStage()
    {
        Stage(1, unlocked: 1);
        // The first carrot counts once, shows "1" and plays its sound; riding back and over it
        // again leaves the count at 1.
        Scenes.Ride(12);
        Assert.Equal(1, StaticVariables.CarrotCount);
        Assert.Equal("1", Text("CarrotsText"));
        Assert.True(Find("carrot").audio.isPlaying);
        Scenes.Ride(5);
        Scenes.Ride(12);
        Assert.Equal(1, StaticVariables.CarrotCount);

        Scenes.Ride(30);
        // Two seconds after the last carrot only the rear-up runs and no end screen shows; two
        // seconds later the success screen appears and stage 2 is unlocked.
        Host.Run(2);
        Assert.True(Find("Horse_Prefab").animation.IsPlaying("horse_rear_up"));
        Assert.False(Held("DisableButtons").activeSelf);
        Assert.False(Held("LevelSuccessful").activeSelf);
        Host.Run(2);
        Assert.True(Held("LevelSuccessful").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void TheCountdownEndingShowsTheFailScreen()
    {
        Stage(1, unlocked: 1);
        Scenes.Ride(12);
        // With 59 s gone the timer reads "0", yet the fail screen waits for the last second; a
        // fail does not raise the unlocked count.
        Host.Run(59);
        Assert.Equal("0", Text("TimerText"));
        Assert.False(Held("LevelFailer").activeSelf);
        Host.Run(1);
        Assert.True(Held("LevelFailer").activeSelf);
        Assert.False(Held("LevelSuccessful").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void ThePauseOrFrontScreenStopsTheCountdownAndTheControls()
    {
        Stage(1, unlocked: 1);
        Host.Run(0.5f);
        Assert.Equal("59", Text("TimerText"));
        foreach (string screen in new[] { "PauseButton", "FrontScreen" })
        {
            // Either screen freezes the timer, hides the joystick and disables the control buttons
            // for as long as it is shown.
            Held(screen).SetActive(true);
            Host.Run(5);
            Assert.Equal("59", Text("TimerText"));
            Assert.False(Held("JoyStick").activeSelf);
            Assert.False(Find("Walk").GetComponent<DialogButton>().enabled);
            Held(screen).SetActive(false);
        }
        Host.Run(1);
        // Only the 0.5 s before the screens and the 1 s after count, 1.5 s in all, so the timer
        // reads 58 although 11.5 s have passed.
        Assert.Equal("58", Text("TimerText"));
        Assert.True(Held("JoyStick").activeSelf);
        Assert.True(Find("Jump").GetComponent<DialogButton>().enabled);
    }

    [Fact]
    public void EscapeGoesToTheMainMenu()
    {
        Stage(1, unlocked: 1);
        Host.Key(KeyCode.Escape);
        Assert.Equal("MainMenu3D", Application.loadedLevelName);
    }

    [Fact]
    public void AWinNeverLowersTheUnlockAndStopsAtMaxLevels()
    {
        // Winning stage 1 with five stages open keeps the count at 5; winning stage 10 with ten
        // open keeps it at 10, the top.
        Stage(1, unlocked: 5);
        Scenes.Ride(30);
        Host.Run(4.5f);
        Assert.True(Held("LevelSuccessful").activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));

        Stage(10, unlocked: 10);
        Scenes.Ride(22);
        Host.Run(4.5f);
        Assert.True(Held("LevelSuccessful").activeSelf);
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels"));
    }
}

public class TreeStageTests : StagePlay
{
    [Fact]
    public void EachTreeCountsOnceThenStopsCollidingAndTheStageIsWon()
    {
        Stage(2, unlocked: 2);
        Scenes.Ride(12);
        Assert.Equal("1", Text("TreesText"));
        Scenes.Ride(5);
        Scenes.Ride(12);
        Assert.Equal(1, StaticVariables.TreeCount);
        Scenes.Ride(22);
        Host.Run(4.5f);
        Assert.True(Held("LevelSuccessful").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevels"));

        // The tree keeps its collider right after the win; ten seconds later the collider is off
        // and the body kinematic without gravity.
        Assert.True(Find("Tree1").GetComponent<BoxCollider>().enabled);
        Host.Run(10);
        Assert.False(Find("Tree1").GetComponent<BoxCollider>().enabled);
        Assert.True(Find("Tree1").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Find("Tree1").GetComponent<Rigidbody>().useGravity);
    }

    [Fact]
    public void AFailShowsTheFailScreenAndAsksForAVideo()
    {
        Stage(2, unlocked: 2);
        // Logged returns what was logged while the action ran; a fail must log a request for a
        // video ad.
        string log = Logged(() => Host.Run(61));
        Assert.True(Held("LevelFailer").activeSelf);
        Assert.Contains("UnityAds: asked to show a video", log);
    }
}

public class HurdleStageTests : StagePlay
{
    [Fact]
    public void JumpingEveryFenceWithNoKnockWins()
    {
        Stage(3, unlocked: 3);
        Jump(10);
        Assert.Equal(1, StaticVariables.CrossHurdle);
        Assert.Equal(StaticVariables.score_increment, StaticVariables.mScore);
        Jump(20);
        Assert.Equal("2", Text("HurdlesText"));
        Scenes.Ride(18);
        Host.Run(4.5f);
        Assert.False(Held("LevelFailer").activeSelf);
        Assert.True(Held("LevelSuccessful").activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void AKnockUndoesAJumpFailsAndTheFenceGoesBackLater()
    {
        Stage(3, unlocked: 3);
        Jump(10);
        // Riding into the second fence after clearing the first undoes that crossing: the crossed
        // count drops to 0, the knock counter reaches 1 and the crash sound plays.
        Scenes.Ride(22);
        Assert.Equal(0, StaticVariables.CrossHurdle);
        Assert.Equal(1, StaticVariables.ColliderCounter);
        Assert.True(Sound("crashClip").isPlaying);
        GameObject fence = Find("Fence2");
        // The knocked fence is moved 3 units off the field and given a downward velocity; 10 s
        // later it must be back at the field's z with no vertical velocity.
        fence.transform.position = new Vector3(20, 2, Scenes.Field + 3);
        fence.GetComponent<Rigidbody>().velocity = Vector3.down;
        Host.Run(1);
        Assert.True(Held("LevelFailer").activeSelf);
        Host.Run(9);
        Assert.Equal(Scenes.Field, fence.transform.position.z);
        Assert.Equal(0f, fence.GetComponent<Rigidbody>().velocity.y);
    }

    [Fact]
    public void AKnockInTheFrameOfTheLastFenceStillFails()
    {
        Stage(3, unlocked: 3);
        Jump(10);
        // A 3-unit-tall horse box makes the ride to 22 both cross and knock the last fence in the
        // same frame; the knock must still decide the result.
        Find("Horse_Prefab").GetComponent<BoxCollider>().size = new Vector3(1, 3, 1);
        Scenes.Ride(22);
        Host.Run(5);
        Assert.True(Held("LevelFailer").activeSelf);
        Assert.False(Held("LevelSuccessful").activeSelf);
    }
}

public class CombinedStageTests : StagePlay
{
    [Fact]
    public void ATreeACarrotAndAFenceWin()
    {
        Stage(4, unlocked: 4);
        // Riding to 28 meets the tree at 10 and then the carrot at 20; the pass to 32 clears the
        // fence at 30.
        Scenes.Ride(28);
        Scenes.Ride(32, 2);
        Assert.Equal(new[] { "1", "1", "1" }, new[] { Text("TreesText"), Text("CarrotsText"), Text("HurdlesText") });
        Scenes.Ride(30);
        Host.Run(4.5f);
        Assert.True(Held("LevelSuccessful").activeSelf);
        Assert.False(Held("LevelFailer").activeSelf);
    }

    [Fact]
    public void AKnockACarrotBeforeTheTreeOrTheCountdownFails()
    {
        // Four ways to fail: running into the fence, jumping the tree so the carrot comes first,
        // letting the 60 s run out, and knocking the fence before clearing it.
        Action[] fails =
        {
            () => Scenes.Ride(32),
            () => { Jump(10); Scenes.Ride(22); },
            () => Host.Run(60),
            () => { Scenes.Ride(32); Scenes.Ride(28); Scenes.Ride(32, 2); },
        };
        foreach (Action fail in fails)
        {
            // The stage is reopened for each case, so nothing carries over from the case before.
            Stage(4, unlocked: 4);
            string log = Logged(() => { fail(); Host.Run(4.5f); });
            Assert.True(Held("LevelFailer").activeSelf);
            Assert.False(Held("LevelSuccessful").activeSelf);
            Assert.Contains("UnityAds: asked to show a video", log);
        }
    }
}

public class EndScreenTests : StagePlay
{
    /// <summary>Shows the success screen, presses its button and lets go: the load comes two seconds later.</summary>
    static void LoadsTwoSecondsAfterRelease(int stage, string button, string next)
    {
        Stage(stage, unlocked: stage);
        // The success screen is shown directly instead of by winning the stage.
        Held("LevelSuccessful").SetActive(true);
        Vector3 point = Scenes.ScreenPoint(Find(button));
        Host.Press(point);
        Assert.True(Find("loading").GetComponent<SpriteRenderer>().enabled);
        Host.Release(point);
        // At 1.9 s after the release the stage is still loaded; by 2.1 s the next scene is.
        Host.Run(1.9f);
        Assert.Equal("Stage" + stage, Application.loadedLevelName);
        Host.Run(0.2f);
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Fact]
    public void NextLoadsTheFollowingStage()
    {
        LoadsTwoSecondsAfterRelease(1, "Next", "Stage2");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedLevel"));
    }

    [Fact]
    public void TheLastStageReturnsToTheMainMenu()
    {
        // Stage 10 is the last, so its success screen offers MainMenu, which leads to MainMenu3D.
        LoadsTwoSecondsAfterRelease(10, "MainMenu", "MainMenu3D");
    }

    [Fact]
    public void AFailedStageRetriesTheSameStageOrGoesToTheMainMenu()
    {
        Stage(3, unlocked: 3);
        GameObject level = Find("Level");
        Held("LevelFailer").SetActive(true);
        Scenes.Click("Retry");
        Assert.Equal("Stage3", Application.loadedLevelName);
        // Retry reloads the stage, so Level is a new object and the fail screen is hidden again.
        Assert.NotSame(level, Find("Level"));
        Assert.False(Held("LevelFailer").activeSelf);

        Held("LevelFailer").SetActive(true);
        Scenes.Click("MainMenu");
        Assert.Equal("MainMenu3D", Application.loadedLevelName);
    }
}
