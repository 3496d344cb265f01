// Stand-in for LeanTween (third-party Unity tweening library): creates tweens and runs them on the frame loop.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();
    private static int lastId;

    [ModuleInitializer]
    internal static void RegisterWithEngineLoop()
    {
        EngineLoop.onFrame += Update;
        EngineLoop.onReset += Reset;
    }

    // Tweens added during this frame's callbacks start on the next frame.
    private static void Update(float deltaTime)
    {
        if (tweens.Count == 0)
        {
            return;
        }
        foreach (LTDescr d in tweens.ToArray())
        {
            if (!d.alive)
            {
                continue;
            }
            if (d.hasTarget && d.target == null)
            {
                d.alive = false; // its GameObject was destroyed
                continue;
            }
            try
            {
                d.Step(deltaTime);
            }
            catch (Exception e)
            {
                EngineLoop.Report(e); // a failing callback doesn't hold up the other tweens
            }
        }
        tweens.RemoveAll(d => !d.alive);
    }

    private static void Reset()
    {
        foreach (LTDescr d in tweens)
        {
            d.alive = false;
        }
        tweens.Clear();
    }

    private static LTDescr Add(GameObject target, float time, Action init, Func<float, float> apply)
    {
        // Tweens here have no limit. LeanTween keeps a fixed-size pool, set by LeanTween.init, and
        // logs an error when asked for a tween once that pool is full.
        LTDescr d = new LTDescr(++lastId, target, time, init, apply);
        tweens.Add(d);
        return d;
    }

    // Lerp that lands exactly on the end value at t == 1.
    private static float Lerp(float a, float b, float t)
    {
        return t == 1f ? b : a + (b - a) * t;
    }

    private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
    }

    // A tween that only waits: the callback is its completion.
    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Add(null, delayTime, null, null).setOnComplete(callback);
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        Transform trans = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Add(gameObject, time, () => from = trans.position, t =>
        {
            trans.position = Lerp(from, to, t);
            return t;
        });
    }

    // Follows the target: its position is read again on every frame (the last one read if it is destroyed).
    public static LTDescr move(GameObject gameObject, Transform to, float time)
    {
        Transform trans = gameObject.transform;
        Vector3 from = Vector3.zero;
        Vector3 end = to.position;
        return Add(gameObject, time, () => from = trans.position, t =>
        {
            if (to != null)
            {
                end = to.position;
            }
            trans.position = Lerp(from, end, t);
            return t;
        });
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        Transform trans = gameObject.transform;
        Vector3 from = Vector3.zero;
        return Add(gameObject, time, () => from = trans.localPosition, t =>
        {
            trans.localPosition = Lerp(from, to, t);
            return t;
        });
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        Transform trans = gameObject.transform;
        float from = 0f;
        return Add(gameObject, time, () => from = trans.position.x, t =>
        {
            Vector3 p = trans.position;
            trans.position = new Vector3(Lerp(from, to, t), p.y, p.z);
            return t;
        });
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Transform trans = gameObject.transform;
        float from = 0f;
        return Add(gameObject, time, () => from = trans.localPosition.x, t =>
        {
            Vector3 p = trans.localPosition;
            trans.localPosition = new Vector3(Lerp(from, to, t), p.y, p.z);
            return t;
        });
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        Transform trans = gameObject.transform;
        float from = 0f;
        return Add(gameObject, time, () => from = trans.localPosition.y, t =>
        {
            Vector3 p = trans.localPosition;
            trans.localPosition = new Vector3(p.x, Lerp(from, to, t), p.z);
            return t;
        });
    }

    // Follows a Catmull-Rom path in local space (see LTSpline for the role of the end points).
    public static LTDescr moveSplineLocal(GameObject gameObject, Vector3[] to, float time)
    {
        Transform trans = gameObject.transform;
        LTSpline spline = new LTSpline(to);
        return Add(gameObject, time, null, t =>
        {
            trans.localPosition = spline.Point(t);
            return t;
        });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return scale(gameObject.transform, to, time);
    }

    public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time)
    {
        return scale((Transform)rectTrans, to, time);
    }

    private static LTDescr scale(Transform trans, Vector3 to, float time)
    {
        Vector3 from = Vector3.one;
        return Add(trans.gameObject, time, () => from = trans.localScale, t =>
        {
            trans.localScale = Lerp(from, to, t);
            return t;
        });
    }

    // Turns by add degrees about the world axis through the object's pivot.
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform trans = gameObject.transform;
        Quaternion from = Quaternion.identity;
        return Add(gameObject, time, () => from = trans.rotation, t =>
        {
            trans.rotation = Quaternion.AngleAxis(add * t, axis) * from;
            return t;
        });
    }

    // Tweens a plain number; onUpdate receives it.
    public static LTDescr value(float from, float to, float time)
    {
        return Add(null, time, null, t => Lerp(from, to, t));
    }

    public static void cancel(int uniqueId)
    {
        LTDescr d = tweens.Find(x => x.id == uniqueId && x.alive);
        if (d != null)
        {
            d.alive = false;
            tweens.Remove(d);
        }
    }
}
