/*
 * When Horse_Prefab enters this trigger, the carrot count goes up, the "carrot" object's sound
 * plays if enabled, and this carrot is destroyed.
 */
using UnityEngine;

public class CarrotBehaviour : MonoBehaviour {

	AudioScript mAudioScript;

	void OnTriggerEnter(Collider collide){
		
		
		if (collide.gameObject.name == "Horse_Prefab")
		{
			StaticVariables.CarrotCount++;
			
			print("Carrot Sound");
			if (StaticVariables.soundsEnabled) {
				GameObject.Find("carrot").audio.Play ();
			}
			
			Destroy(gameObject);
			
				
					 
		}
		
	}


}
