/*
 * Hooks the game-over screen's buttons, each of which may be left unassigned. A press plays the
 * click sound. Releasing main menu clears the pause flag and loads MainMenu3D, while releasing
 * ResumeButton restarts the stage.
 */
using UnityEngine;

public class GameOverButtons : MonoBehaviour {
	
	public GameObject MainMenuButton;
    public GameObject ResumeButton;
    public GameObject GameoverObj;
	public GameObject Controls;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
	{
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        if (MainMenuButton != null)
        {
            MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
            MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
        }
        if (ResumeButton != null)
        {
            ResumeButton.GetComponent<DialogButton>().TouchDown_Click_Event += RestartClickListener;
            ResumeButton.GetComponent<DialogButton>().TouchUp_Click_Event += RestartUpClickListener;
        }
	}
	
	
	void MainMenuClickListener(GameObject sender)
	{

        mAudioScript.playButtonClickSound();
	}

    void MainMenuUpClickListener(GameObject sender)
    {
        StaticVariables.game_Pause = false;
        Application.LoadLevel("MainMenu3D");
    }
	void RestartClickListener(GameObject sender)
	{
        mAudioScript.playButtonClickSound();
	}
    /// <summary>
    /// Resets the shared static state (pause, dead horse, health to 100, score to 0), hides the
    /// game-over object and shows Controls, then reloads the current scene by index; static values
    /// outlive the reload.
    /// </summary>
    void RestartUpClickListener(GameObject sender)
    {
        StaticVariables.game_Pause = false;
        StaticVariables.isHorseDead = false;
        GameoverObj.SetActive(false);
        Controls.SetActive(true);
        StaticVariables.mHealth = 100;
        StaticVariables.mScore = 0;
        Application.LoadLevel(Application.loadedLevel);
    }
}
