// Stand-in for DOTween's TweenSettingsExtensions (no DOTween here): the chained setters, callbacks, From and Sequence building.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null && t.active) t.autoKill = autoKillOnCompletion;
            return t;
        }

        public static T SetId<T>(this T t, object objectId) where T : Tween
        {
            if (t != null && t.active) t.id = objectId;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null && t.active) t.target = target;
            return t;
        }

        // The tween is killed once the GameObject is destroyed.
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween
        {
            if (t != null && t.active && gameObject != null)
            {
                t.link = gameObject;
                t.hasLink = true;
            }
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            // Counts below -1 are kept as given here (also in the overload below); DOTween turns
            // them into -1, meaning infinite loops.
            if (t != null && t.active && !t.startupDone) t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && t.active && !t.startupDone)
            {
                t.loops = loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active)
            {
                t.easeType = ease;
                t.easeCurve = null;
            }
            return t;
        }

        // overshoot is the Back overshoot, the Elastic amplitude or the Flash count.
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            // The Flash count is stored as given; DOTween truncates it to a whole number for Flash
            // eases.
            if (t != null && t.active) t.easeOvershoot = overshoot;
            return t.SetEase(ease);
        }

        public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween
        {
            if (t != null && t.active)
            {
                t.easeOvershoot = amplitude;
                t.easePeriod = period;
            }
            return t.SetEase(ease);
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            if (t != null && t.active) t.easeCurve = animCurve;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && t.active && !t.startupDone && t.sequenceParent == null) t.delay = delay;
            return t;
        }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            if (t != null && t.active && !t.startupDone) t.isRelative = isRelative;
            return t;
        }

        // isIndependentUpdate: the tween runs on unscaled time, so it plays while Time.timeScale is 0.
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null && t.active) t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        /// <summary>
        /// These set the callback even on a killed or inactive tween, where DOTween leaves it
        /// unset.
        /// </summary>
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPlay = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPause = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onRewind = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

        // From(): the tween starts at its end value and goes to the target's current value.
        public static T From<T>(this T t, bool isRelative = false) where T : Tweener
        {
            if (t != null && t.active) t.SetFrom(isRelative);
            return t;
        }

        // From(value): the tween starts at fromValue (set at once unless setImmediately is false) and goes to its end value.
        public static TweenerCore<T> From<T>(this TweenerCore<T> t, T fromValue, bool setImmediately = true, bool isRelative = false)
        {
            if (t != null && t.active) t.SetFrom(fromValue, setImmediately, isRelative);
            return t;
        }

        // The float forms set only the axes the tween moves (all of them for a plain vector tween).
        public static TweenerCore<Vector2> From(this TweenerCore<Vector2> t, float fromValue, bool setImmediately = true, bool isRelative = false)
        {
            if (t != null && t.active) t.SetFrom(t.ops.FromFloat(t.getter(), fromValue, t.plugOptions.axisConstraint), setImmediately, isRelative);
            return t;
        }

        public static TweenerCore<Vector3> From(this TweenerCore<Vector3> t, float fromValue, bool setImmediately = true, bool isRelative = false)
        {
            if (t != null && t.active) t.SetFrom(t.ops.FromFloat(t.getter(), fromValue, t.plugOptions.axisConstraint), setImmediately, isRelative);
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null) s.InsertTween(s.duration, t, false);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null) s.InsertTween(s.lastInsertTime, t, true);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s != null) s.InsertTween(atPosition, t, false);
            return s;
        }

        public static Sequence Prepend(this Sequence s, Tween t)
        {
            if (s != null && t != null) s.Prepend(0f, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null) s.AddInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null) s.InsertCallback(s.duration, callback, true);
            return s;
        }

        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback)
        {
            if (s != null) s.InsertCallback(atPosition, callback, false);
            return s;
        }
    }
}
