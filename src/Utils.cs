/*
 * Converts layout values from fixed reference resolutions to the current screen size, and reports
 * network reachability.
 */
using UnityEngine;

public class Utils
{



	/// <summary>
	/// Maps an x on an 800-wide reference to screen pixels: 400 on a 1280-wide screen gives 640.
	/// </summary>
	public static float getX(float valX)
	{
		
		float value = ((valX/800f)*100);
		return Screen.width*(value/100);
	}
	
	public static float getY(float valY)
	{
		float value = ((valY/480f)*100);
		return Screen.height*(value/100);
	}
	
	public  bool isBackKeyPressed()
	{
		
		return Input.GetKeyDown(KeyCode.Escape);
	}

	public static float percX(float valX)
	{
		
		float value = ((valX/800f)*100);
		return Screen.width*(value/100);
	}
	
	public static float percY(float valY)
	{
		float value = ((valY/480f)*100);
		return Screen.height*(value/100);
	}


	public static Vector3 getVector3(Vector3 vect)
	{
		// Multiplies x by 0.6 times the screen aspect, so x is unchanged on an 800 by 480 screen.
		vect.x = ((480/800f)*vect.x)*Screen.width/Screen.height;
		return vect;
	}

	public static void makeMultiresObject(Transform obj)
	{
		float scaleX = obj.localScale.x;
		
        // Scales relative to 960 by 640: at that size the factor is 1, and wider screens stretch
        // x.
        float x  = ((640/960f)*scaleX)*Screen.width/Screen.height;
		
        obj.localScale = new Vector3(x,obj.localScale.y,obj.localScale.z);

		float posX = ((640/960f)*obj.localPosition.x)*Screen.width/Screen.height;
		obj.localPosition = new Vector3(posX,obj.localPosition.y,obj.localPosition.z);
	}

	public static float getMultiObjectX(Transform obj)
	{
		float scaleX = obj.localScale.x;
		float x  = ((640/960f)*scaleX)*Screen.width/Screen.height;
		return x;
	}

	public static float getMultiObjectY(Transform obj)
	{
		float scaleY = obj.localScale.y;
		// This uses the inverse ratio 960/640, so the factor on a 960 by 640 screen is 2.25 rather
		// than 1.
		float y  = ((960/640f)*scaleY)*Screen.width/Screen.height;
		return y;
	}

	public static float getMultiObjPosX(float x)
	{
		float posx = ((640/960f)*x)*Screen.width/Screen.height;

        return posx;
	}
	public static bool isInternetConnected()
	{
		if(Application.internetReachability ==NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability ==NetworkReachability.ReachableViaLocalAreaNetwork )
			return true;
		else
			return false;
	}

}
