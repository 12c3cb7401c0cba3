// Stand-in for DOTween's shortcut extensions (no DOTween here): the DO* tweens the game starts on transforms, UI parts and sprites.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static TweenerCore<T> Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            ValueOps<T> ops, AxisConstraint axis = AxisConstraint.None, bool snapping = false)
        {
            var t = new TweenerCore<T>(getter, setter, endValue, duration, ops);
            t.plugOptions.axisConstraint = axis;
            t.plugOptions.snapping = snapping;
            return DOTween.Register(t, target);
        }

        // Kills (or completes) the tweens whose target is this component.
        public static int DOKill(this Component target, bool complete = false)
        {
            // Only the target is matched in this stub; DOTween's DOKill on a component goes
            // through DOTween.Kill, which also takes tweens whose id equals the component.
            return DOTween.Each(target, true, false, t => t.KillFromOutside(complete));
        }

        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            // Also matches by target only here, unlike DOTween, where the id counts too.
            return DOTween.Each(target, true, false, t => t.Complete(withCallbacks));
        }

        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.position, v => target.position = v, endValue, duration, Ops.Vector3, AxisConstraint.None, snapping);
        }

        public static TweenerCore<Vector3> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.position, v => target.position = v, new Vector3(endValue, 0f, 0f), duration, Ops.Vector3, AxisConstraint.X, snapping);
        }

        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Ops.Vector3, AxisConstraint.None, snapping);
        }

        public static TweenerCore<Vector3> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0f, 0f), duration, Ops.Vector3, AxisConstraint.X, snapping);
        }

        public static TweenerCore<Vector3> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), duration, Ops.Vector3, AxisConstraint.Y, snapping);
        }

        // Moves by byValue through position changes only, so several of these (and direct moves) add up.
        public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
        {
            Vector3 applied = Vector3.zero;
            return Make(target, () => applied, v =>
            {
                Vector3 step = v - applied;
                if (snapping) step = Ops.Vector3.Snap(step);
                target.localPosition = target.localPosition + step;
                applied = applied + step;
            }, byValue, duration, Ops.Vector3);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration, Ops.Vector3);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Vector3> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, 0f, 0f), duration, Ops.Vector3, AxisConstraint.X);
        }

        public static TweenerCore<Vector3> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, new Vector3(0f, endValue, 0f), duration, Ops.Vector3, AxisConstraint.Y);
        }

        // Rotations tween Euler angles; Fast takes the short way on each axis, FastBeyond360 goes the whole given way.
        public static TweenerCore<Vector3> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Euler(Make(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, Ops.Vector3), mode);
        }

        public static TweenerCore<Vector3> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Euler(Make(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue, duration, Ops.Vector3), mode);
        }

        static TweenerCore<Vector3> Euler(TweenerCore<Vector3> t, RotateMode mode)
        {
            // Every mode but FastBeyond360 takes the short way in this stub, so the axis-add modes
            // act like Fast, unlike DOTween, where they add the given angles to the current
            // rotation.
            if (mode == RotateMode.FastBeyond360) return t;
            t.onStartup = tw =>
            {
                Vector3 d = tw.endValue - tw.startValue;
                tw.changeValue = new Vector3(ShortAngle(d.x), ShortAngle(d.y), ShortAngle(d.z));
                tw.endValue = tw.startValue + tw.changeValue;
            };
            return t;
        }

        static float ShortAngle(float a)
        {
            a %= 360f;
            if (a > 180f) a -= 360f;
            else if (a < -180f) a += 360f;
            return a;
        }

        public static TweenerCore<Quaternion> DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Make(target, () => target.rotation, v => target.rotation = v, endValue, duration, Ops.Quaternion);
        }

        // The path runs from the current local position through the given points.
        public static TweenerCore<Vector3> DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear)
        {
            var points = new List<Vector3>(path);
            return PathTween(target, () => target.localPosition, v => target.localPosition = v, duration,
                start => { points.Insert(0, start); return new PathData(points, pathType); });
        }

        internal static TweenerCore<Vector3> PathTween(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, float duration,
            Func<Vector3, PathData> build)
        {
            PathData data = null;
            var t = Make(target, getter, setter, Vector3.zero, duration, Ops.Vector3);
            t.onStartup = tw =>
            {
                data = build(tw.startValue);
                tw.endValue = data.last;
                tw.changeValue = data.last - data.first;
            };
            t.evaluate = e => data.GetPoint(e);
            return t;
        }

        // Punches swing around the start value and settle back on it; vibrato is the number of swings,
        // elasticity how far they go past the start (0..1).
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return Oscillate(Make(target, () => target.localScale, v => target.localScale = v, Vector3.zero, duration, Ops.Vector3),
                e => punch * PunchWave(e, vibrato, elasticity));
        }

        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            return Oscillate(Make(target, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), Vector3.zero, duration, Ops.Vector3),
                e => punch * PunchWave(e, vibrato, elasticity));
        }

        // Shakes jump between random points (about vibrato a second, turned by up to randomness degrees from straight back)
        // within strength, shrinking to nothing when fadeOut, and end on the start value.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f,
            bool snapping = false, bool fadeOut = true)
        {
            return target.DOShakePosition(duration, new Vector3(strength, strength, strength), vibrato, randomness, snapping, fadeOut);
        }

        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f,
            bool snapping = false, bool fadeOut = true)
        {
            Vector3[] points = ShakePoints(duration, strength, vibrato, randomness, fadeOut);
            var t = Make(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration, Ops.Vector3, AxisConstraint.None, snapping);
            return Oscillate(t, e => PointAt(points, e));
        }

        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f,
            bool fadeOut = true)
        {
            return target.DOShakeScale(duration, new Vector3(strength, strength, strength), vibrato, randomness, fadeOut);
        }

        public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f,
            bool fadeOut = true)
        {
            Vector3[] points = ShakePoints(duration, strength, vibrato, randomness, fadeOut);
            return Oscillate(Make(target, () => target.localScale, v => target.localScale = v, Vector3.zero, duration, Ops.Vector3),
                e => PointAt(points, e));
        }

        // value = start + offset(time); offsets are laid out in time, so the default ease is Linear.
        internal static TweenerCore<T> Oscillate<T>(TweenerCore<T> t, Func<float, T> offset)
        {
            t.easeType = Ease.Linear;
            t.evaluate = e => t.ops.Add(t.startValue, offset(e));
            return t;
        }

        static float PunchWave(float e, int vibrato, float elasticity)
        {
            float s = (float)Math.Sin(Math.PI * Math.Max(1, vibrato) * e);
            if (s < 0f) s *= elasticity;
            return s * (1f - e);
        }

        internal static Vector3[] ShakePoints(float duration, Vector3 strength, int vibrato, float randomness, bool fadeOut)
        {
            int n = Math.Max(2, (int)Math.Round(vibrato * duration));
            var points = new Vector3[n + 1];   // points[0] and points[n] stay zero: rest at both ends
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 1; i < n; i++)
            {
                angle += 180f + UnityEngine.Random.Range(-randomness, randomness);
                float m = fadeOut ? (n - i) / (float)(n - 1) : 1f;
                double rad = angle * Math.PI / 180.0;
                points[i] = new Vector3((float)Math.Cos(rad) * strength.x * m, (float)Math.Sin(rad) * strength.y * m, 0f);
            }
            return points;
        }

        static Vector3 PointAt(Vector3[] points, float e)
        {
            int n = points.Length - 1;
            float x = Mathf.Clamp01(e) * n;
            int i = Math.Min((int)x, n - 1);
            return Ops.Vector3.Lerp(points[i], points[i + 1], x - i);
        }

        public static TweenerCore<Vector2> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Ops.Vector2, AxisConstraint.None, snapping);
        }

        public static TweenerCore<Vector2> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, new Vector2(endValue, 0f), duration, Ops.Vector2, AxisConstraint.X, snapping);
        }

        public static TweenerCore<Vector2> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, new Vector2(0f, endValue), duration, Ops.Vector2, AxisConstraint.Y, snapping);
        }

        public static TweenerCore<Vector2> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Ops.Vector2, AxisConstraint.None, snapping);
        }

        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100f, int vibrato = 10, float randomness = 90f,
            bool snapping = false, bool fadeOut = true)
        {
            Vector3[] points = ShakePoints(duration, new Vector3(strength, strength, 0f), vibrato, randomness, fadeOut);
            var t = Make(target, () => target.anchoredPosition, v => target.anchoredPosition = v, Vector2.zero, duration, Ops.Vector2, AxisConstraint.None, snapping);
            return Oscillate(t, e => (Vector2)PointAt(points, e));
        }
    }

    // uGUI shortcuts (DOTween keeps these in its UI module).
    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color> DOColor(this Graphic target, Color endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.color, v => target.color = v, endValue, duration, Ops.Color);
        }

        public static TweenerCore<float> DOFade(this Graphic target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration, Ops.Float);
        }

        public static TweenerCore<float> DOFillAmount(this Image target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.fillAmount, v => target.fillAmount = v, Mathf.Clamp01(endValue), duration, Ops.Float);
        }

        public static TweenerCore<float> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.alpha, v => target.alpha = v, endValue, duration, Ops.Float);
        }
    }

    // SpriteRenderer shortcuts (DOTween keeps these in its sprite module).
    public static class DOTweenModuleSprite
    {
        public static TweenerCore<Color> DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.color, v => target.color = v, endValue, duration, Ops.Color);
        }

        public static TweenerCore<float> DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return ShortcutExtensions.Make(target, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration, Ops.Float);
        }
    }
}
