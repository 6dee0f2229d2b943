// The start: plays the part of the Unity player. It registers the scenes, then plays a run from
// the main menu: Challenge, Level 1, the horse through Stage1's carrots, and Next to Stage2.
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Host.Load("MainMenu3D");
        Host.Step();
        Scenes.Click("Challenge");
        Host.Step();
        Scenes.Click("Level1");
        Host.Step();
        Scenes.Ride(35);
        Host.Run(4.5f);
        Debug.Log("[host] success screen shown: " + GameObject.Find("LevelSuccessful").activeInHierarchy
            + ", stages unlocked: " + PlayerPrefs.GetInt("UnlockedLevels"));
        Scenes.Click("Next");
        Host.Run(2.5f);
        Debug.Log("[host] playing " + Application.loadedLevelName);
    }
}
