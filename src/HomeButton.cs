/*
 * Connects an optional home button: a press plays the click sound from the AudioScript on Main
 * Camera, and the release loads MainMenu3D. With no button assigned, nothing is subscribed.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {
    public GameObject HomeButtonObject;
    AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
	{
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        if (HomeButtonObject != null)
        {
            HomeButtonObject.GetComponent<DialogButton>().TouchDown_Click_Event += HomeClickListener;
            HomeButtonObject.GetComponent<DialogButton>().TouchUp_Click_Event += HomeUpClickListener;
        }
	}
	
	
	void HomeClickListener(GameObject sender)
	{
        mAudioScript.playButtonClickSound();
	}
    void HomeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("MainMenu3D");
    }
}
