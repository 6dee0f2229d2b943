/*
 * Records the position each frame until the object touches a Wall-tagged object. While that
 * contact lasts, it pins the object 2 units back on x and z from the last free position.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	bool isColliding = false;
	Vector3 lastPosition=new Vector3();

	void Start () {
	}
	
	void Update () {
		if(!isColliding){
			lastPosition = transform.position;
		}else{
			// Example: last free position (10, 0, 10) gives (8, 0, 8).
			transform.position = new Vector3(lastPosition.x-2,lastPosition.y,lastPosition.z-2);
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		
		if (collision.gameObject.name == "Barrel") {
	
		}
		if(!isColliding){
			if(collision.gameObject.tag == "Wall")
				isColliding = true;
		}
	}
	
	void OnCollisionExit(Collision collisionInfo) {
		
		if (isColliding) {
			isColliding = false;
			
		}
	}//end method collision exit
}//end class
