// Stand-in for UnityEngine.Transform and RectTransform (the Unity engine can't be had here): local and world
// position/rotation/scale, the hierarchy (Find by path, GetChild, SetParent, sibling index) and the RectTransform
// layout values. On a placeholder object Find(path) makes the missing children, blank.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new();
        Vector3 m_pos, m_scale = Vector3.one;
        Quaternion m_rot = Quaternion.identity;

        internal List<Transform> Siblings => m_parent != null ? m_parent.m_children : EngineLoop.s_roots;
        internal virtual void CopyFrom(Transform t) { m_pos = t.m_pos; m_rot = t.m_rot; m_scale = t.m_scale; }

        public Vector3 localPosition { get => m_pos; set => m_pos = value; }
        public Quaternion localRotation { get => m_rot; set => m_rot = value; }
        public Vector3 localScale { get => m_scale; set => m_scale = value; }
        public Vector3 localEulerAngles { get => m_rot.eulerAngles; set => m_rot = Quaternion.Euler(value); }
        public Vector3 position
        {
            get => m_parent == null ? m_pos : m_parent.TransformPoint(m_pos);
            set => m_pos = m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => m_parent == null ? m_rot : m_parent.rotation * m_rot;
            set => m_rot = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Unity's lossyScale is public, but here it is internal. It also multiplies the scales
        /// axis by axis without taking any parent rotation into account. For example, a parent
        /// scale of (2,1,1) and a local scale of (1,3,1) give (2,3,1), whatever the parent's
        /// rotation.
        /// </summary>
        internal Vector3 lossyScale => m_parent == null ? m_scale : Mul(m_parent.lossyScale, m_scale);
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        Vector3 TransformPoint(Vector3 p) => position + rotation * Mul(lossyScale, p);
        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }
        void Rotate(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self) m_rot = m_rot * q; else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) => Rotate(Quaternion.Euler(x, y, z), Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo) => Rotate(Quaternion.AngleAxis(angle, axis), relativeTo);

        public Transform parent { get => m_parent; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount => m_children.Count;
        public int GetChildCount() => m_children.Count;
        // A placeholder makes the missing children up to index, blank, named "Child<i>".
        public Transform GetChild(int index)
        {
            while (index >= m_children.Count && gameObject.m_placeholder) EngineLoop.Blank("Child" + m_children.Count, this);
            return m_children[index];
        }
        public int GetSiblingIndex() => Siblings.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            var s = Siblings;
            s.Remove(this);
            s.Insert(System.Math.Clamp(index, 0, s.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public IEnumerator GetEnumerator() { for (int i = 0; i < m_children.Count; i++) yield return m_children[i]; }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent && (p != null || gameObject.m_scene)) return;
            Attach(p, worldPositionStays);
        }

        internal void Attach(Transform p, bool stays, bool silent = false)
        {
            var g = gameObject;
            bool was = !silent && g.activeInHierarchy;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            if (m_parent != null) m_parent.m_children.Remove(this); else EngineLoop.RemoveRoot(g);
            m_parent = p;
            if (p != null) p.m_children.Add(this); else EngineLoop.AddRoot(g);
            if (stays)
            {
                position = wp; rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_scale = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
            }
            if (silent) return;
            bool now = g.activeInHierarchy;
            if (now && !was) EngineLoop.Activate(g);
            else if (was && !now) EngineLoop.Deactivate(g);
        }

        // Finds a child by a path of names; a placeholder object makes the missing ones, blank.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var s in n.Split('/'))
            {
                Transform c = null;
                foreach (var ch in t.m_children) if (ch.name == s) { c = ch; break; }
                if (c == null)
                {
                    if (!t.gameObject.m_placeholder) return null;
                    c = EngineLoop.Blank(s, t).transform;
                }
                t = c;
            }
            return t;
        }
    }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; }

        internal override void CopyFrom(Transform t)
        {
            base.CopyFrom(t);
            if (t is RectTransform r) { anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta; }
        }

        Vector2 ParentSize => m_parent is RectTransform p ? new Vector2(p.rect.width, p.rect.height) : Vector2.zero;
        Vector2 AnchorRef
        {
            get
            {
                if (m_parent is not RectTransform p) return Vector2.zero;
                Rect r = p.rect;
                Vector2 a0 = anchorMin, a1 = anchorMax, pv = pivot;
                return new Vector2(r.x + r.width * (a0.x + (a1.x - a0.x) * pv.x), r.y + r.height * (a0.y + (a1.y - a0.y) * pv.y));
            }
        }
        public Rect rect
        {
            get
            {
                Vector2 ps = ParentSize, s = sizeDelta, a0 = anchorMin, a1 = anchorMax;
                float w = s.x + ps.x * (a1.x - a0.x), h = s.y + ps.y * (a1.y - a0.y);
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }
        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; Vector2 a = AnchorRef; return new Vector2(p.x - a.x, p.y - a.y); }
            set { Vector2 a = AnchorRef; localPosition = new Vector3(value.x + a.x, value.y + a.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { Vector2 a = anchoredPosition; return new Vector3(a.x, a.y, localPosition.z); }
            set { anchoredPosition = new Vector2(value.x, value.y); localPosition = new Vector3(localPosition.x, localPosition.y, value.z); }
        }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 ps = ParentSize, s = sizeDelta;
            if (axis == Axis.Horizontal) s.x = size - ps.x * (anchorMax.x - anchorMin.x);
            else s.y = size - ps.y * (anchorMax.y - anchorMin.y);
            sizeDelta = s;
        }
    }
}
