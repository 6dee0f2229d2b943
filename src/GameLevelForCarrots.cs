/*
 * Drives a carrot-collecting level: a countdown runs until the shared carrot count reaches
 * NoOfCarrots. Reaching the target wins, and the timer reaching 0 first fails. Update mirrors the
 * count and the timer into text meshes and disables the joystick and dialog buttons while a pause
 * or front screen is up. A win plays the horse's rear-up over two chained 2-second coroutines,
 * shows LevelSuccessful and may unlock the next level in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GameLevelForCarrots : MonoBehaviour {
	
	public GameObject LevelFailer;
	public GameObject LevelSuccessful;
	public int NoOfCarrots ;
	public float timer ;
	private int timerInt;
	public TextMesh timerText;
	public TextMesh CarrotsText;
	public GameObject DisableButtons;
	
	public GameObject PauseButton;
	public GameObject FrontScreen;
	
	public GameObject JoyStick;
	public bool HorseWinAnimationDone;
	private bool isGameOver = false;
	void Start(){
		StaticVariables.reset ();
		
		PlayerPrefs.SetInt ("Ad",1);			
	}
	
	void Update () {	
		CarrotsText.text = StaticVariables.CarrotCount.ToString ();
		print (StaticVariables.CarrotCount.ToString());
		if (StaticVariables.CarrotCount != NoOfCarrots && !PauseButton.activeInHierarchy && !FrontScreen.activeInHierarchy)
			timer -= Time.deltaTime;
		
		// Truncation toward zero means any remaining time under one second already reads 0, which
		// counts as time up for the fail check below.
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
		
		// The buttons hide at once, the fail panel follows 1 second later, and StaticVariables is
		// reset in this same frame.
		if (StaticVariables.CarrotCount < NoOfCarrots && timerInt == 0 && !isGameOver) {
			isGameOver = true;
			DisableButtons.SetActive(false);
			StartCoroutine(WaitForLevelFail(1));
			StaticVariables.reset();
		}
		
		if (StaticVariables.CarrotCount == NoOfCarrots && !HorseWinAnimationDone) {
			HorseWinAnimationDone = true;
			StartCoroutine(WaitForAnimation(2));
		}
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.LoadLevel("MainMenu3D");
		}
	}
	
	IEnumerator WaitForAnimation(float delays){
		yield return new WaitForSeconds(delays);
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
		if (horse) {
				horse.animation.Stop();
		}
		LevelSuccessful.SetActive(true);
		
		// SelectedLevel holds the level just played, so adding 1 gives the next one. It is written
		// only if that level exists and raises the stored value. For example, clearing level 3
		// with UnlockedLevels 3 stores 4, with UnlockedLevels 6 it leaves 6, and clearing level
		// MaxLevels writes nothing.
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
		print ("Chartboost");

		GameObject horse = GameObject.Find("Horse_Prefab");
		horse.animation.Stop();
	}
}
