/*
 * Serves the failure screen's two buttons. A press on either plays the click sound from the
 * HudCamera AudioScript. Releasing main menu clears the pause flag and loads MainMenu3D. Releasing
 * retry clears the flag, hides Controls and reloads the open scene.
 */
using UnityEngine;

public class GameFailerClickListeners : MonoBehaviour 
{
	public GameObject MainMenuButton;
    public GameObject RetryButton;
    public GameObject Controls;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
	{
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
        MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
		RetryButton.GetComponent<DialogButton>().TouchDown_Click_Event += RetryButtonClickListener;
        RetryButton.GetComponent<DialogButton>().TouchUp_Click_Event += RetryButtonUpClickListener;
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
	void RetryButtonClickListener(GameObject sender)
	{
        print("Retry");
       
        mAudioScript.playButtonClickSound();
	}
    void RetryButtonUpClickListener(GameObject sender)
    {
        StaticVariables.game_Pause = false;
        RetryButton.SetActive(true);
        Controls.SetActive(false);
        // Reloading by the loadedLevel index restarts whichever stage is open rather than a fixed
        // one.
        Application.LoadLevel(Application.loadedLevel);
    }
}
