// Stand-in for the iTween tweening plug-in: MoveTo, ScaleTo and RotateTo as a component on the
// target that steps it each frame by Time.deltaTime, so a zero time scale stalls it.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBounce, easeInOutExpo }
    public enum LoopType { loop, pingPong }

    string kind;
    Hashtable args;
    Vector3 from, to;
    float time, elapsed;
    bool back;

    /// <summary>Pairs up keys and values; keys are read whatever their case.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);

    /// <summary>A new tween of the same kind on an object replaces the one running there.</summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (var old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) Destroy(old);
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.from = tween.to = tween.Value;
        if (kind == "move" && args["position"] is Vector3 position) tween.to = position;
        if (args.Contains("x")) tween.to.x = Number("x", args);
        if (args.Contains("y")) tween.to.y = Number("y", args);
        if (args.Contains("z")) tween.to.z = Number("z", args);
        // Keys such as delay and oncompleteparams are never read here, so a delayed tween starts
        // at once.
        tween.time = args.Contains("speed") ? (tween.to - tween.from).magnitude / Number("speed", args)
            : args.Contains("time") ? Number("time", args) : 1;
    }

    static float Number(string key, Hashtable args) => Convert.ToSingle(args[key]);

    bool local => Equals(args["islocal"], true);

    Vector3 Value
    {
        get => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.eulerAngles
            : local ? transform.localPosition : transform.position;
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "rotate") transform.eulerAngles = value;
            else if (local) transform.localPosition = value;
            else transform.position = value;
        }
    }

    void Update()
    {
        elapsed = Math.Min(time, elapsed + Time.deltaTime);
        float t = time > 0 ? elapsed / time : 1;
        Value = from + (to - from) * Ease(back ? 1 - t : t);
        if (elapsed < time) return;
        if (args["looptype"] is LoopType loop)
        {
            elapsed = 0;
            back = loop == LoopType.pingPong && !back;
            return;
        }
        Destroy(this);
        var message = args["oncomplete"] as string;
        if (!string.IsNullOrEmpty(message)) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
    }

    float Ease(float t)
    {
        // A missing easetype counts as linear here, while iTween's own default is easeOutExpo.
        switch (args["easetype"] as EaseType? ?? EaseType.linear)
        {
            case EaseType.easeInOutExpo:
                if (t <= 0 || t >= 1) return t;
                return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, 10 - 20 * t);
            case EaseType.easeOutBounce:
                const float k = 7.5625f, d = 2.75f;
                if (t < 1 / d) return k * t * t;
                if (t < 2 / d) return k * (t -= 1.5f / d) * t + 0.75f;
                if (t < 2.5f / d) return k * (t -= 2.25f / d) * t + 0.9375f;
                return k * (t -= 2.625f / d) * t + 0.984375f;
            default:
                return t;
        }
    }
}
