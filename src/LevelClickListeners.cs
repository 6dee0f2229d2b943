/*
 * Sets up the level-select screen from the UnlockedLevels count in PlayerPrefs and wires up ten
 * level buttons. Start shows or hides the dark and bright button sets by that count, finds the
 * audio script on the main camera, and subscribes a touch-down and a touch-up handler to each
 * button's DialogButton. It then starts the music. Touch-down shows the loading sprite and plays a
 * click sound, while touch-up loads the matching stage only if that level is unlocked. The level
 * controllers read SelectedLevel, written here, to decide which level to unlock after a win.
 */
using UnityEngine;

public class LevelClickListeners : MonoBehaviour {

	/// <summary>
	/// Level1 to Level10 must each carry a DialogButton, since Start subscribes to its events
	/// without a check.
	/// </summary>
	public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public GameObject Level9;
	public GameObject Level10;

	/// <summary>
	/// Found in Start on the object named Main Camera and used by every touch-down handler.
	/// </summary>
	private AudioScript mAudioScript;

	void Start(){
		
		// A missing key reads as 0, so a first run stores 1 and the first level is always open.
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels == 0)
		{
			unlockedLevels = 1;
			PlayerPrefs.SetInt("UnlockedLevels" , unlockedLevels);
		}
		GameObject buttons = GameObject.Find("DarkButtons");
		// Hides the first unlockedLevels children of DarkButtons; with 3 unlocked, children 0 to 2
		// are hidden. DarkButtons needs at least that many children.
		for(int i = 0 ; i < unlockedLevels ; i ++)
		{
			GameObject levelButton = buttons.transform.GetChild(i).gameObject;
			if(i < unlockedLevels)
				levelButton.SetActive(false);

		}

		GameObject mbuttons = GameObject.Find("BrightButtons");
		// Keeps only the first unlockedLevels children of BrightButtons and hides the rest up to
		// MaxLevels. With 3 unlocked, children 3 onward are hidden. BrightButtons needs at least
		// MaxLevels children.
		for(int i = 0 ; i < StaticVariables.MaxLevels ; i++)
		{
			GameObject levelButton = mbuttons.transform.GetChild(i).gameObject;
			Debug.Log(i + " : " + unlockedLevels);
			if(i < unlockedLevels)
				continue;
			Debug.Log("Disable Collider");
			levelButton.SetActive(false);
		}

		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();

		// Touch-down and touch-up go to separate handlers: the press gives feedback, and the
		// release does the lock check and the load.
		Level1.GetComponent<DialogButton>().TouchDown_Click_Event += Level1ClickListener;
		Level1.GetComponent<DialogButton>().TouchUp_Click_Event += Level1UpClickListener;
		
		Level2.GetComponent<DialogButton>().TouchDown_Click_Event += Level2ClickListener;
		Level2.GetComponent<DialogButton>().TouchUp_Click_Event += Level2UpClickListener;
		
		Level3.GetComponent<DialogButton>().TouchDown_Click_Event += Level3ClickListener;
		Level3.GetComponent<DialogButton>().TouchUp_Click_Event += Level3UpClickListener;
		
		Level4.GetComponent<DialogButton>().TouchDown_Click_Event += Level4ClickListener;
		Level4.GetComponent<DialogButton>().TouchUp_Click_Event += Level4UpClickListener;
		
		Level5.GetComponent<DialogButton>().TouchDown_Click_Event += Level5ClickListener;
		Level5.GetComponent<DialogButton>().TouchUp_Click_Event += Level5UpClickListener;
		
		Level6.GetComponent<DialogButton>().TouchDown_Click_Event += Level6ClickListener;
		Level6.GetComponent<DialogButton>().TouchUp_Click_Event += Level6UpClickListener;
		
		Level7.GetComponent<DialogButton>().TouchDown_Click_Event += Level7ClickListener;
		Level7.GetComponent<DialogButton>().TouchUp_Click_Event += Level7UpClickListener;
		
		Level8.GetComponent<DialogButton>().TouchDown_Click_Event += Level8ClickListener;
		Level8.GetComponent<DialogButton>().TouchUp_Click_Event += Level8UpClickListener;
		
		Level9.GetComponent<DialogButton>().TouchDown_Click_Event += Level9ClickListener;
		Level9.GetComponent<DialogButton>().TouchUp_Click_Event += Level9UpClickListener;
		
		Level10.GetComponent<DialogButton>().TouchDown_Click_Event += Level10ClickListener;
		Level10.GetComponent<DialogButton>().TouchUp_Click_Event += Level10UpClickListener;
		
		mAudioScript.playMusic(-1);
	}
	
	private void AddClickListerToButton(GameObject button){

		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");

	}

	/// <summary>
	/// Also stores currentLevel as 1, which no other handler here writes.
	/// </summary>
	void Level1ClickListener(GameObject sender){
		PlayerPrefs.SetInt("currentLevel" ,1 );
		GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	/// <summary>
	/// Returns without loading when fewer than 1 level is unlocked. Otherwise it records
	/// SelectedLevel 1, so the level controller can unlock level 2 on a win, and loads Stage1.
	/// </summary>
	void Level1UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");

		if(unlockedLevels < 1)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,1 );
		Application.LoadLevel("Stage1");

	}

	/// <summary>
	/// Runs on press and does not consult UnlockedLevels, so the loading sprite appears before any
	/// lock check.
	/// </summary>
	void Level2ClickListener(GameObject sender){

	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	/// <summary>
	/// Stage2 loads only with at least 2 levels unlocked. The other release handlers follow this
	/// pattern with their own number.
	/// </summary>
	void Level2UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 2)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,2 );
		Application.LoadLevel("Stage2");

	}

	void Level3ClickListener(GameObject sender){

	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	void Level3UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 3)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,3 );
		Application.LoadLevel("Stage3");

	}

	void Level4ClickListener(GameObject sender){

	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	void Level4UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 4)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,4 );
		Application.LoadLevel("Stage4");

	}

	void Level5ClickListener(GameObject sender){

	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;


		mAudioScript.playButtonClickSound();
	}
	void Level5UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 5)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,5 );
		Application.LoadLevel("Stage5");

	}

	void Level6ClickListener(GameObject sender){

	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	void Level6UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 6)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,6 );
		Application.LoadLevel("Stage6");

	}

	void Level7ClickListener(GameObject sender){

	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	void Level7UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 7)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,7 );
		Application.LoadLevel("Stage7");

	}

	void Level8ClickListener(GameObject sender){

	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	void Level8UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 8)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,8 );
		Application.LoadLevel("Stage8");
		
	}

	void Level9ClickListener(GameObject sender){
	
	GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;
				mAudioScript.playButtonClickSound();
	}
	void Level9UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 9)
		{
			return;
		}
		PlayerPrefs.SetInt("SelectedLevel" ,9 );

		Application.LoadLevel("Stage9");
		
	}

	void Level10ClickListener(GameObject sender){

		GameObject.Find("loading").GetComponent<SpriteRenderer> ().enabled = true;

		mAudioScript.playButtonClickSound();
	}
	/// <summary>
	/// Needs all ten levels unlocked before loading Stage10.
	/// </summary>
	void Level10UpClickListener(GameObject sender){
		int unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		if(unlockedLevels < 10)
		{
			return;
		}
		Application.LoadLevel("Stage10");
		
	}
}
