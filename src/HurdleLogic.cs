/*
 * Scores and resets one hurdle through the shared StaticVariables counters. The Horse entering its
 * trigger adds score, counts a crossing once and disables the collider. A knock by the Horse
 * undoes a crossing, plays a sound, counts the hit and starts a timer. When the timer runs out,
 * Update returns the hurdle to where Awake found it.
 */
using UnityEngine;
 
 
 
public class HurdleLogic: MonoBehaviour 
{
private Transform mHurdle;
private Vector3 orignalPosition;
private Vector3 orignalRotation;
private bool isCollidedwithTriger=false;
private bool isCollidedwithFence=false;
AudioScript mAudioScript;
private bool checkForHurdleReset=false;
float delayTime = 10.0f;
	void Awake()
	{
		mHurdle = transform;
		orignalPosition = mHurdle.position;
		orignalRotation = mHurdle.eulerAngles;
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
	}
	void Update()
	{
		if(checkForHurdleReset&&!StaticVariables.isHorseDead)
		{
		// The first reset waits 10 seconds and later ones wait 3, because delayTime is set to 3
		// after each reset; the countdown pauses while isHorseDead is set.
		delayTime -= 1 * Time.deltaTime;
         if (delayTime <= 0)
         { 
			 mHurdle.position=orignalPosition;
			 mHurdle.eulerAngles = orignalRotation;
			 delayTime = 3.0f;
			 checkForHurdleReset = false;
			 // Velocities are cleared so the restored hurdle does not keep moving from the knock.
			 rigidbody.velocity = Vector3.zero;
			 rigidbody.angularVelocity = Vector3.zero;
         
         }
    }
  
    }
	void OnTriggerEnter(Collider other) 
		{		  
			if (other.tag.Equals("Horse")&&!isCollidedwithTriger&&!isCollidedwithFence) 
			{
                isCollidedwithTriger = true;
                StaticVariables.mScore += StaticVariables.score_increment;
				StaticVariables.CrossHurdle++;
                collider.enabled = false;
			}
		}
	void OnTriggerExit(Collider other) 
	    {
		  if (other.tag.Equals("Horse")) 
			{
			isCollidedwithTriger=false;
			
			}
		}
	void OnCollisionEnter(Collision obj) 
		{
			if (!isCollidedwithFence&&obj.transform.tag.Equals("Horse")) 
			{
                isCollidedwithFence = true;
                checkForHurdleReset = true;
				StaticVariables.CrossHurdle--;
				// Clamped so that a knock with no prior crossing leaves the count at 0 instead of
				// below it.
				if(StaticVariables.CrossHurdle<0){
				StaticVariables.CrossHurdle= 0;
				}
				mAudioScript.playMusic(9);
				StaticVariables.ColliderCounter++;
			}
		}
	void OnCollisionExit(Collision obj) 
		{
			if (obj.transform.tag.Equals("Horse")) 
			{
            isCollidedwithFence = false;
			
			}
		}
}
