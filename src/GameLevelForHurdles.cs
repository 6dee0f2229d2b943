/*
 * Drives a hurdle level with no timer. It is won by crossing NoOfHurdlesCross hurdles without any
 * collision and lost on the first collision, with both counts read from StaticVariables. A win
 * plays the horse's rear-up through two chained 2-second coroutines, shows LevelSuccessful and may
 * unlock the next level. A fail shows LevelFailer after 1 second.
 */
using UnityEngine;
using System.Collections;

public class GameLevelForHurdles : MonoBehaviour {
	
	public GameObject LevelFailer;
	public GameObject LevelSuccessful;
	public int NoOfHurdlesCross ;
	public GameObject DisableButtons;
	public TextMesh HurdleText;
	
	public GameObject PauseButton;
	public GameObject FrontScreen;
	
	public GameObject JoyStick;
	public bool HorseWinAnimationDone;
	private bool isGameOver = false;
	void Start(){
		StaticVariables.reset ();
	}
	
	void Update () {			
		HurdleText.text = StaticVariables.CrossHurdle.ToString();
		
		// One collision is enough to fail; the threshold is fixed at 1 rather than set in the
		// inspector. A collision after the win sequence has started no longer fails.
		if (StaticVariables.ColliderCounter == 1 && !isGameOver && !HorseWinAnimationDone) {
			isGameOver= true;
			StartCoroutine(WaitForLevelFail(1));
			print(PlayerPrefs.GetInt("SelectedLevel"));
		}

		
		// While a pause or front screen is shown, the joystick and the first three DialogButton
		// children of the tagged object go off. They come back on otherwise.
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
		
		// Requiring ColliderCounter to be 0 keeps a run with any collision from winning, even if
		// the crossing count is reached.
		if (StaticVariables.CrossHurdle == NoOfHurdlesCross && StaticVariables.ColliderCounter == 0 && !HorseWinAnimationDone)
		{
			HorseWinAnimationDone = true;
			StartCoroutine(WaitForAnimation(2));
		}
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu3D");
		}
    }
	
	IEnumerator WaitForAnimation(float delay){
		yield return new WaitForSeconds(delay);
		DisableButtons.SetActive(false);
		GameObject horse = GameObject.Find("Horse_Prefab");
		if (horse) {
				horse.animation.Play ("horse_rear_up");
		}
		StartCoroutine(WaitForAnimationEnd(2));
	}
	
	IEnumerator WaitForAnimationEnd(float delay){
		yield return new WaitForSeconds(delay);
		GameObject horse = GameObject.Find("Horse_Prefab");
		horse.animation.Stop();
		LevelSuccessful.SetActive(true);
		
		// Unlocks the level after the one just played, only if it is within MaxLevels and beyond
		// what is already unlocked. For example, clearing level 5 with 5 unlocked stores 6.
		int SelectedLevel = PlayerPrefs.GetInt("SelectedLevel")+1;
		print("level"+SelectedLevel);
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		if(SelectedLevel <= StaticVariables.MaxLevels && unlockedLevels < SelectedLevel )
		{
			PlayerPrefs.SetInt("UnlockedLevels" , SelectedLevel);
		}		
	}
	
	/// <summary>
	/// The log line runs at once, while the panel, the horse stop and the StaticVariables reset
	/// wait for the delay. The counters are therefore reset only after the fail panel is shown.
	/// </summary>
	IEnumerator WaitForLevelFail(float delays){
		Debug.Log ("fail");
		yield return new WaitForSeconds(delays);
		DisableButtons.SetActive(false);
		LevelFailer.SetActive(true);
		print ("Chartboost");
		print ("before failer");
		
		GameObject horse = GameObject.Find("Horse_Prefab");
		horse.animation.Stop();
		
		StaticVariables.reset();
	}
}
