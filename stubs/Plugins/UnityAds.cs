// Stand-in for the UnityAds behaviour that the stage controllers ask for a video when a stage is
// failed. An ad service is not rebuilt: it shows no ad and logs that it was asked.
using UnityEngine;

public class UnityAds : MonoBehaviour
{
    void ShowUnityVideo()
    {
        Debug.Log("UnityAds: asked to show a video (no ad in this stand-in)");
    }
}
