/*
 * Each frame, derives game state from which overlays are showing. Time stops while the PauseButton
 * object is active in the hierarchy and runs otherwise. While that object or the game-over screen
 * shows, the HomeButton's DialogButton is disabled and the joystick is hidden; Escape loads
 * MainMenu3D.
 */
using UnityEngine;

public class FreeModeScript : MonoBehaviour {

    public GameObject PauseButton;
    public GameObject GameOverScreen;
    public bool pauseEnabled=false;
    public GameObject Joystick;
	// Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {


        if (PauseButton.activeInHierarchy == true)
            {
          
            Time.timeScale = 0;
        }


        else if (PauseButton.activeInHierarchy == false)
        {
            Time.timeScale = 1;
        }
        if ((PauseButton.activeInHierarchy || (GameOverScreen.activeInHierarchy)))
        {
            // Disabling the component stops its Update, so the home button ignores input while an
            // overlay is up.
            GameObject.Find("HomeButton").GetComponent<DialogButton>().enabled = false;
            Joystick.SetActive(false);
        }
        else
        {
            GameObject.Find("HomeButton").GetComponent<DialogButton>().enabled = true;
            Joystick.SetActive(true);
        }
        //Exit at Backbutton press

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu3D");
        }
	}


   
}
