using UnityEngine;

public class horseEatingAnim : MonoBehaviour {

	public Transform Myself;
	public bool firstAnim = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// firstAnim is read every frame, so changing it switches clips within 0.03 seconds.
		if(firstAnim)
		   Myself.animation.CrossFade("horse_eating",0.03F);
		else
			Myself.animation.CrossFade("horse_looking_around",0.03F);
	}
}
