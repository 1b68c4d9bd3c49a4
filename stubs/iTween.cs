// Small replacement for iTween: ValueTo and MoveTo with three eases, reported through SendMessage.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeInOutQuart, easeOutSine }

    Hashtable args;
    bool move;
    Vector3 start;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    /// <summary>
    /// Draws nothing, while iTween's DrawPath draws the path with gizmos.
    /// </summary>
    public static void DrawPath(Transform[] path)
    {
    }

    static void Launch(GameObject target, Hashtable args, bool move)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = new Hashtable();
        foreach (DictionaryEntry entry in args)
            tween.args[((string)entry.Key).ToLower()] = entry.Value;
        tween.move = move;
        tween.start = target.transform.position;
    }

    void Update()
    {
        // A missing time counts as 0 and ends the tween at its first Update; iTween defaults to
        // one second.
        float time = Convert.ToSingle(args["time"]);
        elapsed += Time.deltaTime;
        bool done = elapsed >= time;
        // No easetype means linear here; iTween's default is easeOutExpo.
        float e = done ? 1 : Ease((EaseType)(args["easetype"] ?? EaseType.linear), elapsed / time);
        if (move)
        {
            Vector3 end = (Vector3)args["position"];
            transform.position = done ? end : start + (end - start) * e;
        }
        else
        {
            float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
            float value = done ? to : from + (to - from) * e;
            ((GameObject)(args["onupdatetarget"] ?? gameObject)).SendMessage((string)args["onupdate"],
                args["from"] is int ? (object)(int)Math.Round(value) : value);
        }
        if (!done)
            return;
        if (args["oncomplete"] != null)
            ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
        Destroy(this);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeOutBack:
                t -= 1;
                return 1 + 2.70158f * t * t * t + 1.70158f * t * t;
            case EaseType.easeInOutQuart:
                return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (float)Math.Pow(1 - t, 4);
            case EaseType.easeOutSine:
                return (float)Math.Sin(t * Math.PI / 2);
        }
        return t;
    }
}
