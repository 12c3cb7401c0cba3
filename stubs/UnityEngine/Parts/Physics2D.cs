// Stand-in for UnityEngine's 2D physics (no Unity here): bodies move by velocity and gravity each fixed step; circle and box shapes (axis-aligned) are tested for overlap and rays; overlaps send the trigger/collision messages. No collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4,
        FreezePosition = 3,
        FreezeAll = 7
    }

    public class Rigidbody2D : Component
    {
        Vector2 m_Velocity;
        float m_AngularVelocity;
        bool m_Sleeping;
        internal bool m_HasMove;
        internal Vector2 m_MovePosition;
        internal bool m_HasTurn;
        internal float m_MoveRotation;

        public RigidbodyType2D bodyType { get; set; } = RigidbodyType2D.Dynamic;
        public bool simulated { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public RigidbodyConstraints2D constraints { get; set; }

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; if (value != Vector2.zero) m_Sleeping = false; }
        }

        public float angularVelocity
        {
            get { return m_AngularVelocity; }
            set { m_AngularVelocity = value; if (value != 0f) m_Sleeping = false; }
        }

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public float rotation
        {
            get { return transform.eulerAngles.z; }
            set { Vector3 e = transform.eulerAngles; transform.eulerAngles = new Vector3(e.x, e.y, value); }
        }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic || mass <= 0f) return;
            velocity += force / mass * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
        }

        public void AddTorque(float torque) { AddTorque(torque, ForceMode2D.Force); }

        // no shape inertia here: the mass stands for it
        public void AddTorque(float torque, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic || mass <= 0f) return;
            angularVelocity += torque / mass * Mathf.Rad2Deg * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1f);
        }

        public void Sleep() { m_Sleeping = true; }
        public void WakeUp() { m_Sleeping = false; }
        public bool IsSleeping() => m_Sleeping;

        internal void Step(float dt)
        {
            if (m_HasMove) { position = m_MovePosition; m_HasMove = false; }
            if (m_HasTurn) { rotation = m_MoveRotation; m_HasTurn = false; }
            if (bodyType == RigidbodyType2D.Static || m_Sleeping) return;
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                m_Velocity += Physics2D.gravity * gravityScale * dt;
                m_Velocity *= 1f / (1f + drag * dt);
                m_AngularVelocity *= 1f / (1f + angularDrag * dt);
            }
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) m_Velocity.x = 0f;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) m_Velocity.y = 0f;
            if ((constraints & RigidbodyConstraints2D.FreezeRotation) != 0) m_AngularVelocity = 0f;
            if (m_Velocity != Vector2.zero) position += m_Velocity * dt;
            if (m_AngularVelocity != 0f) rotation += m_AngularVelocity * dt;
        }
    }

    // A collider's world shape: a circle or an axis-aligned box.
    internal struct Shape2D
    {
        public bool circle;
        public Vector2 center;
        public float radius;
        public Vector2 half;

        public Vector2 min => circle ? center - new Vector2(radius, radius) : center - half;
        public Vector2 max => circle ? center + new Vector2(radius, radius) : center + half;

        public Vector2 Closest(Vector2 p)
        {
            if (circle)
            {
                Vector2 d = p - center;
                float m = d.magnitude;
                return m <= radius ? p : center + d / m * radius;
            }
            return new Vector2(Mathf.Clamp(p.x, center.x - half.x, center.x + half.x), Mathf.Clamp(p.y, center.y - half.y, center.y + half.y));
        }

        public bool Contains(Vector2 p) => (Closest(p) - p).sqrMagnitude <= 1e-10f;

        public static bool Overlap(Shape2D a, Shape2D b)
        {
            if (a.circle && b.circle) return (a.center - b.center).sqrMagnitude <= (a.radius + b.radius) * (a.radius + b.radius);
            if (a.circle) return (b.Closest(a.center) - a.center).sqrMagnitude <= a.radius * a.radius;
            if (b.circle) return (a.Closest(b.center) - b.center).sqrMagnitude <= b.radius * b.radius;
            return Math.Abs(a.center.x - b.center.x) <= a.half.x + b.half.x && Math.Abs(a.center.y - b.center.y) <= a.half.y + b.half.y;
        }

        // distance along a unit direction to the first point of the shape; normal at that point
        public bool Ray(Vector2 o, Vector2 dir, out float dist, out Vector2 normal)
        {
            dist = 0f;
            normal = -dir;
            if (circle)
            {
                Vector2 oc = o - center;
                float b = Vector2.Dot(oc, dir), c = oc.sqrMagnitude - radius * radius;
                float disc = b * b - c;
                if (disc < 0f) return false;
                float t = -b - Mathf.Sqrt(disc);
                if (t < 0f) return false;
                dist = t;
                normal = (o + dir * t - center).normalized;
                return true;
            }
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            Vector2 n = Vector2.zero;
            for (int axis = 0; axis < 2; axis++)
            {
                float lo = center[axis] - half[axis], hi = center[axis] + half[axis];
                if (Math.Abs(dir[axis]) < 1e-9f)
                {
                    if (o[axis] < lo || o[axis] > hi) return false;
                    continue;
                }
                float t1 = (lo - o[axis]) / dir[axis], t2 = (hi - o[axis]) / dir[axis];
                float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
                if (near > tMin)
                {
                    tMin = near;
                    n = Vector2.zero;
                    n[axis] = dir[axis] > 0f ? -1f : 1f;
                }
                tMax = Math.Min(tMax, far);
            }
            if (tMin > tMax || tMin < 0f) return false;
            dist = tMin;
            normal = n;
            return true;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();

        internal bool Live => this != null && enabled && gameObject.activeInHierarchy;

        internal Vector2 WorldCenter(out Vector2 scale)
        {
            Vector3 s = transform.lossyScale;
            scale = new Vector2(Math.Abs(s.x), Math.Abs(s.y));
            Vector3 p = transform.position;
            return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
        }

        internal virtual Shape2D Shape()
        {
            Vector2 c = WorldCenter(out Vector2 s);
            return new Shape2D { center = c, half = Vector2.zero };
        }

        public Bounds bounds
        {
            get
            {
                Shape2D sh = Shape();
                Vector2 lo = sh.min, hi = sh.max;
                return new Bounds(new Vector3((lo.x + hi.x) / 2f, (lo.y + hi.y) / 2f, transform.position.z), new Vector3(hi.x - lo.x, hi.y - lo.y, 0f));
            }
        }

        public bool OverlapPoint(Vector2 point) => Shape().Contains(point);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Shape2D Shape()
        {
            Vector2 c = WorldCenter(out Vector2 s);
            return new Shape2D { circle = true, center = c, radius = radius * Math.Max(s.x, s.y) };
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        internal override Shape2D Shape()
        {
            Vector2 c = WorldCenter(out Vector2 s);
            return new Shape2D { center = c, half = Vector2.Scale(size, s) * 0.5f };
        }
    }

    // tested as its bounding box
    public class CapsuleCollider2D : BoxCollider2D { }

    // tested as the bounding box of its points
    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

        internal override Shape2D Shape() => PointsBox(this, points);

        internal static Shape2D PointsBox(Collider2D c, Vector2[] pts)
        {
            Vector2 center = c.WorldCenter(out Vector2 s);
            if (pts == null || pts.Length == 0) return new Shape2D { center = center };
            Vector2 lo = pts[0], hi = pts[0];
            foreach (Vector2 p in pts) { lo = Vector2.Min(lo, p); hi = Vector2.Max(hi, p); }
            Vector3 ls = c.transform.lossyScale;
            Vector2 mid = (lo + hi) * 0.5f;
            return new Shape2D { center = center + new Vector2(mid.x * ls.x, mid.y * ls.y), half = Vector2.Scale(hi - lo, s) * 0.5f };
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };
        internal override Shape2D Shape() => PolygonCollider2D.PointsBox(this, points);
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;
        public GameObject gameObject => collider != null ? collider.gameObject : null;
        public Transform transform => collider != null ? collider.transform : null;
        public Vector2 relativeVelocity { get; internal set; }
        public ContactPoint2D[] contacts { get; internal set; } = new ContactPoint2D[0];
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Vector2 normal { get; internal set; }
        public float distance { get; internal set; }
        public float fraction { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public Rigidbody2D rigidbody => collider != null ? collider.attachedRigidbody : null;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const int IgnoreRaycastLayer = 4;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static Vector2 gravity { get; set; }
        public static bool autoSimulation { get; set; }
        public static bool queriesStartInColliders { get; set; }
        public static bool queriesHitTriggers { get; set; }
        public static bool reuseCollisionCallbacks { get; set; }

        static readonly HashSet<long> ignoredPairs = new HashSet<long>();
        static readonly int[] ignoredLayers = new int[32];
        static readonly Dictionary<long, Contact> contacts = new Dictionary<long, Contact>();

        static Physics2D()
        {
            Defaults();
            StandIn.Engine.OnReset += Defaults;
        }

        // Unity's project defaults; Engine.Reset restores them.
        static void Defaults()
        {
            gravity = new Vector2(0f, -9.81f);
            autoSimulation = true;
            queriesStartInColliders = true;
            queriesHitTriggers = true;
            reuseCollisionCallbacks = true;
            ignoredPairs.Clear();
            Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
            contacts.Clear();
        }

        class Contact
        {
            public Collider2D a, b;
            public bool trigger;
        }

        static long Key(Collider2D a, Collider2D b)
        {
            int x = a.GetInstanceID(), y = b.GetInstanceID();
            if (x > y) { int t = x; x = y; y = t; }
            return ((long)x << 32) ^ (uint)y;
        }

        public static void IgnoreCollision(Collider2D a, Collider2D b) { IgnoreCollision(a, b, true); }

        public static void IgnoreCollision(Collider2D a, Collider2D b, bool ignore)
        {
            if (ignore) ignoredPairs.Add(Key(a, b)); else ignoredPairs.Remove(Key(a, b));
        }

        public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore) { ignoredLayers[layer1] |= 1 << layer2; ignoredLayers[layer2] |= 1 << layer1; }
            else { ignoredLayers[layer1] &= ~(1 << layer2); ignoredLayers[layer2] &= ~(1 << layer1); }
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => (ignoredLayers[layer1] & (1 << layer2)) != 0;

        static List<Collider2D> LiveColliders()
        {
            var list = new List<Collider2D>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
                if (c.Live) list.Add(c);
            return list;
        }

        // Called by the engine loop after FixedUpdate.
        internal static void Step(float dt)
        {
            if (!autoSimulation) return;
            Simulate(dt);
        }

        public static bool Simulate(float step)
        {
            foreach (Rigidbody2D rb in Object.FindObjectsOfType<Rigidbody2D>())
                if (rb != null && rb.simulated && rb.gameObject.activeInHierarchy) rb.Step(step);
            foreach (DistanceJoint2D joint in Object.FindObjectsOfType<DistanceJoint2D>())
                if (joint.isActiveAndEnabled) joint.Hold();

            var cols = new List<Collider2D>();
            var bodies = new List<Rigidbody2D>();
            var shapes = new List<Shape2D>();
            foreach (Collider2D c in LiveColliders())
            {
                Rigidbody2D r = c.attachedRigidbody;
                if (r != null && !r.simulated) continue;
                cols.Add(c);
                bodies.Add(r);
                shapes.Add(c.Shape());
            }
            var now = new Dictionary<long, Contact>();
            for (int i = 0; i < cols.Count; i++)
            {
                Collider2D a = cols[i];
                Rigidbody2D ra = bodies[i];
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D b = cols[j];
                    Rigidbody2D rb = bodies[j];
                    if (ra == null && rb == null) continue;
                    if (ra != null && ra == rb) continue;
                    if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    long key = Key(a, b);
                    if (ignoredPairs.Contains(key)) continue;
                    if (Shape2D.Overlap(shapes[i], shapes[j]))
                        now[key] = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
                }
            }

            var previous = new Dictionary<long, Contact>(contacts);
            contacts.Clear();
            foreach (var kv in now) contacts[kv.Key] = kv.Value;

            foreach (var kv in now)
                Send(kv.Value, previous.ContainsKey(kv.Key) ? "Stay2D" : "Enter2D");
            foreach (var kv in previous)
                if (!now.ContainsKey(kv.Key)) Send(kv.Value, "Exit2D");
            return true;
        }

        static void Send(Contact c, string phase)
        {
            if (c.trigger)
            {
                Tell(c.a, "OnTrigger" + phase, c.b);
                Tell(c.b, "OnTrigger" + phase, c.a);
            }
            else
            {
                Tell(c.a, "OnCollision" + phase, MakeCollision(c.a, c.b));
                Tell(c.b, "OnCollision" + phase, MakeCollision(c.b, c.a));
            }
        }

        static void Tell(Collider2D to, string message, object arg)
        {
            if (to == null || !to.gameObject.activeInHierarchy) return;
            to.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }

        // what 'self' receives about touching 'other'
        static Collision2D MakeCollision(Collider2D self, Collider2D other)
        {
            var col = new Collision2D { collider = other, otherCollider = self };
            if (self == null || other == null) return col;
            Shape2D s = self.Shape(), o = other.Shape();
            Vector2 point = o.Closest(s.center);
            Vector2 normal = (s.center - o.center).normalized;
            col.contacts = new[] { new ContactPoint2D { point = point, normal = normal, collider = other, otherCollider = self } };
            Rigidbody2D rs = self.attachedRigidbody, ro = other.attachedRigidbody;
            col.relativeVelocity = (ro != null ? ro.velocity : Vector2.zero) - (rs != null ? rs.velocity : Vector2.zero);
            return col;
        }

        static bool InMask(Collider2D c, int layerMask) => (layerMask & (1 << c.gameObject.layer)) != 0;

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => Raycast(origin, direction, distance, DefaultRaycastLayers);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D[] hits = RaycastAll(origin, direction, distance, layerMask);
            return hits.Length > 0 ? hits[0] : default(RaycastHit2D);
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) => RaycastAll(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) => RaycastAll(origin, direction, distance, DefaultRaycastLayers);

        // nearest first
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hits = new List<RaycastHit2D>();
            Vector2 dir = direction.normalized;
            if (dir == Vector2.zero) return hits.ToArray();
            foreach (Collider2D c in LiveColliders())
            {
                if (!InMask(c, layerMask) || (c.isTrigger && !queriesHitTriggers)) continue;
                Shape2D s = c.Shape();
                float d;
                Vector2 n;
                if (s.Contains(origin))
                {
                    if (!queriesStartInColliders) continue;
                    d = 0f;
                    n = -dir;
                }
                else if (!s.Ray(origin, dir, out d, out n) || d > distance) continue;
                hits.Add(new RaycastHit2D
                {
                    collider = c, point = origin + dir * d, normal = n, distance = d,
                    fraction = float.IsInfinity(distance) || distance <= 0f ? 0f : d / distance
                });
            }
            hits.Sort((p, q) => p.distance.CompareTo(q.distance));
            return hits.ToArray();
        }

        static Collider2D[] Overlapping(Shape2D shape, int layerMask)
        {
            var found = new List<Collider2D>();
            foreach (Collider2D c in LiveColliders())
                if (InMask(c, layerMask) && (!c.isTrigger || queriesHitTriggers) && Shape2D.Overlap(shape, c.Shape())) found.Add(c);
            return found.ToArray();
        }

        static Shape2D Circle(Vector2 p, float r) => new Shape2D { circle = true, center = p, radius = r };
        static Shape2D Box(Vector2 p, Vector2 size) => new Shape2D { center = p, half = new Vector2(Math.Abs(size.x), Math.Abs(size.y)) * 0.5f };

        static Collider2D First(Collider2D[] all) => all.Length > 0 ? all[0] : null;

        public static Collider2D OverlapCircle(Vector2 point, float radius) => OverlapCircle(point, radius, DefaultRaycastLayers);
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) => First(Overlapping(Circle(point, radius), layerMask));
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius) => OverlapCircleAll(point, radius, DefaultRaycastLayers);
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) => Overlapping(Circle(point, radius), layerMask);
        public static Collider2D OverlapPoint(Vector2 point) => OverlapPoint(point, DefaultRaycastLayers);
        public static Collider2D OverlapPoint(Vector2 point, int layerMask) => First(Overlapping(Circle(point, 0f), layerMask));
        // the box angle is not applied: boxes are axis-aligned here
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle) => OverlapBox(point, size, angle, DefaultRaycastLayers);
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask) => First(Overlapping(Box(point, size), layerMask));
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle) => OverlapBoxAll(point, size, angle, DefaultRaycastLayers);
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask) => Overlapping(Box(point, size), layerMask);
    }

    // Joints keep their settings; a distance joint holds its body at its distance from the connected anchor (world point without a connected body).
    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor { get; set; }
        public Vector2 connectedAnchor { get; set; }
    }

    public class DistanceJoint2D : AnchoredJoint2D
    {
        public float distance { get; set; } = 1f;

        // After the bodies move: the dynamic body is put back at the distance and loses its speed along the joint.
        internal void Hold()
        {
            Rigidbody2D body = attachedRigidbody;
            if (body == null || body.bodyType != RigidbodyType2D.Dynamic || !body.simulated) return;
            Vector2 to = connectedBody != null ? (Vector2)connectedBody.transform.TransformPoint(connectedAnchor) : connectedAnchor;
            Vector2 d = (Vector2)transform.TransformPoint(anchor) - to;
            float len = d.magnitude;
            Vector2 n = len > 1e-6f ? d / len : Vector2.up;
            body.position += n * (distance - len);
            body.velocity -= n * Vector2.Dot(body.velocity, n);
        }
    }

    public class HingeJoint2D : AnchoredJoint2D { }

    public class RelativeJoint2D : Joint2D
    {
    }
}
