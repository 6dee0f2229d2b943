/*
 * Draws an immediate-mode confirmation window while the static show flag is true. Open raises the
 * flag and either button lowers it, with Main Menu also loading MainMenu3D. getX and getY map a
 * 960×540 layout onto the real screen.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {

	public static bool show = false;
   
    private Rect windowRect;

    private float guiRatio;
    private float sWidth;
    private Vector3 GUIsF;

    float x, y;
	void OnGUI()
	{
        if (show)
        {


            windowRect = GUI.Window(0, windowRect, DialogWindow, "Back to Main Menu?");
        }
	}

	void DialogWindow(int windowID) 
	{
        
        if (GUI.Button(new Rect(getX(5), getY(40), windowRect.width - getX (10), getY(30)), "Main Menu")) {
			
			Application.LoadLevel("MainMenu3D");
            // The show flag is static and survives the scene load, so it is cleared here to keep
            // the window from reappearing.
            show=false;
		}

        if (GUI.Button(new Rect(getX(5), getY(80), windowRect.width - getX(10), getY(30)), "Not Now")) {
           
            show = false;
		}
        
		
	}
	public void Open()
	{
		show = true;
	}


    void Awake()
    { 
         windowRect = new Rect((Screen.width - getX(200))/2, (Screen.height-getY(150))/2 , getX(200), getY(150));


    }



    public float getX(float value)
    {

        // Works out to value / 960 × Screen.width; on a 1920-wide screen, getX(200) gives 400.
        x = value / 960f * 100;

        return x / 100 * Screen.width;

    }




    public float getY(float value)
    {
        y = value / 540f * 100;

        return y / 100 * Screen.height;

    }


}
