using UnityEngine;

public class GoatAnim : MonoBehaviour {
    public Transform Myself;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // Called every frame; CrossFade to a clip already playing keeps it looping.
        Myself.animation.CrossFade("idleEat", 0.03f);
	}
}
