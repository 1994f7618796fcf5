// A replacement for the iTween tween library with only what the game calls: Hash, and ScaleTo
// taking localScale's x and y (z kept) to "x" and "y" over "time" seconds, at an even pace. A new
// ScaleTo on the same object replaces the one that runs. Left out: every other tween, easing and
// option.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        tween.from = target.transform.localScale;
        tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), tween.from.z);
        tween.time = Convert.ToSingle(args["time"]);
        tween.elapsed = 0;
    }

    void Update()
    {
        if (elapsed >= time) return;
        elapsed = Math.Min(elapsed + Time.deltaTime, time);
        transform.localScale = from + (to - from) * (elapsed / time);
    }
}
