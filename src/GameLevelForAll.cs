/*
 * Drives the combined level, where tree, carrot and hurdle targets must all be met before a
 * countdown ends. Each frame, Update reads the shared StaticVariables counters, shows them, runs
 * the timer, switches the controls off during a pause, and checks for a fail and then a win. A win
 * waits 2 seconds, plays the horse's rear-up, and after 2 more seconds shows LevelSuccessful. A
 * fail waits 2 seconds, shows LevelFailer, asks the UnityAds object for a video and stops the
 * horse.
 */
using UnityEngine;
using System.Collections;

public class GameLevelForAll : MonoBehaviour {

	public GameObject LevelFailer;
	public GameObject LevelSuccessful;
	public int NoOfTrees ;
	/// <summary>
	/// Countdown in seconds. Update lowers it by the frame time only while some target is unmet and
	/// no pause or front screen is up, so it freezes once all three targets are reached.
	/// </summary>
	public float timer ;
	private int timerInt;
	/// <summary>
	/// The fail fires when ColliderCounter equals this value exactly.
	/// </summary>
	public int HurdlesAllowedToCollide;
	public TextMesh timerText;

	public int NoOfCarrots ;
	public int NoOfHurdlesCross ;
	public GameObject DisableButtons;

	public TextMesh CarrotsText;
	public TextMesh TressText;
	public TextMesh HurdlesText;

	public GameObject PauseButton;
	public GameObject FrontScreen;

	public GameObject JoyStick;
	public bool HorseWinAnimationDone;
	private bool isGameOver = false;

	void Start(){
    	StaticVariables.reset();
								
    }
    
    void Update () {
		CarrotsText.text = StaticVariables.CarrotCount.ToString ();
		TressText.text = StaticVariables.TreeCount.ToString ();
		HurdlesText.text = StaticVariables.CrossHurdle.ToString ();
		print (TressText.text);
		if (StaticVariables.TreeCount != NoOfTrees || StaticVariables.CarrotCount != NoOfCarrots || StaticVariables.CrossHurdle != NoOfHurdlesCross) {
			if(!PauseButton.activeInHierarchy && !FrontScreen.activeInHierarchy)
				timer -= Time.deltaTime;
		}
		
		// The cast truncates toward zero, so 0.7 seconds left already shows 0 and counts as time
		// up. A timer of -1.5 casts to -1, which is then clamped to 0.
		timerInt = (int)timer;
		if (timerInt <= 0)
			timerInt = 0;
		timerText.text = timerInt.ToString();
		
		
		// While paused or on the front screen, the joystick and the first three DialogButton
		// children of the object tagged buttons are switched off. The else branch switches them
		// back on every frame, but only when that object is found.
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

		// Fails on reaching the allowed collision count, on finishing the carrots with trees still
		// short, or on the countdown showing 0. isGameOver makes this fire only once, and never
		// after the win sequence has started.
		if (!isGameOver && !HorseWinAnimationDone && (StaticVariables.ColliderCounter == HurdlesAllowedToCollide || (StaticVariables.TreeCount < NoOfTrees && StaticVariables.CarrotCount == NoOfCarrots)
		    || (timerInt == 0 && !isGameOver))) {
			isGameOver = true;
			print("fail");
			StartCoroutine(WaitForLevelFail(2));
		}
		
		// HorseWinAnimationDone guards against starting the win sequence again on every following
		// frame, and isGameOver against starting it after a fail.
		if(StaticVariables.CrossHurdle == NoOfHurdlesCross && StaticVariables.TreeCount == NoOfTrees && StaticVariables.CarrotCount == NoOfCarrots && !HorseWinAnimationDone && !isGameOver){
			HorseWinAnimationDone = true;
			StartCoroutine(WaitForAnimation(2));
		}
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			Application.LoadLevel("MainMenu3D");
		}
    }
	
	IEnumerator WaitForAnimation(float delay){
		yield return new WaitForSeconds(delay);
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
	}
	
	IEnumerator WaitForLevelFail(float delay){
		yield return new WaitForSeconds(delay);
		DisableButtons.SetActive(false);
		LevelFailer.SetActive(true);
		GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
		
		GameObject horse = GameObject.Find("Horse_Prefab");
		horse.animation.Stop();
		
	}
}
