/*
 * Free-mode hurdle. Each time the Horse enters its trigger while not touching the fence, it adds
 * score and a crossing, with no collider disabled, so the hurdle can score again on later passes.
 * A knock by the Horse destroys the first BoxCollider, sets DoubleCollision and plays a sound.
 * Update is empty, so nothing here puts the hurdle back.
 */
using UnityEngine;
 
 
 
public class HurdleLogicForFreeMode: MonoBehaviour 
{
private Transform mHurdle;
private Vector3 orignalPosition;
private Vector3 orignalRotation;
private bool isCollidedwithTriger=false;
private bool isCollidedwithFence=false;
AudioScript mAudioScript;
private bool checkForHurdleReset=false;
float delayTime = 10.0f;
public bool DoubleCollision=false;

	void Awake()
	{
		mHurdle = transform;
		orignalPosition = mHurdle.position;
		orignalRotation = mHurdle.eulerAngles;
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        
	}
    
	void Update()
	{


	}
	void OnTriggerEnter(Collider other) 
		{		  
			if (other.tag.Equals("Horse")&&!isCollidedwithTriger&&!isCollidedwithFence) 
			{
                isCollidedwithTriger = true;
                StaticVariables.mScore += StaticVariables.score_increment;
				StaticVariables.CrossHurdle++;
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
                print("On Collission Enter");
                BoxCollider[] BCs = transform.GetComponents<BoxCollider>();
                // The object needs at least one BoxCollider, otherwise indexing the returned array
                // throws.
                Destroy(BCs[0]);
                isCollidedwithFence = true;
                checkForHurdleReset = true;
                if (!DoubleCollision) {
                    DoubleCollision = true;
                }
				mAudioScript.playMusic(9);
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
