// Terrain follow, wall hold, the animals' animations, the stopwatch and the screen
// helpers, each in a small scene built in code and stepped by the stand-in's frames.
using System;
using UnityEngine;
using Xunit;

public abstract class WorldPlay : Play
{
    /// <summary>
    /// Makes a named object at (x, y, 0) with the given tag and layer and a BoxCollider of default
    /// size; the terrain and wall tests rely on the tag and layer to decide whether a script treats
    /// it as ground or wall.
    /// </summary>
    protected static GameObject Box(string name, float x, float y, string tag = "Untagged", int layer = 0)
    {
        GameObject box = new GameObject(name) { tag = tag, layer = layer };
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<BoxCollider>();
        return box;
    }

    /// <summary>
    /// Registers the builder under the single name "World" and opens it, so every test in these
    /// classes builds its scene through this one entry point and then reads objects back with Find.
    /// </summary>
    protected static void World(Action build)
    {
        Host.Register("World", build);
        Open("World");
    }
}

public class TerrainFollowTests : WorldPlay
{
    static void Ground(string tag, int layer)
    {
        // The 20×1×20 slab centred at y = -0.5 has its top at y = 0 and covers x from -10 to 10,
        // so Sunk (inside it) and High (x = 5) lie over it, while Off (x = 30) lies beyond its
        // edge.
        Box("Ground", 0, -0.5f, tag, layer).GetComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        Box("Sunk", 0, -0.3f).AddComponent<GravityScript>();
        Box("High", 5, 3).AddComponent<GravityScript>();
        Box("Off", 30, 5).AddComponent<GravityScript>();
    }

    [Fact]
    public void ObjectsOverTerrainKeepToItAndOthersFall()
    {
        World(() => Ground("Terrain", 8));
        // Sunk is expected on the surface as soon as the scene opens, before any time passes.
        Assert.Equal(0f, Find("Sunk").transform.position.y, 4);
        Host.Run(1);
        Assert.Equal(0f, Find("Sunk").transform.position.y, 4);
        Assert.InRange(Find("High").transform.position.y, 0f, 0.5f);
        // Off has no ground under it, so after one second it is expected to have dropped to
        // exactly this height, checked to three decimals.
        Assert.Equal(5 - 15 - 15f / 64, Find("Off").transform.position.y, 3);
    }

    [Fact]
    public void GroundOffLayerEightOrNotTaggedTerrainIsIgnored()
    {
        World(() => Ground("Terrain", 0));
        // With the right tag but layer 0, Sunk is already below its start on opening rather than
        // lifted to the surface.
        Assert.True(Find("Sunk").transform.position.y < -0.3f);

        World(() => Ground("Untagged", 8));
        Host.Run(1);
        // With layer 8 but no Terrain tag, Sunk stays exactly where it was put after a full
        // second.
        Assert.Equal(-0.3f, Find("Sunk").transform.position.y, 4);
    }
}

public class WallHoldTests : WorldPlay
{
    [Fact]
    public void TouchingAWallHoldsTwoBackAndLeavingFrees()
    {
        World(() =>
        {
            GameObject rider = Box("Rider", 0, 0, "Horse");
            rider.AddComponent<Rigidbody>();
            rider.AddComponent<CollisionScript>();
            Box("Wall", 5, 0, "Wall");
            Box("Barrel", -5, 0);
        });
        Transform rider = Find("Rider").transform;
        // The rider spends one frame away from the wall before being moved into it.
        rider.position = new Vector3(3, 0, 0);
        Host.Step();
        rider.position = new Vector3(4.5f, 0, 0);
        Host.Step();
        Assert.Equal(new Vector3(1, 0, -2), rider.position);
        rider.position = new Vector3(4.5f, 0, 0);
        Host.Step();
        Assert.Equal(new Vector3(1, 0, -2), rider.position);

        // A frame at the held point lets the rider leave the wall before it is moved beside the
        // untagged Barrel, which must leave its position alone.
        rider.position = new Vector3(1, 0, -2);
        Host.Step();
        rider.position = new Vector3(-4.5f, 0, 0);
        Host.Step();
        Assert.Equal(new Vector3(-4.5f, 0, 0), rider.position);
    }
}

public class AnimalTests : WorldPlay
{
    static Animation Animal<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject animal = new GameObject(name);
        animal.AddComponent<Animation>();
        MonoBehaviour script = animal.AddComponent<T>();
        // Every animal script must have a public field named Myself; otherwise GetField returns
        // null and the SetValue call throws.
        script.GetType().GetField("Myself").SetValue(script, animal.transform);
        return animal.animation;
    }

    [Fact]
    public void EachAnimalPlaysItsClipAndTheBullAndHorseSwitchWithTheirSetting()
    {
        World(() =>
        {
            Animal<BullAnim>("Bull");
            Animal<GoatAnim>("Goat");
            Animal<chickenAnim>("Chicken");
            Animal<sheepAnim>("Sheep");
            Animal<horseEatingAnim>("Horse");
        });
        Assert.True(Find("Bull").animation.IsPlaying("BullGrazing"));
        Assert.True(Find("Goat").animation.IsPlaying("idleEat"));
        Assert.True(Find("Chicken").animation.IsPlaying("run"));
        Assert.True(Find("Sheep").animation.IsPlaying("idle"));
        Assert.True(Find("Horse").animation.IsPlaying("horse_eating"));

        BullAnim bull = Find("Bull").GetComponent<BullAnim>();
        // A bull value of 2 gives the idle clip, while 3 and 7 both give the pre-charge clip, each
        // checked after one frame.
        foreach (int value in new[] { 2, 3, 7 })
        {
            bull.value = value;
            Host.Step();
            Assert.True(bull.animation.IsPlaying(value == 2 ? "BullIdle" : "BullPreCharge"));
        }
        Find("Horse").GetComponent<horseEatingAnim>().firstAnim = false;
        Host.Step();
        Assert.True(Find("Horse").animation.IsPlaying("horse_looking_around"));
    }
}

public class StopwatchTests : WorldPlay
{
    Timer timer;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh scene with a timer
    /// already started.
    /// </summary>
    public StopwatchTests()
    {
        World(() => new GameObject("Clock").AddComponent<Timer>());
        timer = Find("Clock").GetComponent<Timer>();
        timer.StartTimer();
    }

    [Fact]
    public void PausedTimeIsLeftOut()
    {
        Host.Run(2);
        Assert.Equal(2, timer.GetElapsedTime());
        timer.pause();
        Host.Run(3);
        Assert.Equal(2, timer.GetElapsedTime());
        timer.resume();
        Host.Run(1);
        // Two seconds before the pause and one after it add to 3; the three paused seconds are not
        // counted.
        Assert.Equal(3f, timer.GetElapsedSeconds(), 3);
    }

    [Fact]
    public void ToggleFiresOncePerDelay()
    {
        timer.SetTimeDuration(5);
        bool[] fired = new bool[5];
        // Totals of 4.9 and 5.2 seconds first fire at 5.2; the zero wait does not fire again; the
        // count then restarts, so 4.6 seconds stays false and 5.1 seconds fires.
        float[] waits = { 4.9f, 0.3f, 0f, 4.6f, 0.5f };
        for (int i = 0; i < waits.Length; i++)
        {
            Host.Run(waits[i]);
            fired[i] = timer.Toggle();
        }
        Assert.Equal(new[] { false, true, false, false, true }, fired);
    }

    [Fact]
    public void IncrementAndDecrementMoveTheStartAndResetPastTheEnds()
    {
        Host.Run(4);
        // Moving the start one second later turns 4 elapsed seconds into 3, and Decrement(1)
        // restores 4.
        timer.Increment(1);
        Assert.Equal(3, timer.GetElapsedTime());
        timer.Decrement(1);
        Assert.Equal(4, timer.GetElapsedTime());
        // Moving the start ten seconds past the current time stops the timer; after a restart,
        // Decrement(10) stops it as well.
        timer.Increment(10);
        Assert.False(timer.isStarted);
        timer.StartTimer();
        timer.Decrement(10);
        Assert.False(timer.isStarted);
    }
}

public class ScreenHelperTests : Play
{
    [Fact]
    public void DesignSpaceMapsToTheScreenAtTwoSizes()
    {
        Transform wide = new GameObject("Wide").transform;
        wide.localPosition = new Vector3(3, 1, 0);
        foreach (int width in new[] { 960, 1280 })
        {
            Screen.width = width;
            Screen.height = width == 960 ? 640 : 720;
            // At 960×640, 400 maps to 480 and 240 to 320, and the vector's x is 0.6·960/640 = 0.9;
            // at 1280×720 it is 0.6·1280/720 ≈ 1.0667.
            Assert.Equal(width / 2f, Utils.getX(400), 3);
            Assert.Equal(Screen.height / 2f, Utils.getY(240), 3);
            Assert.Equal(0.6f * width / Screen.height, Utils.getVector3(Vector3.one).x, 4);
        }
        // Runs with the last screen size set in the loop, 1280×720; the position's x grows by the
        // same factor as the x scale (3 × 1.1852 ≈ 3.5556), and the y scale stays 1.
        Utils.makeMultiresObject(wide);
        Assert.Equal(1.1852f, wide.localScale.x, 4);
        Assert.Equal(3.5556f, wide.localPosition.x, 4);
        Assert.Equal(1f, wide.localScale.y);
    }

    [Fact]
    public void OnlyNotReachableMeansNoInternet()
    {
        foreach (NetworkReachability reach in new[] { NetworkReachability.ReachableViaCarrierDataNetwork, NetworkReachability.ReachableViaLocalAreaNetwork, NetworkReachability.NotReachable })
        {
            Application.internetReachability = reach;
            // Both carrier and local-network reachability count as connected; only NotReachable
            // counts as offline.
            Assert.Equal(reach != NetworkReachability.NotReachable, Utils.isInternetConnected());
        }
    }
}
