// Stand-in for LeanTween's LTDescr (third-party Unity tweening library): one tween and its settings.
using System;
using UnityEngine;

// Loops: setLoopCount(n) runs n passes from the start value to the end value (n < 0: until cancelled).
// setLoopPingPong() goes there and back until cancelled; setLoopPingPong(n) makes n round trips (there
// and back) and then completes back at the start value. onStart fires once, onComplete after the last pass.
public class LTDescr
{
    public int id { get; private set; }

    internal bool alive = true;
    internal readonly bool hasTarget;
    internal readonly GameObject target; // null for value tweens and delayed calls

    private const float Epsilon = 1e-5f; // frame deltas summed in float may fall just short of a duration

    private float time;
    private float delay;
    private float passed;
    private bool started;
    private bool forward = true;
    private bool pingPong;
    private int passesLeft; // passes after the current one; -1 runs until cancelled
    private LeanTweenType easeType = LeanTweenType.linear;
    private readonly Action init;               // reads the start value when the tween starts
    private readonly Func<float, float> apply;  // sets the value for an eased ratio, returns what onUpdate gets
    private Action onStart;
    private Action onComplete;
    private Action<float> onUpdate;

    internal LTDescr(int id, GameObject target, float time, Action init, Func<float, float> apply)
    {
        this.id = id;
        this.target = target;
        hasTarget = target != null;
        this.time = time;
        this.init = init;
        this.apply = apply;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        this.easeType = easeType;
        return this;
    }

    public LTDescr setOnStart(Action onStart)
    {
        this.onStart = onStart;
        return this;
    }

    // A value tween passes its value, any other tween its eased progress (0..1).
    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        this.onUpdate = onUpdate;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setLoopPingPong()
    {
        return setLoopPingPong(-1);
    }

    public LTDescr setLoopPingPong(int loops)
    {
        pingPong = true;
        passesLeft = loops > 0 ? loops * 2 - 1 : -1;
        return this;
    }

    public LTDescr setLoopCount(int loops)
    {
        passesLeft = loops < 0 ? -1 : Math.Max(loops - 1, 0);
        return this;
    }

    // The scale only sizes the punch and shake eases, which this project does not use.
    public LTDescr setScale(float scale)
    {
        return this;
    }

    // Advances by one frame; returns true once the tween is finished or cancelled.
    internal bool Step(float dt)
    {
        if (!started)
        {
            delay -= dt;
            if (delay > Epsilon)
            {
                return false;
            }
            dt = Math.Max(-delay, 0f); // the rest of this frame counts for the tween
            delay = 0f;
            started = true;
            if (init != null)
            {
                init();
            }
            if (onStart != null)
            {
                onStart();
            }
            if (!alive)
            {
                return true;
            }
        }

        passed += dt;
        while (passed >= time - Epsilon)
        {
            if (passesLeft == 0 || time <= 0f)
            {
                Set(forward ? 1f : 0f);
                alive = false;
                if (onComplete != null)
                {
                    onComplete();
                }
                return true;
            }
            passed -= time;
            if (passesLeft > 0)
            {
                passesLeft--;
            }
            if (pingPong)
            {
                forward = !forward;
            }
        }
        Set(forward ? passed / time : 1f - passed / time);
        return !alive;
    }

    private void Set(float ratio)
    {
        float eased = Ease(ratio);
        float reported = apply != null ? apply(eased) : eased;
        if (onUpdate != null)
        {
            onUpdate(reported);
        }
    }

    private float Ease(float t)
    {
        if (t <= 0f || t >= 1f)
        {
            return t <= 0f ? 0f : 1f;
        }
        switch (easeType)
        {
            case LeanTweenType.easeOutBack:
                const float s = 1.70158f;
                t -= 1f;
                return t * t * ((s + 1f) * t + s) + 1f;
            default:
                return t;
        }
    }
}
