/*
 * Drives a tree level: a countdown runs until the shared tree count reaches NoOfTrees. Reaching
 * the target wins, and the timer showing 0 first fails. Update mirrors the count and the timer
 * into text meshes and disables the joystick and dialog buttons during a pause or front screen. A
 * win chains two 2-second coroutines into the horse's rear-up and LevelSuccessful, then may unlock
 * the next level. A fail shows LevelFailer after 2 seconds and asks the UnityAds object for a
 * video.
 */
using UnityEngine;
using System.Collections;

public class GameLevelForTrees : MonoBehaviour {
	
	public GameObject LevelFailer;
	public GameObject LevelSuccessful;
	public int NoOfTrees ;
	public float timer ;
	public int timerInt;
	public TextMesh timerText;
	public GameObject DisableButtons;
	public TextMesh TreesText;
	
	public GameObject PauseButton;
	public GameObject FrontScreen;
	
	public GameObject JoyStick;
	public bool HorseWinAnimationDone;
	private bool isGameOver = false;
	void Start(){
    	StaticVariables.reset();								
    }
    
    void Update () {		
		TreesText.text = StaticVariables.TreeCount.ToString ();
		// The timer stops once TreeCount reaches the target, and the fail check below also needs
		// TreeCount under the target.
		if (StaticVariables.TreeCount != NoOfTrees && !PauseButton.activeInHierarchy && !FrontScreen.activeInHierarchy)
			timer -= Time.deltaTime;
		
		timerInt = (int)timer;
		if (timerInt <= 0)
			timerInt = 0;
		timerText.text = timerInt.ToString();
		
		
		if (PauseButton.activeInHierarchy || FrontScreen.activeInHierarchy) {
			JoyStick.SetActive(false);
			GameObject.FindGameObjectWithTag ("buttons").transform.GetChild (0).GetComponent<DialogButton> ().enabled = false;
			GameObject.FindGameObjectWithTag ("buttons").transform.GetChild (1).GetComponent<DialogButton> ().enabled = false;
			GameObject.FindGameObjectWithTag ("buttons").transform.GetChild (2).GetComponent<DialogButton> ().enabled = false;
		} else if (GameObject.FindGameObjectWithTag ("buttons")) {
			JoyStick.SetActive(true);
			GameObject.FindGameObjectWithTag ("buttons").transform.GetChild (0).GetComponent<DialogButton> ().enabled = true;
			GameObject.FindGameObjectWithTag ("buttons").transform.GetChild (1).GetComponent<DialogButton> ().enabled = true;
			GameObject.FindGameObjectWithTag ("buttons").transform.GetChild (2).GetComponent<DialogButton> ().enabled = true;
		}		
		
		// The buttons hide and StaticVariables is reset in this frame, while the fail panel
		// appears 2 seconds later.
		if (StaticVariables.TreeCount < NoOfTrees && timerInt == 0 && !isGameOver) {
			isGameOver = true;
			StartCoroutine(WaitForLevelFail(2));
			DisableButtons.SetActive(false);
			StaticVariables.reset();
		}
		
		if (StaticVariables.TreeCount == NoOfTrees && !HorseWinAnimationDone) {
			HorseWinAnimationDone = true;
			StartCoroutine(WaitForAnimation(2));
		}
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu3D");
		}
    }
	
	IEnumerator WaitForAnimation(float delays){
		yield return new WaitForSeconds(delays);
		DisableButtons.SetActive(false);
		
		GameObject horse = GameObject.Find("Horse_Prefab");
		horse.animation.Play("horse_rear_up");
		StartCoroutine(WaitForAnimationEnd(2));
	}
	
	IEnumerator WaitForAnimationEnd(float delay){
		yield return new WaitForSeconds(delay);
		GameObject horse = GameObject.Find("Horse_Prefab");
		horse.animation.Stop();
		LevelSuccessful.SetActive(true);
		// Next-level unlock: SelectedLevel + 1 is stored only when it is at most MaxLevels and
		// above UnlockedLevels, so replaying an earlier level never lowers progress.
		int SelectedLevel = PlayerPrefs.GetInt("SelectedLevel")+1;
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(SelectedLevel <= StaticVariables.MaxLevels && unlockedLevels < SelectedLevel )
		{
			PlayerPrefs.SetInt("UnlockedLevels" , SelectedLevel);
		}
	}
	
	IEnumerator WaitForLevelFail(float delay){
		yield return new WaitForSeconds(delay);
		LevelFailer.SetActive(true);
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		
		GameObject horse = GameObject.Find("Horse_Prefab");
		horse.animation.Stop();
	}
}
