// Stand-in for DOTween's DOTween, DOVirtual and its updater component (no DOTween here): makes tweens and steps them once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static bool defaultAutoKill = true;

        // Root tweens (not nested in a sequence) in creation order.
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        /// <summary>
        /// Takes no settings and returns nothing in this stub, while DOTween.Init accepts
        /// recycling, safe-mode and log options and returns an object for setting capacities.
        /// </summary>
        public static void Init() { Runner(); }

        public static TweenerCore<float> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Register(new TweenerCore<float>(getter, setter, endValue, duration, Ops.Float), null);
        }

        public static TweenerCore<int> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Register(new TweenerCore<int>(getter, setter, endValue, duration, Ops.Int), null);
        }

        public static TweenerCore<Vector2> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Register(new TweenerCore<Vector2>(getter, setter, endValue, duration, Ops.Vector2), null);
        }

        public static TweenerCore<Vector3> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Register(new TweenerCore<Vector3>(getter, setter, endValue, duration, Ops.Vector3), null);
        }

        public static TweenerCore<Color> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Register(new TweenerCore<Color>(getter, setter, endValue, duration, Ops.Color), null);
        }

        public static Sequence Sequence()
        {
            return Register(new Sequence(), null);
        }

        public static int Kill(object targetOrId, bool complete = false) { return Each(targetOrId, true, true, t => t.KillFromOutside(complete)); }

        public static int Complete(object targetOrId, bool withCallbacks = false) { return Each(targetOrId, true, true, t => t.Complete(withCallbacks)); }

        internal static T Register<T>(T t, object target) where T : Tween
        {
            Runner();
            t.target = target;
            t.creationFrame = Time.frameCount;
            tweens.Add(t);
            return t;
        }

        // The updater object, made on first use and again after it was destroyed (then the old tweens go with it).
        internal static DOTweenComponent Runner()
        {
            if (runner == null)
            {
                if (!ReferenceEquals(runner, null))
                {
                    foreach (Tween t in tweens) t.active = false;
                    tweens.Clear();
                }
                var go = new GameObject("[DOTween]");
                runner = go.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            return runner;
        }

        // Applies action to the root tweens whose target or id (as asked) equals key; all of them when key is not asked.
        internal static int Each(object key, bool byTarget, bool byId, Action<Tween> action)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.sequenceParent != null) continue;
                if ((byTarget || byId) && !(byTarget && Equals(t.target, key) || byId && t.id != null && Equals(t.id, key))) continue;
                action(t);
                n++;
            }
            return n;
        }

        // One frame: every root tween made before this frame moves on by its own clock.
        internal static void Step()
        {
            int frame = Time.frameCount;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.sequenceParent != null || t.creationFrame == frame) continue;
                if (t.hasLink && t.link == null || t.target is UnityEngine.Object o && o == null)
                {
                    t.Kill();
                    continue;
                }
                t.Advance(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static IEnumerator WaitWhile(Func<bool> condition)
        {
            while (condition()) yield return null;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence();
            s.AddInterval(delay);
            s.onStepComplete = callback;
            s.isIndependentUpdate = ignoreTimeScale;
            return s;
        }

        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            float value = from;
            return DOTween.To(() => value, v => { value = v; onVirtualUpdate(v); }, to, duration);
        }
    }
}

namespace DG.Tweening.Core
{
    // The hidden object whose Update steps every tween once a frame.
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Step();
        }
    }
}
