using UnityEngine;

/// <summary>
/// Service locator of the dive: its camera view, the mission manager and the object pool.
/// </summary>
public class R
{
    public static R S { get; } = new R();

    public ViewCamera Camera { get; } = new ViewCamera();
    public MissionManager MissionManager => MissionManager.instance;
    public ResourceManager Pool => ResourceManager.instance;

    /// <summary>
    /// The main camera's view in world units: the whole screen, and the part of it the diver moves in.
    /// </summary>
    public class ViewCamera
    {
        UnityEngine.Camera Main => UnityEngine.Camera.main;

        public Transform transform => Main.transform;
        public float aspectRatio => Main.aspect;

        public Range2 ScreenRange()
        {
            Vector3 center = Main.transform.position;
            float halfHeight = Main.orthographicSize;
            float halfWidth = halfHeight * Main.aspect;
            return new Range2(new FloatRange(center.x - halfWidth, center.x + halfWidth), new FloatRange(center.y - halfHeight, center.y + halfHeight));
        }

        /// <summary>
        /// The diver stays in the upper half of the screen.
        /// </summary>
        public Range2 PlayerRange()
        {
            Range2 screen = ScreenRange();
            return new Range2(screen.X, new FloatRange(screen.Y.GetPercentage(0.5f), screen.Y.Max));
        }
    }

    public struct Range2
    {
        public FloatRange X;
        public FloatRange Y;
        public Range2(FloatRange x, FloatRange y) { X = x; Y = y; }
        public Vector2 Center => new Vector2(X.GetPercentage(0.5f), Y.GetPercentage(0.5f));
    }
}
