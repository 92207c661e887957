// Stand-in for the LeanTween tween library: the tweens the scripts call, interpolated linearly over
// the engine's simulated clock and ending exactly on their targets. Tweens run in the order they
// were made, so a later tween of the same property wins while both run.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween
{
    sealed class Tween
    {
        public GameObject target;
        public double start;
        public float duration;
        public Action<float> apply;
    }

    static readonly List<Tween> tweens = new List<Tween>();

    static void Add(GameObject target, float duration, Action<float> apply)
    {
        if (target == null) return;
        tweens.Add(new Tween { target = target, start = Engine.time, duration = duration, apply = apply });
    }

    internal static void Advance()
    {
        foreach (Tween t in tweens.ToArray())
        {
            if (t.target == null) { tweens.Remove(t); continue; }
            double elapsed = Engine.time - t.start + 1e-5;
            bool done = elapsed >= t.duration;
            t.apply(done ? 1f : (float)(elapsed / t.duration));
            if (done) tweens.Remove(t);
        }
    }

    internal static void Clear() => tweens.Clear();

    /// <summary>
    /// Returns nothing, whereas LeanTween's move and the other calls here return an LTDescr for
    /// setting ease, delay and an on-complete callback. Tweens in this stub cannot be chained and
    /// report no completion.
    /// </summary>
    public static void move(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.position;
        Add(go, time, k => go.transform.position = k >= 1 ? to : Vector3.Lerp(from, to, k));
    }

    public static void moveLocal(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localPosition;
        Add(go, time, k => go.transform.localPosition = k >= 1 ? to : Vector3.Lerp(from, to, k));
    }

    public static void moveLocalX(GameObject go, float to, float time)
    {
        float from = go.transform.localPosition.x;
        Add(go, time, k =>
        {
            Vector3 p = go.transform.localPosition;
            go.transform.localPosition = new Vector3(k >= 1 ? to : from + (to - from) * k, p.y, p.z);
        });
    }

    // A Catmull-Rom curve through path[1] .. path[n-2]; the first and last points only shape it.
    public static void moveSpline(GameObject go, Vector3[] path, float time)
    {
        int segments = path.Length - 3;
        Add(go, time, k =>
        {
            float u = Math.Clamp(k, 0f, 1f) * segments;
            int i = Math.Min((int)u, segments - 1);
            float t = u - i;
            Vector3 p0 = path[i], p1 = path[i + 1], p2 = path[i + 2], p3 = path[i + 3];
            go.transform.position = k >= 1 ? p2 : 0.5f * (2f * p1 + (p2 - p0) * t
                + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t));
        });
    }

    public static void rotate(GameObject go, Vector3 to, float time) => RotateEuler(go, to, time, false);
    public static void rotateLocal(GameObject go, Vector3 to, float time) => RotateEuler(go, to, time, true);

    // Euler angles are interpolated one by one, each the short way round.
    static void RotateEuler(GameObject go, Vector3 to, float time, bool local)
    {
        Transform t = go.transform;
        Vector3 from = (local ? t.localRotation : t.rotation).eulerAngles;
        Vector3 delta = new Vector3(Short(to.x - from.x), Short(to.y - from.y), Short(to.z - from.z));
        Add(go, time, k =>
        {
            Quaternion q = Quaternion.Euler(k >= 1 ? to : from + delta * k);
            if (local) t.localRotation = q; else t.rotation = q;
        });
    }

    static float Short(float d)
    {
        d %= 360f;
        return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
    }

    public static void rotateAround(GameObject go, Vector3 axis, float degrees, float time)
    {
        Quaternion from = go.transform.localRotation;
        Add(go, time, k => go.transform.localRotation = from * Quaternion.AngleAxis(degrees * Math.Min(k, 1f), axis));
    }

    public static void scale(GameObject go, Vector3 to, float time)
    {
        Vector3 from = go.transform.localScale;
        Add(go, time, k => go.transform.localScale = k >= 1 ? to : Vector3.Lerp(from, to, k));
    }
}
