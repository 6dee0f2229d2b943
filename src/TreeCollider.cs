/*
 * Counts the first horse collision with this object in a shared tally, then after fifteen seconds
 * disables its collider and freezes its rigidbody.
 */
using UnityEngine;
using System.Collections;

public class TreeCollider : MonoBehaviour {

	/// <summary>
	/// Set on the first horse hit, so later hits are not counted again.
	/// </summary>
	bool DoubleCollision;
	void OnCollisionEnter(Collision collide)
	{
		if(!(DoubleCollision) && collide.gameObject.name.Contains("Horse_Prefab"))
		{
			Debug.Log("Tree");
			
			DoubleCollision = true;
			StaticVariables.TreeCount++;
			Debug.Log("Valueeeeee " +  StaticVariables.TreeCount );
			StartCoroutine(WaitForCollisionFalse(15f));
		}
	}
	IEnumerator WaitForCollisionFalse(float delay)
	{
		yield return new WaitForSeconds(delay);

		collider.enabled = false;
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		
	}
	

}
