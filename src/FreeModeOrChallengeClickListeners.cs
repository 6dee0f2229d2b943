/*
 * Wires two menu buttons. Pressing either plays the click sound through the AudioScript on the
 * object named Main Camera. Releasing loads a scene: Help for the free-mode button, LevelScene for
 * the challenge button. Start also calls playMusic(-1).
 */
using UnityEngine;

public class FreeModeOrChallengeClickListeners : MonoBehaviour {
    public GameObject FreeMode;
    public GameObject Challenge;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () {

        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        // Both objects must carry a DialogButton, because GetComponent is used here without a null
        // check.
        FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeClickListener;
        FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += FreeModeUpClickListener;

        Challenge.GetComponent<DialogButton>().TouchDown_Click_Event += ChallengeClickListener;
        Challenge.GetComponent<DialogButton>().TouchUp_Click_Event += ChallengeUpClickListener;
        mAudioScript.playMusic(-1);
	}
	void FreeModeClickListener(GameObject sender)
	{
        mAudioScript.playButtonClickSound();
	}
    void FreeModeUpClickListener(GameObject sender)
    {
        Debug.Log("Free Mode");
        Application.LoadLevel("Help");
    }
    void ChallengeClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    void ChallengeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("LevelScene");
    }
}
