// Stand-in for DOTween's ease functions (no DOTween here): maps a 0..1 time to an eased 0..1 value.
using System;
using UnityEngine;

namespace DG.Tweening
{
    internal static class EaseMath
    {
        const float HalfPi = (float)(Math.PI / 2);
        const float TwoPi = (float)(Math.PI * 2);

        public static float Evaluate(Ease ease, AnimationCurve curve, float t, float overshoot, float period)
        {
            if (curve != null) return EvaluateCurve(curve, t);
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * HalfPi);
                case Ease.OutSine: return (float)Math.Sin(t * HalfPi);
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return t * (2f - t);
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Ease.InCubic: return Pow(t, 3);
                case Ease.OutCubic: return 1f - Pow(1f - t, 3);
                case Ease.InOutCubic: return InOutPow(t, 3);
                case Ease.InQuart: return Pow(t, 4);
                case Ease.OutQuart: return 1f - Pow(1f - t, 4);
                case Ease.InOutQuart: return InOutPow(t, 4);
                case Ease.InQuint: return Pow(t, 5);
                case Ease.OutQuint: return 1f - Pow(1f - t, 5);
                case Ease.InOutQuint: return InOutPow(t, 5);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1f));
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1f - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
                case Ease.InOutCirc:
                    return t < 0.5f ? 0.5f * (1f - (float)Math.Sqrt(1f - 4f * t * t))
                                    : 0.5f * ((float)Math.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
                case Ease.InElastic: return 1f - OutElastic(1f - t, overshoot, period);
                case Ease.OutElastic: return OutElastic(t, overshoot, period);
                case Ease.InOutElastic:
                    return t < 0.5f ? 0.5f * (1f - OutElastic(1f - 2f * t, overshoot, period))
                                    : 0.5f + 0.5f * OutElastic(2f * t - 1f, overshoot, period);
                case Ease.InBack: return t * t * ((overshoot + 1f) * t - overshoot);
                case Ease.OutBack: { float u = t - 1f; return u * u * ((overshoot + 1f) * u + overshoot) + 1f; }
                case Ease.InOutBack:
                {
                    float s = overshoot * 1.525f;
                    float u = t * 2f;
                    if (u < 1f) return 0.5f * u * u * ((s + 1f) * u - s);
                    u -= 2f;
                    return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                }
                case Ease.InBounce: return 1f - OutBounce(1f - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? 0.5f * (1f - OutBounce(1f - 2f * t)) : 0.5f + 0.5f * OutBounce(2f * t - 1f);
                // The period argument is ignored by all four flash eases in this stub; in DOTween
                // it sets how strongly the flashes fade or grow.
                case Ease.Flash: return FlashWave(t, overshoot);
                case Ease.InFlash: return FlashWave(t * t, overshoot);
                case Ease.OutFlash: return FlashWave(1f - (1f - t) * (1f - t), overshoot);
                case Ease.InOutFlash: return FlashWave(InOutPow(t, 2), overshoot);
                default: return t * (2f - t);   // Unset: the default OutQuad
            }
        }

        static float Pow(float t, int n) { return (float)Math.Pow(t, n); }

        static float InOutPow(float t, int n)
        {
            return t < 0.5f ? 0.5f * Pow(2f * t, n) : 1f - 0.5f * Pow(2f - 2f * t, n);
        }

        // Decaying sine that settles on 1; amplitude below 1 counts as 1, period defaults to 0.3.
        static float OutElastic(float t, float amplitude, float period)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            float p = period > 0f ? period : 0.3f;
            float a = amplitude < 1f ? 1f : amplitude;
            float s = p / TwoPi * (float)Math.Asin(1f / a);
            return a * (float)Math.Pow(2, -10 * t) * (float)Math.Sin((t - s) * TwoPi / p) + 1f;
        }

        static float OutBounce(float t)
        {
            const float k = 7.5625f;
            if (t < 1f / 2.75f) return k * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return k * t * t + 0.984375f;
        }

        // Triangle wave: each of the (overshoot, at least 1) flashes runs between 0 and 1, alternately up and down.
        static float FlashWave(float t, float flashes)
        {
            int n = Math.Max(1, (int)Math.Round(flashes));
            float x = t * n;
            int i = Math.Min((int)Math.Floor(x), n - 1);
            float f = x - i;
            return i % 2 == 0 ? f : 1f - f;
        }

        static float EvaluateCurve(AnimationCurve curve, float t)
        {
            Keyframe[] keys = curve.keys;
            if (keys.Length == 0) return t;
            float start = keys[0].time, end = keys[keys.Length - 1].time;
            return curve.Evaluate(start + (end - start) * t);
        }
    }
}
