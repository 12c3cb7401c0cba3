// Stand-in for DOTween's value plugins (no DOTween here): how each tweened type is blended, added, masked by axis; plus path curves.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal abstract class ValueOps<T>
    {
        public abstract T Lerp(T a, T b, float t);    // unclamped
        public abstract T Add(T a, T b);
        public abstract T Sub(T a, T b);
        // cur with the constrained axes taken from val.
        public virtual T Mask(T cur, T val, AxisConstraint axis) { return val; }
        // cur with the constrained axes (all when None) set to f.
        public virtual T FromFloat(T cur, float f, AxisConstraint axis) { return cur; }
        public virtual T Snap(T v) { return v; }

        protected static bool Has(AxisConstraint axis, AxisConstraint a) { return axis == AxisConstraint.None || (axis & a) != 0; }
    }

    internal static class Ops
    {
        public static readonly FloatOps Float = new FloatOps();
        public static readonly IntOps Int = new IntOps();
        public static readonly Vector2Ops Vector2 = new Vector2Ops();
        public static readonly Vector3Ops Vector3 = new Vector3Ops();
        public static readonly ColorOps Color = new ColorOps();
        public static readonly QuaternionOps Quaternion = new QuaternionOps();
    }

    internal sealed class FloatOps : ValueOps<float>
    {
        public override float Lerp(float a, float b, float t) { return a + (b - a) * t; }
        public override float Add(float a, float b) { return a + b; }
        public override float Sub(float a, float b) { return a - b; }
        public override float FromFloat(float cur, float f, AxisConstraint axis) { return f; }
        public override float Snap(float v) { return (float)Math.Round(v); }
    }

    internal sealed class IntOps : ValueOps<int>
    {
        public override int Lerp(int a, int b, float t) { return (int)Math.Round(a + (b - a) * (double)t); }
        public override int Add(int a, int b) { return a + b; }
        public override int Sub(int a, int b) { return a - b; }
    }

    internal sealed class Vector2Ops : ValueOps<Vector2>
    {
        public override Vector2 Lerp(Vector2 a, Vector2 b, float t) { return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t); }
        public override Vector2 Add(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public override Vector2 Sub(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public override Vector2 Mask(Vector2 cur, Vector2 val, AxisConstraint axis)
        {
            return new Vector2(Has(axis, AxisConstraint.X) ? val.x : cur.x, Has(axis, AxisConstraint.Y) ? val.y : cur.y);
        }
        public override Vector2 FromFloat(Vector2 cur, float f, AxisConstraint axis) { return Mask(cur, new Vector2(f, f), axis); }
        public override Vector2 Snap(Vector2 v) { return new Vector2((float)Math.Round(v.x), (float)Math.Round(v.y)); }
    }

    internal sealed class Vector3Ops : ValueOps<Vector3>
    {
        public override Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public override Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override Vector3 Mask(Vector3 cur, Vector3 val, AxisConstraint axis)
        {
            return new Vector3(Has(axis, AxisConstraint.X) ? val.x : cur.x, Has(axis, AxisConstraint.Y) ? val.y : cur.y,
                Has(axis, AxisConstraint.Z) ? val.z : cur.z);
        }
        public override Vector3 FromFloat(Vector3 cur, float f, AxisConstraint axis) { return Mask(cur, new Vector3(f, f, f), axis); }
        public override Vector3 Snap(Vector3 v) { return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)); }
    }

    internal sealed class ColorOps : ValueOps<Color>
    {
        public override Color Lerp(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        public override Color Add(Color a, Color b) { return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a); }
        public override Color Sub(Color a, Color b) { return new Color(a.r - b.r, a.g - b.g, a.b - b.b, a.a - b.a); }
    }

    internal sealed class QuaternionOps : ValueOps<Quaternion>
    {
        public override Quaternion Lerp(Quaternion a, Quaternion b, float t) { return Quaternion.SlerpUnclamped(a, b, t); }
        public override Quaternion Add(Quaternion a, Quaternion b) { return b * a; }
        public override Quaternion Sub(Quaternion a, Quaternion b) { return a * Quaternion.Inverse(b); }
    }

    // A path through points, walked at constant speed: Linear joins them with straight lines, CatmullRom with a smooth curve.
    internal sealed class PathData
    {
        const int Samples = 10;
        readonly List<Vector3> samples = new List<Vector3>();
        readonly List<float> lengths = new List<float>();   // running length at each sample
        public readonly Vector3 first, last;

        public PathData(IList<Vector3> points, PathType type)
        {
            first = points[0];
            last = points[points.Count - 1];
            samples.Add(first);
            for (int i = 0; i + 1 < points.Count; i++)
            {
                if (type == PathType.Linear) { samples.Add(points[i + 1]); continue; }
                Vector3 p0 = points[Math.Max(i - 1, 0)], p1 = points[i], p2 = points[i + 1], p3 = points[Math.Min(i + 2, points.Count - 1)];
                for (int s = 1; s <= Samples; s++) samples.Add(CatmullRom(p0, p1, p2, p3, s / (float)Samples));
            }
            float total = 0f;
            lengths.Add(0f);
            for (int i = 1; i < samples.Count; i++)
            {
                total += Ops.Vector3.Sub(samples[i], samples[i - 1]).magnitude;
                lengths.Add(total);
            }
        }

        static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float t2 = t * t, t3 = t2 * t;
            return (p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
        }

        public Vector3 GetPoint(float perc)
        {
            float total = lengths[lengths.Count - 1];
            if (samples.Count == 1 || total <= 0f) return perc < 1f ? first : last;
            float d = Mathf.Clamp01(perc) * total;
            int i = 1;
            while (i < lengths.Count - 1 && lengths[i] < d) i++;
            float seg = lengths[i] - lengths[i - 1];
            float f = seg > 0f ? (d - lengths[i - 1]) / seg : 1f;
            return Ops.Vector3.Lerp(samples[i - 1], samples[i], f);
        }
    }
}
