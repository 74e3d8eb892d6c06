// Stand-in for the LeanTween package: tweens that move, scale, turn or fade their target
// linearly over their time, advanced each frame by the engine stand-in. Eases are not shaped.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens sit in one list that Frame walks with each frame's time. Once a tween's delay has passed,
/// it records its start value, then lerps toward its target. Unless it ping-pongs, it is then
/// removed and calls its completion action, and any exception from that action is logged.
/// </summary>
public enum LeanTweenType { easeOutBack, easeInOutCirc, easeSpring, pingPong }

public class LTDescr
{
    internal GameObject target;
    internal Func<Vector3> get;
    internal Action<Vector3> set;
    internal Vector3 from, to;
    internal float time, delay, passed;
    internal bool started, pingPong;
    internal Action onComplete;

    public LTDescr setEase(LeanTweenType ease) => this;
    public LTDescr setEaseOutCubic() => this;
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }
    public LTDescr setLoopType(LeanTweenType loop) { pingPong = loop == LeanTweenType.pingPong; return this; }
    public LTDescr setOnComplete(Action call) { onComplete = call; return this; }
}

public static class LeanTween
{
    internal static List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject target, float time, Vector3 to, Func<Vector3> get, Action<Vector3> set)
    {
        var tween = new LTDescr { target = target, time = time, to = to, get = get, set = set };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr moveLocalX(GameObject g, float x, float time) => Add(g, time, new Vector3(x, 0), () => g.transform.localPosition,
        v => g.transform.localPosition = new Vector3(v.x, g.transform.localPosition.y, g.transform.localPosition.z));

    public static LTDescr moveLocalY(GameObject g, float y, float time) => Add(g, time, new Vector3(0, y), () => g.transform.localPosition,
        v => g.transform.localPosition = new Vector3(g.transform.localPosition.x, v.y, g.transform.localPosition.z));

    public static LTDescr moveLocal(GameObject g, Vector3 to, float time) => Add(g, time, to, () => g.transform.localPosition, v => g.transform.localPosition = v);

    public static LTDescr scale(GameObject g, Vector3 to, float time) => Add(g, time, to, () => g.transform.localScale, v => g.transform.localScale = v);

    public static LTDescr rotateZ(GameObject g, float angle, float time) => Add(g, time, new Vector3(0, 0, angle),
        () => g.transform.rotation.eulerAngles, v => g.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, v.z) });

    // The alpha of the target's SpriteRenderer.
    public static LTDescr alpha(GameObject g, float to, float time)
    {
        var r = g.GetComponent<SpriteRenderer>();
        return Add(g, time, new Vector3(to, 0), () => new Vector3(r.color.a, 0), v => r.color = new Color(r.color.r, r.color.g, r.color.b, v.x));
    }

    public static bool isTweening(GameObject g) => tweens.Exists(t => t.target == g);

    internal static void Frame(float deltaTime)
    {
        foreach (var t in tweens.ToArray())
        {
            if (!t.target) { tweens.Remove(t); continue; }
            t.passed += deltaTime;
            if (t.passed < t.delay) continue;
            if (!t.started) { t.started = true; t.from = t.get(); }
            float done = (t.passed - t.delay) / t.time;
            if (t.pingPong) done = 1 - Math.Abs(done % 2 - 1);
            t.set(Vector3.Lerp(t.from, t.to, Math.Min(done, 1)));
            if (t.pingPong || done < 1) continue;
            tweens.Remove(t);
            try { t.onComplete?.Invoke(); }
            catch (Exception e) { Engine.Log(e); }
        }
    }
}
