/*
 * Every frame, crossfades to the bull clip picked by value: 1 grazing, 2 idle, 3 pre-charge; other
 * values change nothing.
 */
using UnityEngine;

public class BullAnim : MonoBehaviour {
	
	public Transform Myself;
	public int value = 1;
	void Start () {
		
	}
	
	void Update () {
		if (value == 1) {
			Myself.animation.CrossFade ("BullGrazing", 0.03f);
		} else if (value == 2) {
			Myself.animation.CrossFade ("BullIdle", 0.03f);
		}
		else if (value == 3) {
			Myself.animation.CrossFade ("BullPreCharge", 0.03f); 
		}
			
		
	}
}
