// Stand-in for the iTween plug-in, written here from what DialogButton calls: Hash, and ScaleTo,
// which tweens localScale x and y with easeOutElastic over scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutElastic }

    Vector3 from, to;
    float duration, elapsed;
    bool running;

    /// <summary>Pairs each key with the value after it.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Starts a scale tween on the object, replacing the one it runs.</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>();
        if (tween == null) tween = target.AddComponent<iTween>();
        Vector3 scale = target.transform.localScale;
        tween.from = scale;
        tween.to = new Vector3(args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : scale.x, args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : scale.y, scale.z);
        tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
        tween.elapsed = 0;
        tween.running = true;
    }

    void Update()
    {
        if (!running) return;
        elapsed += Time.deltaTime;
        float t = Math.Min(1, elapsed / duration);
        transform.localScale = new Vector3(EaseOutElastic(from.x, to.x, t), EaseOutElastic(from.y, to.y, t), transform.localScale.z);
        running = t < 1;
    }

    /// <summary>Overshoots the end and settles on it in shrinking swings (period 0.3 of the tween).</summary>
    static float EaseOutElastic(float start, float end, float t)
    {
        if (t <= 0) return start;
        if (t >= 1) return end;
        const double period = 0.3;
        return start + (end - start) * (float)(1 + Math.Pow(2, -10 * t) * Math.Sin((t - period / 4) * 2 * Math.PI / period));
    }
}
