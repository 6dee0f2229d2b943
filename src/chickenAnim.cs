using UnityEngine;

public class chickenAnim : MonoBehaviour {

	public Transform Myself=null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Repeated every frame so run stays the active clip; Myself must be assigned.
		Myself.animation.CrossFade("run",0.03F);
	}
}
