using UnityEngine;

public class sheepAnim : MonoBehaviour {

	public Transform Myself=null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Repeated every frame so idle stays the active clip; Myself must be assigned.
		Myself.animation.CrossFade("idle",0.03F);
	}
}
