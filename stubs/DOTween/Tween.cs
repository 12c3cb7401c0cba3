// Stand-in for DOTween's Tween and Tweener (no DOTween here): the timeline of one tween (delay, loops, ease, callbacks) stepped over frame time.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object id;
        public object target;
        public bool isBackwards;
        public bool isIndependentUpdate;
        public TweenCallback onStart, onPlay, onPause, onRewind, onUpdate, onStepComplete, onComplete, onKill;

        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = DOTween.defaultLoopType;
        internal Ease easeType = DOTween.defaultEaseType;
        internal AnimationCurve easeCurve;
        internal float easeOvershoot = 1.70158f;
        internal float easePeriod;
        internal bool isRelative;
        internal bool autoKill = DOTween.defaultAutoKill;
        internal GameObject link;
        internal bool hasLink;
        internal Sequence sequenceParent;
        internal int creationFrame;

        internal bool active = true;
        internal bool playing = true;
        internal bool pendingPlay = true;   // onPlay still to fire at the next step
        internal bool startupDone;
        internal bool started;              // onStart fired
        internal bool isComplete;
        internal float elapsedDelay;
        internal int completedLoops;
        internal float position;            // time inside the current loop

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }
        internal float FullPosition { get { return Math.Min(completedLoops * duration + position, FullDuration); } }

        // Captures the start values, on the first step.
        internal abstract void Startup();
        // Shows the tween at loop index loopIdx and loop fraction p (0..1, before easing).
        internal abstract void Apply(int loopIdx, float p, bool nestedCallbacks);
        // Called when a Restart/Incremental loop begins again (sequences rewind their children).
        internal virtual void OnLoopStart() { }

        internal float Eased(float p)
        {
            return EaseMath.Evaluate(easeType, easeCurve, p, easeOvershoot, easePeriod);
        }

        internal bool IsYoyoBack(int loopIdx) { return loopType == LoopType.Yoyo && loopIdx % 2 == 1; }

        // One frame of a root tween: delay first, then time moves on.
        internal void Advance(float dt)
        {
            if (!active || !playing) return;
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            float to = FullPosition + (isBackwards ? -dt : dt);
            Goto(to, true, true);
            if (active && isBackwards && to <= 0f)
            {
                playing = false;
                DOTween.Fire(onRewind);
            }
        }

        // Moves the tween to a time on its whole timeline, firing its callbacks on the way.
        internal void Goto(float to, bool callbacks, bool nestedCallbacks)
        {
            if (!active) return;
            int steps = 0;
            bool done;
            try
            {
                if (!startupDone)
                {
                    startupDone = true;
                    Startup();
                }
                if (!started)
                {
                    started = true;
                    if (callbacks) DOTween.Fire(onStart);
                    if (!active) return;
                }
                if (pendingPlay)
                {
                    pendingPlay = false;
                    if (callbacks) DOTween.Fire(onPlay);
                    if (!active) return;
                }
                if (to < 0f) to = 0f;
                if (to > FullDuration) to = FullDuration;
                int prev = completedLoops;
                int now;
                float pos;
                if (duration <= 0f)
                {
                    now = loops < 0 ? prev + 1 : loops;
                    pos = 0f;
                }
                else
                {
                    now = (int)Math.Floor(to / duration);
                    pos = to - now * duration;
                }
                done = loops >= 0 && now >= loops;
                if (done)
                {
                    now = loops;
                    pos = duration;
                }
                for (int k = prev; k < now && active; k++)
                {
                    Apply(k, 1f, nestedCallbacks);
                    steps++;
                    if (k + 1 < loops || loops < 0)
                    {
                        if (loopType != LoopType.Yoyo) OnLoopStart();
                    }
                }
                if (!active) return;
                completedLoops = now;
                position = pos;
                if (!done) Apply(now, duration > 0f ? pos / duration : 1f, nestedCallbacks);
                if (!done) isComplete = false;
            }
            catch (Exception e)
            {
                // A target that throws when read or written (e.g. destroyed) ends the tween, as DOTween's safe mode does.
                Debug.LogException(e);
                Kill();
                return;
            }
            if (callbacks) DOTween.Fire(onUpdate);
            for (int i = 0; i < steps && active && callbacks; i++) DOTween.Fire(onStepComplete);
            if (done && !isComplete && active)
            {
                isComplete = true;
                if (sequenceParent == null) playing = false;
                if (callbacks) DOTween.Fire(onComplete);
                if (autoKill && sequenceParent == null && isComplete) Kill();
            }
        }

        // Back to the start values, without callbacks.
        internal virtual void ResetToStart()
        {
            completedLoops = 0;
            position = 0f;
            isComplete = false;
            if (startupDone) Apply(0, 0f, false);
        }

        internal void Complete(bool withCallbacks)
        {
            if (!active || loops < 0 || sequenceParent != null) return;
            Goto(FullDuration, true, withCallbacks);
        }

        // Kill as asked by the game: nested tweens belong to their sequence and are left alone.
        internal void KillFromOutside(bool complete)
        {
            if (!active || sequenceParent != null) return;
            if (complete) Complete(true);
            Kill();
        }

        internal virtual void Kill()
        {
            if (!active) return;
            active = false;
            playing = false;
            DOTween.Fire(onKill);
        }
    }

    public abstract class Tweener : Tween
    {
        // Turns the tween into a FROM tween: it starts at its end value and goes to the target's current value.
        internal abstract void SetFrom(bool relative);

        public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1f);
    }
}

namespace DG.Tweening.Core
{
    using DG.Tweening.Plugins.Options;

    // A tween of one value of type T read and written through a getter and setter.
    public class TweenerCore<T> : Tweener
    {
        public DOGetter<T> getter;
        public DOSetter<T> setter;
        public T startValue, endValue, changeValue;
        public VectorOptions plugOptions;
        internal ValueOps<T> ops;
        internal bool valuesSet;      // start/end fixed early by From or ChangeStartValue
        internal bool reversed;       // From() on a punch/shake/path: its curve plays backwards
        internal Func<float, T> evaluate;       // custom curve (punch, shake, path) instead of start→end
        internal Action<TweenerCore<T>> onStartup;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, ValueOps<T> ops)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration < 0f ? 0f : duration;
            this.ops = ops;
        }

        void FixValues(T start)
        {
            startValue = start;
            if (isRelative) endValue = ops.Add(start, endValue);
            if (plugOptions.axisConstraint != AxisConstraint.None) endValue = ops.Mask(start, endValue, plugOptions.axisConstraint);
            changeValue = ops.Sub(endValue, startValue);
            valuesSet = true;
        }

        internal override void Startup()
        {
            if (!valuesSet) FixValues(getter());
            if (onStartup != null) onStartup(this);
        }

        internal override void Apply(int loopIdx, float p, bool nestedCallbacks)
        {
            float e = Eased(IsYoyoBack(loopIdx) ? 1f - p : p);
            T v;
            if (evaluate != null) v = evaluate(reversed ? 1f - e : e);
            else v = ops.Lerp(startValue, endValue, e);
            if (loopType == LoopType.Incremental && loopIdx > 0) v = ops.Add(v, ops.Lerp(default(T), changeValue, loopIdx));
            if (plugOptions.axisConstraint != AxisConstraint.None) v = ops.Mask(getter(), v, plugOptions.axisConstraint);
            if (plugOptions.snapping) v = ops.Snap(v);
            setter(v);
        }

        internal override void SetFrom(bool relative)
        {
            if (startupDone || valuesSet) return;
            if (evaluate != null)
            {
                reversed = true;
                return;
            }
            T current = getter();
            T from = relative ? ops.Add(current, endValue) : endValue;
            if (plugOptions.axisConstraint != AxisConstraint.None) from = ops.Mask(current, from, plugOptions.axisConstraint);
            isRelative = false;
            endValue = current;
            FixValues(from);
            Apply(0, 0f, false);
        }

        // From(value): starts at the given value and still ends at the tween's end value.
        internal void SetFrom(T fromValue, bool setImmediately, bool relative)
        {
            if (startupDone || valuesSet) return;
            T current = getter();
            if (isRelative) endValue = ops.Add(current, endValue);
            isRelative = false;
            T from = relative ? ops.Add(current, fromValue) : fromValue;
            if (plugOptions.axisConstraint != AxisConstraint.None) from = ops.Mask(current, from, plugOptions.axisConstraint);
            FixValues(from);
            if (setImmediately) Apply(0, 0f, false);
        }

        public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1f)
        {
            if (!active || sequenceParent != null) return this;
            if (newDuration > 0f) duration = newDuration;
            if (valuesSet)
            {
                startValue = (T)newStartValue;
                changeValue = ops.Sub(endValue, startValue);
            }
            else FixValues((T)newStartValue);
            if (startupDone) ResetToStart();
            return this;
        }
    }
}
