// The host's part: the game's scenes, built in code from the scripts in src/ with only the objects
// and fields that those scripts look up (the engine's scene files are not written). Art and sound
// are blank: a clip has only a length. Buttons lie on the HUD plane (z 0); the stage's field lies
// at z 200, beyond the reach of the buttons' raycasts.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public const float Field = 200;

    /// <summary>The scenes in build order: menus first, then Stage1 to Stage10.</summary>
    public static void Register()
    {
        Host.Register("MainMenu3D", MainMenu);
        Host.Register("LevelScene", LevelSelect);
        Host.Register("Help", () => { });
        for (int n = 1; n <= StaticVariables.MaxLevels; n++)
        {
            int stage = n;
            Host.Register("Stage" + n, () => Stage(stage));
        }
    }

    static void MainMenu()
    {
        Camera("Main Camera");
        FreeModeOrChallengeClickListeners menu = new GameObject("Menu").AddComponent<FreeModeOrChallengeClickListeners>();
        menu.FreeMode = Button("Free Mode", null, -3, 0);
        menu.Challenge = Button("Challenge", null, 3, 0);
    }

    /// <summary>Ten bright buttons (Level1 to Level10) over ten dark ones, in two rows.</summary>
    static void LevelSelect()
    {
        Camera("Main Camera");
        Transform dark = new GameObject("DarkButtons").transform;
        Transform bright = new GameObject("BrightButtons").transform;
        LevelClickListeners levels = new GameObject("Levels").AddComponent<LevelClickListeners>();
        for (int i = 0; i < StaticVariables.MaxLevels; i++)
        {
            float x = -6 + i % 5 * 3, y = i < 5 ? 1.5f : -1.5f;
            Child("Dark" + (i + 1), dark, x, y);
            typeof(LevelClickListeners).GetField("Level" + (i + 1)).SetValue(levels, Button("Level" + (i + 1), bright, x, y));
        }
        Loading();
    }

    /// <summary>
    /// A stage: carrots for stages 1, 5 and 9, trees for 2, 6 and 10, hurdles for 3 and 7, and all
    /// three for 4 and 8. Trees stand first along the field, then carrots, then fences, ten apart.
    /// </summary>
    static void Stage(int n)
    {
        int kind = (n - 1) % 4;
        Camera("HudCamera");
        Horse();
        new GameObject("carrot").AddComponent<AudioSource>().clip = new AudioClip { name = "carrot" };

        int trees = kind == 1 ? 2 : kind == 3 ? 1 : 0;
        int carrots = kind == 0 ? 3 : kind == 3 ? 1 : 0;
        int fences = kind == 2 ? 2 : kind == 3 ? 1 : 0;
        float x = 0;
        for (int i = 1; i <= trees; i++) Tree("Tree" + i, x += 10);
        for (int i = 1; i <= carrots; i++) Carrot("Carrot" + i, x += 10);
        for (int i = 1; i <= fences; i++) Fence("Fence" + i, x += 10).AddComponent<HurdleLogic>();

        GameObject disable = new GameObject("DisableButtons");
        GameObject controls = Child("Controls", disable.transform, 0, 0);
        controls.tag = "buttons";
        string[] names = { "Walk", "Run", "Jump" };
        for (int i = 0; i < names.Length; i++) Button(names[i], controls.transform, 2 * i - 5, -4);
        GameObject pause = Hidden(new GameObject("PauseButton"));
        GameObject front = Hidden(new GameObject("FrontScreen"));
        GameObject joystick = new GameObject("JoyStick");
        TextMesh treesText = Text("TreesText"), hurdlesText = Text("HurdlesText");

        GameObject failer = new GameObject("LevelFailer");
        GameFailerClickListeners fail = failer.AddComponent<GameFailerClickListeners>();
        fail.MainMenuButton = Button("MainMenu", failer.transform, -2, -2);
        fail.RetryButton = Button("Retry", failer.transform, 2, -2);
        fail.Controls = disable;
        Hidden(failer);

        GameObject success = new GameObject("LevelSuccessful");
        if (n == StaticVariables.MaxLevels)
        {
            Level10Completion last = success.AddComponent<Level10Completion>();
            last.MainMenu = Button("MainMenu", success.transform, 0, -2);
            last.Controls = disable;
        }
        else
        {
            GameCompletionClickListeners next = success.AddComponent<GameCompletionClickListeners>();
            next.NextButton = Button("Next", success.transform, 0, -2);
            next.Controls = disable;
        }
        Hidden(success);
        Loading();
        new GameObject("UnityAds").AddComponent<UnityAds>();

        GameObject level = new GameObject("Level");
        MonoBehaviour controller = kind == 0 ? level.AddComponent<GameLevelForCarrots>()
            : kind == 1 ? level.AddComponent<GameLevelForTrees>()
            : kind == 2 ? level.AddComponent<GameLevelForHurdles>()
            : (MonoBehaviour)level.AddComponent<GameLevelForAll>();
        Dictionary<string, object> wiring = new Dictionary<string, object>
        {
            ["LevelFailer"] = failer, ["LevelSuccessful"] = success, ["DisableButtons"] = disable,
            ["PauseButton"] = pause, ["FrontScreen"] = front, ["JoyStick"] = joystick, ["timer"] = 60f,
            ["NoOfTrees"] = trees, ["NoOfCarrots"] = carrots, ["NoOfHurdlesCross"] = fences, ["HurdlesAllowedToCollide"] = 1,
            ["timerText"] = Text("TimerText"), ["CarrotsText"] = Text("CarrotsText"),
            ["TreesText"] = treesText, ["TressText"] = treesText, ["HurdleText"] = hurdlesText, ["HurdlesText"] = hurdlesText,
        };
        foreach (FieldInfo field in controller.GetType().GetFields())
            if (wiring.TryGetValue(field.Name, out object value)) field.SetValue(controller, value);
    }

    /// <summary>A camera tagged HUDCamera that also holds the game's AudioScript, every clip a second long.</summary>
    public static GameObject Camera(string name)
    {
        GameObject camera = new GameObject(name) { tag = "HUDCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        AudioScript sounds = camera.AddComponent<AudioScript>();
        foreach (FieldInfo clip in typeof(AudioScript).GetFields())
            if (clip.FieldType == typeof(AudioClip)) clip.SetValue(sounds, new AudioClip { name = clip.Name });
        return camera;
    }

    /// <summary>A sprite button tagged Button, two by one, with a box collider.</summary>
    public static GameObject Button(string name, Transform parent, float x, float y)
    {
        GameObject button = Child(name, parent, x, y);
        button.tag = "Button";
        button.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
        button.AddComponent<DialogButton>();
        return button;
    }

    public static GameObject Child(string name, Transform parent, float x, float y)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        child.transform.localPosition = new Vector3(x, y, 0);
        return child;
    }

    /// <summary>The horse, tagged Horse, at the start of the field.</summary>
    public static GameObject Horse()
    {
        GameObject horse = new GameObject("Horse_Prefab") { tag = "Horse" };
        horse.transform.position = new Vector3(0, 0.5f, Field);
        horse.AddComponent<BoxCollider>();
        horse.AddComponent<Rigidbody>();
        horse.AddComponent<Animation>();
        return horse;
    }

    public static GameObject Tree(string name, float x)
    {
        GameObject tree = Thing(name, x, 0.5f);
        tree.AddComponent<Rigidbody>();
        tree.AddComponent<TreeCollider>();
        return tree;
    }

    public static GameObject Carrot(string name, float x)
    {
        GameObject carrot = Thing(name, x, 0.5f);
        carrot.GetComponent<BoxCollider>().isTrigger = true;
        carrot.AddComponent<CarrotBehaviour>();
        return carrot;
    }

    /// <summary>A fence: first a trigger above it (y 1.5 to 2.5) for a jump, then the fence itself (y 0 to 1).</summary>
    public static GameObject Fence(string name, float x)
    {
        GameObject fence = Thing(name, x, 2);
        fence.GetComponent<BoxCollider>().isTrigger = true;
        fence.AddComponent<BoxCollider>().center = new Vector3(0, -1.5f, 0);
        fence.AddComponent<Rigidbody>();
        return fence;
    }

    /// <summary>A one-unit box on the field.</summary>
    static GameObject Thing(string name, float x, float y)
    {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, Field);
        thing.AddComponent<BoxCollider>();
        return thing;
    }

    static TextMesh Text(string name)
    {
        return new GameObject(name).AddComponent<TextMesh>();
    }

    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static void Loading()
    {
        new GameObject("loading").AddComponent<SpriteRenderer>().enabled = false;
    }

    /// <summary>Where the HUD camera shows an object.</summary>
    public static Vector3 ScreenPoint(GameObject o)
    {
        return GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>().WorldToScreenPoint(o.transform.position);
    }

    /// <summary>Presses the mouse on the named object for one frame and lets go on the next.</summary>
    public static void Click(string name)
    {
        Vector3 point = ScreenPoint(GameObject.Find(name));
        Host.Press(point);
        Host.Release(point);
    }

    /// <summary>Moves the horse along the field to x at the given height, a quarter unit a frame.</summary>
    public static void Ride(float toX, float height = 0.5f)
    {
        Transform horse = GameObject.Find("Horse_Prefab").transform;
        float x = horse.position.x;
        do
        {
            x = toX > x ? Math.Min(toX, x + 0.25f) : Math.Max(toX, x - 0.25f);
            horse.position = new Vector3(x, height, Field);
            Host.Step();
        } while (x != toX);
    }
}
