// The free mode's play scene, which the game reaches by code outside this
// repository, built here from the example's pieces: a fence at x 10, the game over screen, the
// home button and the back-to-menu dialog.
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for every test, so the constructor registers the scene builder and
/// opens a fresh FreeMode scene before each Fact, and free points at that scene's script.
/// </summary>
public class FreeModeTests : Play
{
    FreeModeScript free;

    public FreeModeTests()
    {
        Host.Register("FreeMode", () =>
        {
            Scenes.Camera("Main Camera");
            Scenes.Camera("HudCamera");
            Scenes.Horse();
            Scenes.Fence("Fence1", 10).AddComponent<HurdleLogicForFreeMode>();
            FreeModeScript mode = new GameObject("FreeMode").AddComponent<FreeModeScript>();
            mode.PauseButton = new GameObject("PauseButton");
            // The pause button starts hidden; the pause test shows it to put the game in the
            // paused state.
            mode.PauseButton.SetActive(false);
            mode.Joystick = new GameObject("Joystick");
            mode.GameOverScreen = new GameObject("GameOver");
            GameOverButtons over = mode.GameOverScreen.AddComponent<GameOverButtons>();
            over.MainMenuButton = Scenes.Button("MainMenu", mode.GameOverScreen.transform, -2, -2);
            over.ResumeButton = Scenes.Button("Restart", mode.GameOverScreen.transform, 2, -2);
            over.GameoverObj = mode.GameOverScreen;
            over.Controls = mode.Joystick;
            // The buttons are added before the screen is hidden, so a test that calls
            // SetActive(true) on the screen brings its buttons back with it.
            mode.GameOverScreen.SetActive(false);
            new GameObject("Home").AddComponent<HomeButton>().HomeButtonObject = Scenes.Button("HomeButton", null, 6, 4);
            new GameObject("Menu").AddComponent<GameMenu>();
        });
        Open("FreeMode");
        free = Find("FreeMode").GetComponent<FreeModeScript>();
    }

    /// <summary>
    /// GUI y counts down from the top of the screen, so Host.Press is given Screen.height − guiY;
    /// gui y 344, for example, becomes Screen.height − 344.
    /// </summary>
    void GuiClick(float x, float guiY)
    {
        Host.Press(new Vector3(x, Screen.height - guiY, 0));
        Host.Release(new Vector3(x, Screen.height - guiY, 0));
    }

    [Fact]
    public void RestartResetsHealthScoreAndFlagsAndReloadsTheScene()
    {
        StaticVariables.mHealth = 0;
        StaticVariables.mScore = 7;
        StaticVariables.isHorseDead = StaticVariables.game_Pause = true;
        free.GameOverScreen.SetActive(true);
        Scenes.Click("Restart");
        Assert.Equal(100, StaticVariables.mHealth);
        Assert.Equal(0, StaticVariables.mScore);
        Assert.False(StaticVariables.isHorseDead || StaticVariables.game_Pause);
        Assert.Equal("FreeMode", Application.loadedLevelName);
        // Find skips inactive objects, so null here means the reloaded scene's game over screen is
        // hidden again.
        Assert.Null(Find("GameOver"));

        // The reload built a new FreeMode object, so the script is looked up again instead of
        // using the stale free field.
        Find("FreeMode").GetComponent<FreeModeScript>().GameOverScreen.SetActive(true);
        Scenes.Click("MainMenu");
        Assert.Equal("MainMenu3D", Application.loadedLevelName);
    }

    [Fact]
    public void TheHomeButtonClicksAndLoadsTheMainMenu()
    {
        Vector3 home = Scenes.ScreenPoint(Find("HomeButton"));
        Host.Press(home);
        // Checked between press and release: the click sound starts on the press, while the load
        // waits for the release.
        Assert.True(Sound("buttonClick", "Main Camera").isPlaying);
        Host.Release(home);
        Assert.Equal("MainMenu3D", Application.loadedLevelName);
    }

    [Fact]
    public void PauseAndGameOverHideTheJoystickAndHomeButton()
    {
        free.PauseButton.SetActive(true);
        Host.Step();
        // One Step lets the scripts see the shown pause button; the time scale must then be 0.
        Assert.Equal(0, Time.timeScale);
        Assert.False(free.Joystick.activeSelf);
        Assert.False(Find("HomeButton").GetComponent<DialogButton>().enabled);

        free.PauseButton.SetActive(false);
        free.GameOverScreen.SetActive(true);
        Host.Step();
        // The game over screen hides the joystick and home button as the pause does, but time
        // keeps running at scale 1.
        Assert.Equal(1, Time.timeScale);
        Assert.False(free.Joystick.activeSelf);
        Assert.False(Find("HomeButton").GetComponent<DialogButton>().enabled);

        free.GameOverScreen.SetActive(false);
        Host.Step();
        Assert.True(free.Joystick.activeSelf);
        Assert.True(Find("HomeButton").GetComponent<DialogButton>().enabled);
        Host.Key(KeyCode.Escape);
        Assert.Equal("MainMenu3D", Application.loadedLevelName);
    }

    [Fact]
    public void AFenceScoresOnEveryNewPassAndAKnockRemovesItsFirstCollider()
    {
        // A horse of two colliders enters the trigger twice in one pass.
        Find("Horse_Prefab").AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        Scenes.Ride(12, 2);
        Assert.Equal(1, StaticVariables.CrossHurdle);
        Scenes.Ride(8, 2);
        Assert.Equal(2, StaticVariables.CrossHurdle);
        Assert.Equal(2 * StaticVariables.score_increment, StaticVariables.mScore);

        // Kept from before the knock: afterwards the trigger is destroyed, and a destroyed Object
        // compares equal to null, so Assert.False(trigger) holds.
        BoxCollider trigger = Find("Fence1").GetComponent<BoxCollider>();
        Scenes.Ride(12);
        Assert.True(Sound("crashClip", "HudCamera").isPlaying);
        Assert.Single(Find("Fence1").GetComponents<BoxCollider>());
        Assert.False(trigger);
    }

    [Fact]
    public void TheBackToMenuDialogOpensAndItsButtonsAct()
    {
        Find("Menu").GetComponent<GameMenu>().Open();
        Host.Step();
        Assert.Contains("Back to Main Menu?", GUI.drawn);
        // The point at gui y 344 closes the dialog without leaving the scene; the one at 296, used
        // below, loads the main menu.
        GuiClick(480, 344);
        Assert.False(GameMenu.show);
        Assert.Equal("FreeMode", Application.loadedLevelName);
        // After one more frame the question is no longer among the drawn texts.
        Host.Step();
        Assert.DoesNotContain("Back to Main Menu?", GUI.drawn);

        Find("Menu").GetComponent<GameMenu>().Open();
        GuiClick(480, 296);
        Assert.Equal("MainMenu3D", Application.loadedLevelName);
    }
}
