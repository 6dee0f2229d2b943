// What every test starts from: the example's scenes registered, and the engine's and the game's
// static state as on a fresh start. That state is static, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected Play()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        Input.mouseButtonHeld = false;
        Time.timeScale = 1;
        Screen.width = 960;
        Screen.height = 640;
        Application.platform = RuntimePlatform.LinuxPlayer;
        StaticVariables.soundsEnabled = true;
        StaticVariables.isHorseAnimatingJumporRearUp = StaticVariables.isStandAnimRunning = false;
        StaticVariables.game_Pause = StaticVariables.isHorseDead = false;
        StaticVariables.reset();
        StaticVariables.mScore = 0;
        GameMenu.show = false;
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected static void Open(string scene)
    {
        Host.Load(scene);
        Host.Step();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }

    /// <summary>The AudioSource of the named AudioScript clip on the named camera.</summary>
    protected static AudioSource Sound(string clip, string camera = null)
    {
        GameObject holder = camera == null ? GameObject.FindGameObjectWithTag("HUDCamera") : Find(camera);
        return Array.Find(holder.GetComponents<AudioSource>(), s => s.clip.name == clip);
    }

    protected static string Logged(Action run)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { run(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }
}
