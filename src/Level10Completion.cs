/*
 * Final-stage screen handler. Pressing the main-menu button plays the click sound and shows the
 * loading sprite. Releasing it starts a coroutine that waits two seconds, clears the pause flag
 * and loads MainMenu3D.
 */
using UnityEngine;
using System.Collections;

public class Level10Completion: MonoBehaviour 
{
	public GameObject Controls;
	public GameObject MainMenu;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
	{
      mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
      if (MainMenu != null)
      {
          MainMenu.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
          MainMenu.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
      }
	}
	
	
	void MainMenuClickListener(GameObject sender)
	{

	mAudioScript.playButtonClickSound();
        GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled = true;
	}

    void MainMenuUpClickListener(GameObject sender)
    {
        StartCoroutine(loadNextLevel());
    }
	
	 IEnumerator loadNextLevel()
    {

        // The wait keeps the loading sprite on screen for two seconds before the scene switch.
        yield return new WaitForSeconds(2f);
        StaticVariables.game_Pause = false;
        Application.LoadLevel("MainMenu3D");

    }
}
