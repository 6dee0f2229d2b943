/*
 * Handles the next-level button on a completion screen. A press plays the click sound and shows
 * the sprite on the object named loading. The release starts a coroutine that waits two seconds,
 * clears the pause flag, advances the stored level and loads its scene.
 */
using UnityEngine;
using System.Collections;

public class GameCompletionClickListeners : MonoBehaviour {
    public GameObject NextButton;
    public GameObject Controls;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () {

       
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

        if (NextButton != null)
        {
            NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += NextButtonClickListener;
            NextButton.GetComponent<DialogButton>().TouchUp_Click_Event += NextButtonUpClickListener;
        }

    }

    



    void NextButtonClickListener(GameObject sender)
    {
        
        mAudioScript.playButtonClickSound();
        GameObject.Find("loading").GetComponent<SpriteRenderer>().enabled = true;

    }
    IEnumerator loadNextLevel()
    {

        yield return new WaitForSeconds(2f);
        StaticVariables.game_Pause = false;
        // SelectedLevel reads as 0 when unset, so the first advance loads Stage1; from 3 it stores
        // 4 and loads Stage4.
        int nextLevel = PlayerPrefs.GetInt("SelectedLevel") + 1;
       print(nextLevel);
       PlayerPrefs.SetInt("SelectedLevel", nextLevel);
        Application.LoadLevel("Stage" + nextLevel);

    }
    void NextButtonUpClickListener(GameObject sender)
    {

        StartCoroutine(loadNextLevel());

    }
}
