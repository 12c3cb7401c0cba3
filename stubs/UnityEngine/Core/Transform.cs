// Stand-in for UnityEngine's Transform (no Unity here): parent/children, local values, world values derived through the parent chain.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 localPos = new Vector3(0f, 0f, 0f);
        internal Quaternion localRot = new Quaternion(0f, 0f, 0f, 1f);
        internal Vector3 localScl = new Vector3(1f, 1f, 1f);
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Transform root
        {
            get
            {
                Transform t = this;
                while (t.parentT != null) t = t.parentT;
                return t;
            }
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT) return;
            for (Transform t = p; t != null; t = t.parentT)
                if (t == this) { Debug.LogError("Cannot make a transform a child of itself or its children"); return; }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Engine.ChangeActive(m_gameObject, () =>
            {
                parentT?.children.Remove(this);
                parentT = p;
                p?.children.Add(this);
            });
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }

        public Transform Find(string n)
        {
            Transform cur = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in cur.children)
                    if (!c.destroyed && c.m_gameObject.m_name == part) { next = c; break; }
                if (next == null) return null;
                cur = next;
            }
            return cur;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        internal IEnumerable<Transform> Subtree()
        {
            yield return this;
            foreach (Transform c in children.ToArray())
                foreach (Transform d in c.Subtree()) yield return d;
        }

        List<Transform> Siblings() { return parentT != null ? parentT.children : null; }

        public int GetSiblingIndex()
        {
            if (parentT != null) return parentT.children.IndexOf(this);
            int i = 0;
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (go.transform == this) return i;
                if (go.transform.parentT == null) i++;
            }
            return 0;
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> s = Siblings();
            // Root transforms keep their order in this stub. Unity reorders them among the scene's
            // root objects.
            if (s == null) return;
            s.Remove(this);
            s.Insert(Math.Max(0, Math.Min(index, s.Count)), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }

        public Vector3 position
        {
            get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
            set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentT == null ? localRot : Engine.Mul(parentT.rotation, localRot); }
            set { localRot = parentT == null ? value : Engine.Mul(Engine.Inverse(parentT.rotation), value); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            get
            {
                if (parentT == null) return localScl;
                Vector3 p = parentT.lossyScale;
                // This stub multiplies the scales component by component and ignores parent
                // rotation. Unity takes rotation into account, so with rotated, non-uniformly
                // scaled parents the results differ.
                return new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z);
            }
        }

        public Vector3 right { get { return TransformDirection(new Vector3(1f, 0f, 0f)); } set { rotation = Engine.FromTo(new Vector3(1f, 0f, 0f), value); } }
        public Vector3 up { get { return TransformDirection(new Vector3(0f, 1f, 0f)); } set { rotation = Engine.FromTo(new Vector3(0f, 1f, 0f), value); } }
        public Vector3 forward { get { return TransformDirection(new Vector3(0f, 0f, 1f)); } set { rotation = Engine.FromTo(new Vector3(0f, 0f, 1f), value); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = Engine.Rotate(localRot, new Vector3(p.x * localScl.x, p.y * localScl.y, p.z * localScl.z));
            v = new Vector3(v.x + localPos.x, v.y + localPos.y, v.z + localPos.z);
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = parentT == null ? p : parentT.InverseTransformPoint(p);
            v = Engine.Rotate(Engine.Inverse(localRot), new Vector3(v.x - localPos.x, v.y - localPos.y, v.z - localPos.z));
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }

        public Vector3 TransformDirection(Vector3 d) { return Engine.Rotate(rotation, d); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            Vector3 d = relativeTo == Space.Self ? TransformDirection(translation) : translation;
            Vector3 p = position;
            position = new Vector3(p.x + d.x, p.y + d.y, p.z + d.z);
        }

        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }

        public void Rotate(Vector3 eulers, Space relativeTo) { Apply(Quaternion.Euler(eulers), relativeTo); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }

        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo) { Apply(Quaternion.AngleAxis(angle, axis), relativeTo); }

        void Apply(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRot = Engine.Mul(localRot, q);
            else rotation = Engine.Mul(q, rotation);
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 p = position;
            rotation = Engine.LookRotation(new Vector3(worldPosition.x - p.x, worldPosition.y - p.y, worldPosition.z - p.z));
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
    }
}
