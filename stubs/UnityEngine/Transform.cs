// Stands in for UnityEngine.Transform and RectTransform: the parent / child hierarchy (SetParent, GetChild,
// Find by "a/b" path, sibling order, foreach over children) and placement (local / world position,
// rotation, scale; for RectTransform anchors, pivot, sizeDelta, anchoredPosition and rect, related
// as the engine relates them: localPosition = parent rect point at the anchors + anchoredPosition).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// World placement is never stored: position, rotation and lossyScale are composed from the
    /// local values up the parent chain, and their setters invert the chain the same way.
    /// SetParentSilently therefore reads the world placement before relinking and writes it back
    /// afterwards. RectTransform supplies its anchor-based local position through the virtual
    /// GetLocalPos and SetLocalPos.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;

        internal Transform() { }

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        internal Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list in this stub,
        /// unlike Unity, which throws a UnityException ("Transform child out of bounds").
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.children)
                    if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }

        /// <summary>
        /// A parentless transform always reports 0 here, and SetSiblingIndex ignores it. In Unity,
        /// root objects keep an order among their scene's roots, and both methods read and change
        /// that order.
        /// </summary>
        public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            List<Transform> list = parentT.children;
            list.Remove(this);
            list.Insert(Mathf.Clamp(index, 0, list.Count), this);
        }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            SetParentSilently(p, worldPositionStays);
            bool now = gameObject.activeInHierarchy;
            if (was != now) gameObject.PropagateActive(now);
        }
        internal void SetParentSilently(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            SceneManagement.SceneData scene = root.gameObject.sceneData;
            DetachFromParent();
            if (p != null) { parentT = p; p.children.Add(this); }
            else gameObject.sceneData = scene;
            if (!worldPositionStays) return;
            rotation = wr;
            Vector3 ps = p == null ? Vector3.one : p.lossyScale;
            localScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            position = wp;
        }
        internal void DetachFromParent()
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = null;
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 localPosition { get { return GetLocalPos(); } set { SetLocalPos(value); } }
        internal virtual Vector3 GetLocalPos() { return localPos; }
        internal virtual void SetLocalPos(Vector3 v) { localPos = v; }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        internal Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRot : parentT.rotation * localRot; }
            set { localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }
        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + localRot * Vector3.Scale(localScl, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = parentT == null ? p : parentT.InverseTransformPoint(p);
            v = Quaternion.Inverse(localRot) * (v - localPosition);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }

        // Placement copied by Instantiate (the hierarchy links are rebuilt by the copier).
        internal virtual void CopyPlacement(Transform src)
        {
            localPos = src.localPos;
            localRot = src.localRot;
            localScl = src.localScl;
        }
        // AddComponent<RectTransform> swaps a plain Transform for a RectTransform in the same place.
        internal void TakePlaceOf(Transform old)
        {
            CopyPlacement(old);
            parentT = old.parentT;
            if (parentT != null) parentT.children[parentT.children.IndexOf(old)] = this;
            children = old.children;
            foreach (Transform c in children) c.parentT = this;
            old.destroyed = true;
        }
    }

    public sealed class RectTransform : Transform
    {
        Vector2 anchorMinV = new Vector2(0.5f, 0.5f), anchorMaxV = new Vector2(0.5f, 0.5f), pivotV = new Vector2(0.5f, 0.5f);
        Vector2 anchoredPos, size = new Vector2(100f, 100f);

        public Vector2 anchorMin { get { return anchorMinV; } set { anchorMinV = value; } }
        public Vector2 anchorMax { get { return anchorMaxV; } set { anchorMaxV = value; } }
        public Vector2 pivot { get { return pivotV; } set { pivotV = value; } }
        public Vector2 sizeDelta { get { return size; } set { size = value; } }
        public Vector2 anchoredPosition { get { return anchoredPos; } set { anchoredPos = value; } }
        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(anchoredPos.x, anchoredPos.y, localPos.z); }
            set { anchoredPos = new Vector2(value.x, value.y); localPos.z = value.z; }
        }

        Vector2 ParentSize { get { return parentT is RectTransform p ? p.rect.size : Vector2.zero; } }
        public Rect rect
        {
            get
            {
                Vector2 ps = ParentSize;
                var s = new Vector2(size.x + ps.x * (anchorMaxV.x - anchorMinV.x), size.y + ps.y * (anchorMaxV.y - anchorMinV.y));
                return new Rect(-pivotV.x * s.x, -pivotV.y * s.y, s.x, s.y);
            }
        }
        // The point in the parent's rect the anchoredPosition is measured from.
        Vector2 AnchorReference()
        {
            if (!(parentT is RectTransform p)) return Vector2.zero;
            Rect r = p.rect;
            return new Vector2(r.x + r.width * Mathf.Lerp(anchorMinV.x, anchorMaxV.x, pivotV.x),
                               r.y + r.height * Mathf.Lerp(anchorMinV.y, anchorMaxV.y, pivotV.y));
        }
        internal override Vector3 GetLocalPos()
        {
            Vector2 a = AnchorReference();
            return new Vector3(a.x + anchoredPos.x, a.y + anchoredPos.y, localPos.z);
        }
        internal override void SetLocalPos(Vector3 v)
        {
            Vector2 a = AnchorReference();
            anchoredPos = new Vector2(v.x - a.x, v.y - a.y);
            localPos.z = v.z;
        }
        internal override void CopyPlacement(Transform src)
        {
            base.CopyPlacement(src);
            if (src is RectTransform r)
            {
                anchorMinV = r.anchorMinV; anchorMaxV = r.anchorMaxV; pivotV = r.pivotV;
                anchoredPos = r.anchoredPos; size = r.size;
            }
        }
    }
}
