// Stand-in for the iTween plug-in (not iTween itself): MoveTo, RotateTo, RotateBy, ScaleTo, Stop
// and Hash as the game's scripts call them. A tween is a behaviour on its object that runs on
// scaled time; a new tween of the same kind replaces the running one.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutBack, easeInBack, easeOutBack }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Rotate, Scale }

    Kind kind;
    bool by, local, begun, stopped;
    Hashtable args;
    Vector3 from, to;
    float time, delay, elapsed;
    EaseType ease;
    LoopType loop;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
    /// <summary>Its amounts are in degrees; speed is degrees a second.</summary>
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }

    /// <summary>Ends every tween on the object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (Component c in target.components.ToArray())
        {
            iTween tween = c as iTween;
            if (tween != null) tween.Halt();
        }
    }

    static void Launch(GameObject target, Hashtable raw, Kind kind, bool by)
    {
        Hashtable args = new Hashtable();
        foreach (DictionaryEntry e in raw) args[((string)e.Key).ToLowerInvariant()] = e.Value;
        foreach (Component c in target.components.ToArray())
        {
            iTween running = c as iTween;
            if (running != null && running.kind == kind) running.Halt();
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.by = by;
        // Keys other than those read here and in Begin, such as oncomplete, are stored but never
        // acted on in this stub, whereas real iTween sends the oncomplete message when a tween
        // finishes.
        tween.args = args;
        tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
        tween.delay = Number(args, "delay", 0f);
        // An absent easetype gives linear motion in this stub, whereas real iTween defaults to
        // easeOutExpo.
        tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
    }

    static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    static Vector3 Override(Hashtable args, Vector3 v)
    {
        return new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));
    }

    void Halt()
    {
        stopped = true;
        Destroy(this);
    }

    void Begin()
    {
        if (kind == Kind.Move)
        {
            from = local ? transform.localPosition : transform.position;
            to = Override(args, args.ContainsKey("position") ? (Vector3)args["position"] : from);
        }
        else if (kind == Kind.Scale)
        {
            from = transform.localScale;
            to = Override(args, args.ContainsKey("scale") ? (Vector3)args["scale"] : from);
        }
        else
        {
            from = transform.eulerAngles;
            to = by ? from + Override(args, Vector3.zero) : Override(args, args.ContainsKey("rotation") ? (Vector3)args["rotation"] : from);
        }
        time = args.ContainsKey("time") ? Number(args, "time", 1f)
            : args.ContainsKey("speed") ? (to - from).magnitude / Number(args, "speed", 1f) : 1f;
    }

    void Update()
    {
        if (stopped) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) { Begin(); begun = true; }
        float t = time <= 0f ? 1f : (elapsed - delay) / time;
        if (loop == LoopType.none && t >= 1f - 1e-4f)
        {
            Apply(to);
            Halt();
            return;
        }
        if (loop == LoopType.loop) t %= 1f;
        if (loop == LoopType.pingPong) { t %= 2f; if (t > 1f) t = 2f - t; }
        Apply(from + (to - from) * Ease(t));
    }

    void Apply(Vector3 v)
    {
        if (kind == Kind.Rotate) transform.eulerAngles = v;
        else if (kind == Kind.Scale) transform.localScale = v;
        else if (local) transform.localPosition = v;
        else transform.position = v;
    }

    float Ease(float t)
    {
        const float s = 1.70158f, s2 = s * 1.525f;
        switch (ease)
        {
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
            case EaseType.easeInOutBack:
                t *= 2f;
                if (t < 1f) return 0.5f * (t * t * ((s2 + 1f) * t - s2));
                t -= 2f;
                return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
            default: return t;
        }
    }
}
