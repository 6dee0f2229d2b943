// The main menu, the level select, the sprite button and the sounds.
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void MusicStartsAndEachButtonLoadsItsMode()
    {
        Open("MainMenu3D");
        // The background music must already be playing once the scene has opened, before any
        // input.
        Assert.True(Sound("bgMusic").isPlaying);
        Vector3 challenge = Scenes.ScreenPoint(Find("Challenge"));
        Host.Press(challenge);
        // The click sound starts on the press; LevelScene loads only on the release.
        Assert.True(Sound("buttonClick").isPlaying);
        Host.Release(challenge);
        Assert.Equal("LevelScene", Application.loadedLevelName);

        Open("MainMenu3D");
        Scenes.Click("Free Mode");
        // The free mode button leads to the Help scene, not straight to FreeMode.
        Assert.Equal("Help", Application.loadedLevelName);
    }

    [Fact]
    public void APressOnNoButtonDoesNothing()
    {
        Open("MainMenu3D");
        // A point near the bottom left corner where no button lies, so neither the click sound nor
        // a load may follow.
        Vector3 corner = new Vector3(20, 20, 0);
        Host.Press(corner);
        Host.Release(corner);
        Assert.False(Sound("buttonClick").isPlaying);
        Assert.Equal("MainMenu3D", Application.loadedLevelName);
    }
}

public class LevelSelectTests : Play
{
    /// <summary>
    /// Stage n is child n − 1 of the row, so this relies on the row's children being kept in stage
    /// order.
    /// </summary>
    static GameObject Button(string row, int stage) { return Find(row).transform.GetChild(stage - 1).gameObject; }

    [Fact]
    public void FirstRunOpensStageOneOnly()
    {
        Open("LevelScene");
        // With no saved value the level scene itself writes 1 as the count of unlocked stages.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        // For an unlocked stage the dark button is hidden and the bright one shown; for a locked
        // stage it is the other way round.
        Assert.False(Button("DarkButtons", 1).activeSelf);
        Assert.True(Button("DarkButtons", 2).activeSelf);
        Assert.True(Button("BrightButtons", 1).activeSelf);
        Assert.False(Button("BrightButtons", 2).activeSelf);

        Vector3 level1 = Scenes.ScreenPoint(Find("Level1"));
        Host.Press(level1);
        // Pressing a stage shows the loading sprite and plays the click at once, before the
        // release loads the stage.
        Assert.True(Find("loading").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Sound("buttonClick").isPlaying);
        Host.Release(level1);
        Assert.Equal("Stage1", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
    }

    [Fact]
    public void AnUnlockedStageLoadsAndALockedOneNever()
    {
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        Open("LevelScene");
        // With three stages unlocked, stage 3 is the last whose dark button is hidden and stage 4
        // the first whose bright button is.
        Assert.False(Button("DarkButtons", 3).activeSelf);
        Assert.False(Button("BrightButtons", 4).activeSelf);

        // A locked button that still gets a click does not load its stage.
        Button("BrightButtons", 4).SetActive(true);
        Scenes.Click("Level4");
        Assert.Equal("LevelScene", Application.loadedLevelName);

        Scenes.Click("Level3");
        Assert.Equal("Stage3", Application.loadedLevelName);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedLevel"));
    }
}

public class SpriteButtonTests : Play
{
    DialogButton button;
    int downs, ups;

    /// <summary>
    /// Registers a scene of one camera and one button at (2, 1), loads it and counts the button's
    /// press and release events; textured gives it up and down sprites, and the final Step runs one
    /// frame before the test acts.
    /// </summary>
    void Build(bool textured = false)
    {
        Host.Register("ButtonTest", () =>
        {
            Scenes.Camera("Main Camera");
            Scenes.Button("Button", null, 2, 1);
        });
        Host.Load("ButtonTest");
        button = Find("Button").GetComponent<DialogButton>();
        button.TouchDown_Click_Event += sender => downs++;
        button.TouchUp_Click_Event += sender => ups++;
        if (textured)
        {
            button.hasTexture = true;
            button.texture1 = new Sprite { name = "up" };
            button.texture2 = new Sprite { name = "down" };
            button.gameObject.AddComponent<SpriteRenderer>();
        }
        Host.Step();
    }

    /// <summary>
    /// A press shows as shrinking, so the x scale is the measure: 1 at rest, 0.5 fully pressed.
    /// </summary>
    float Width { get { return button.transform.localScale.x; } }

    [Fact]
    public void PressShrinksOverTimeAndReleaseRestores()
    {
        Build(textured: true);
        Vector3 point = Scenes.ScreenPoint(button.gameObject);
        Host.Press(point);
        Assert.Equal(1, downs);
        Host.Step();
        // After one frame the scale lies strictly between rest and pressed, so the shrink is
        // gradual; half a second later it is 0.5 to two decimals.
        Assert.InRange(Width, 0.51f, 0.99f);
        Assert.Equal("down", button.GetComponent<SpriteRenderer>().sprite.name);
        Host.Run(0.5f);
        Assert.Equal(0.5f, Width, 2);
        Host.Release(point);
        Assert.Equal(1, ups);
        Assert.Equal("up", button.GetComponent<SpriteRenderer>().sprite.name);
        Host.Run(0.5f);
        // Half a second after the release the scale is back to 1, to three decimals.
        Assert.Equal(1f, Width, 3);
    }

    [Fact]
    public void ADisabledOrInactiveButtonRaisesNothing()
    {
        Build();
        Vector3 point = Scenes.ScreenPoint(button.gameObject);
        button.SetDisable(true);
        Scenes.Click("Button");
        Host.Run(0.5f);
        Assert.Equal(0, downs);
        Assert.Equal(0, ups);
        // Exactly 1: a disabled button must not start the shrink at all.
        Assert.Equal(1f, Width);

        button.SetDisable(false);
        // SetActive(false) is the button's own method; after it a click raises no events either.
        button.SetActive(false);
        Scenes.Click("Button");
        Assert.Equal(0, downs);
        Assert.Equal(0, ups);
    }

    [Fact]
    public void AndroidTouchesReachOnlyButtonsTaggedButton()
    {
        // With the platform set to Android the button is driven by Input.touches, fed here as a
        // Began and an Ended touch in separate frames.
        Application.platform = RuntimePlatform.Android;
        Build();
        Vector3 point = Scenes.ScreenPoint(button.gameObject);
        Input.touches.Add(new Touch { position = point, phase = TouchPhase.Began });
        Host.Step();
        Input.touches.Add(new Touch { position = point, phase = TouchPhase.Ended });
        Host.Step();
        Assert.Equal(1, downs);
        Assert.Equal(1, ups);

        // Once the tag is changed the same touch raises no press.
        button.tag = "Untagged";
        Input.touches.Add(new Touch { position = point, phase = TouchPhase.Began });
        Host.Step();
        Assert.Equal(1, downs);
    }

    [Fact]
    public void AWiderScreenWidensTheButtonWhereTheCameraShowsIt()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Build();
        // Scale and position grow by the same factor: width 1 becomes 1.185 and x 2 becomes 2.370;
        // for a camera at x 0 with orthographicSize 5 the view is 2·5·1280/720 ≈ 17.78 units wide,
        // and 2.370 / 17.78 ≈ 2/15, which gives the expected screen x.
        Assert.Equal(1.185f, Width, 3);
        Assert.Equal(2.370f, button.transform.localPosition.x, 3);
        Assert.Equal(1280 * (0.5f + 2 / 15f), Scenes.ScreenPoint(button.gameObject).x, 1);
        Scenes.Click("Button");
        Assert.Equal(1, downs);
    }
}

public class SoundTests : Play
{
    AudioScript Sounds()
    {
        Open("MainMenu3D");
        return Find("Main Camera").GetComponent<AudioScript>();
    }

    [Fact]
    public void EachCodePlaysItsClip()
    {
        AudioScript sounds = Sounds();
        // The clip for code c sits at index c + 1; code 10 has null there and is skipped, and
        // index 0, bgMusic, is not reached by the loop, which starts at code 0.
        string[] clips = { "bgMusic", "horseStandClip", "SniffClip", "eatingClip", "kickGroundClip", "lookAroundClip", "trotClip", "walkClip", "runClip", "singleWheenClip", "crashClip", null, "backLegClip", "breathingClip" };
        for (int code = 0; code <= 12; code++)
        {
            if (code == 10) continue;
            sounds.playMusic(code);
            Assert.True(Sound(clips[code + 1]).isPlaying, clips[code + 1]);
        }
        // stopWalkingSound must silence all three gait clips: trot, walk and run.
        sounds.stopWalkingSound();
        Assert.False(Sound("trotClip").isPlaying || Sound("walkClip").isPlaying || Sound("runClip").isPlaying);
    }

    [Fact]
    public void AGaitSoundIsNotRestartedWhilePlayingNorDuringAJump()
    {
        AudioScript sounds = Sounds();
        sounds.playMusic(5);
        Host.Run(0.5f);
        // The second call, half a second in, must leave the running trot clip alone, so the clip
        // is expected to have ended 1.1 s after the first call.
        sounds.playMusic(5);
        Host.Run(0.6f);
        Assert.False(Sound("trotClip").isPlaying);

        // While a jump or rear-up animates the walk sound does not start; while the stand
        // animation runs the run sound does not.
        StaticVariables.isHorseAnimatingJumporRearUp = true;
        sounds.playMusic(6);
        Assert.False(Sound("walkClip").isPlaying);
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        StaticVariables.isStandAnimRunning = true;
        sounds.playMusic(7);
        Assert.False(Sound("runClip").isPlaying);
    }

    [Fact]
    public void WithSoundsOffOnlyMinusTwoActs()
    {
        AudioScript sounds = Sounds();
        // With sounds off neither a clip nor the click plays, but the music started by the scene
        // keeps playing until playMusic(-2) stops it.
        StaticVariables.soundsEnabled = false;
        sounds.playMusic(9);
        sounds.playButtonClickSound();
        Assert.False(Sound("crashClip").isPlaying || Sound("buttonClick").isPlaying);
        Assert.True(Sound("bgMusic").isPlaying);
        sounds.playMusic(-2);
        Assert.False(Sound("bgMusic").isPlaying);
    }
}
