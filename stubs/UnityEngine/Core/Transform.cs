// Stand-in for the Unity engine: Transform and RectTransform hierarchy (children, paths, local/world values).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// World values are worked out on every read by walking up the parent chain and combining each
    /// level's local position, rotation and scale. A placeholder object can also grow blank
    /// children when the game's code asks for one by index or by name.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        internal Transform() { }

        public Vector3 localPosition { get => localPos; set { localPos = value; } }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentT == null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Vector3 lossyScale => parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public Vector3 TransformPoint(Vector3 p)
        {
            var local = localPosition + localRot * Vector3.Scale(localScl, p);
            return parentT == null ? local : parentT.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = Quaternion.Inverse(localRot) * ((parentT == null ? p : parentT.InverseTransformPoint(p)) - localPosition);
            return new Vector3(Div(q.x, localScl.x), Div(q.y, localScl.y), Div(q.z, localScl.z));
        }

        private static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void Translate(Vector3 translation) => position += translation;

        public Transform parent { get => parentT; set => SetParent(value, true); }

        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }

        public int childCount => children.Count;

        // a placeholder answers the game's code with blank children up to the index it asks for
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Transform GetChild(int index)
        {
            // Unity throws for an index out of range. Here that happens too, unless the object is
            // a placeholder and the call comes from outside the engine assembly. NoInlining keeps
            // that caller check on the real caller's frame.
            if (index >= children.Count && gameObject.placeholder && Assembly.GetCallingAssembly() != Engine.assembly)
                while (children.Count <= index) Placeholders.NewChild(this, "Child" + children.Count);
            return children[index];
        }

        public int GetSiblingIndex() => Siblings.IndexOf(this);

        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (t == p) return true; return false; }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentT || (p != null && p.IsChildOf(this))) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Engine.ChangeActivity(gameObject, () =>
            {
                var oldRoot = root.gameObject;
                if (parentT != null) parentT.children.Remove(this);
                else Engine.RemoveRoot(gameObject);
                if (p != null) AttachTo(p, -1);
                else { parentT = null; gameObject.dontDestroy = oldRoot.dontDestroy; gameObject.asset = oldRoot.asset; Engine.AddRoot(gameObject); }
            });
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = parentT == null ? Vector3.one : parentT.lossyScale;
                // The new local scale is the kept world scale divided axis by axis by the parent's
                // scale. Dividing by a zero scale gives 0 rather than infinity.
                localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }

        internal void AttachTo(Transform p, int index)
        {
            parentT = p;
            if (index < 0 || index > p.children.Count) p.children.Add(this); else p.children.Insert(index, this);
        }

        private List<Transform> Siblings => parentT != null ? parentT.children : Engine.RootTransforms(gameObject);

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetSiblingIndex(int index)
        {
            if (parentT == null) { Engine.MoveRoot(gameObject, index); return; }
            var list = parentT.children;
            list.Remove(this);
            list.Insert(index < 0 ? 0 : index > list.Count ? list.Count : index, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Transform Find(string name) => Find(name, Assembly.GetCallingAssembly() != Engine.assembly);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Transform FindChild(string name) => Find(name, Assembly.GetCallingAssembly() != Engine.assembly);

        /// <summary>
        /// Unity's Find gives null when a name is not found, and so does this method in most cases.
        /// The exception is a placeholder parent reached through the public Find or FindChild,
        /// which instead gets a new blank child with that name.
        /// </summary>
        internal Transform Find(string path, bool mayAdd)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (var c in t.children)
                    if (!c.destroyed && c.gameObject.name == part) { next = c; break; }
                if (next == null)
                {
                    if (!mayAdd || !t.gameObject.placeholder) return null;
                    next = Placeholders.NewChild(t, part).transform;
                }
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }
    }

    public class RectTransform : Transform
    {
        private Vector2 _anchorMin = new Vector2(0.5f, 0.5f), _anchorMax = new Vector2(0.5f, 0.5f), _sizeDelta = new Vector2(100, 100);
        private bool notifying;

        internal RectTransform() { }

        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMin { get => _anchorMin; set { _anchorMin = value; Changed(); } }
        public Vector2 anchorMax { get => _anchorMax; set { _anchorMax = value; Changed(); } }
        public Vector2 sizeDelta { get => _sizeDelta; set { _sizeDelta = value; Changed(); } }

        private Vector2 ParentSize
        {
            get
            {
                if (parentT is RectTransform p) return p.rect.size;
                return new Vector2(Screen.width, Screen.height);
            }
        }

        private bool IsRootCanvas => !(parentT is RectTransform) && gameObject.GetComponent(typeof(Canvas)) != null;

        public Rect rect
        {
            get
            {
                var ps = ParentSize;
                var size = IsRootCanvas ? ps : new Vector2(_sizeDelta.x + ps.x * (_anchorMax.x - _anchorMin.x), _sizeDelta.y + ps.y * (_anchorMax.y - _anchorMin.y));
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        // where the pivot sits, relative to the parent's pivot, when anchoredPosition is zero
        private Vector2 AnchorReference
        {
            get
            {
                if (!(parentT is RectTransform p)) return Vector2.zero;
                var r = p.rect;
                float ax = _anchorMin.x + (_anchorMax.x - _anchorMin.x) * pivot.x, ay = _anchorMin.y + (_anchorMax.y - _anchorMin.y) * pivot.y;
                return new Vector2(r.x + r.width * ax, r.y + r.height * ay);
            }
        }

        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference;
            set { var r = AnchorReference; localPosition = new Vector3(value.x + r.x, value.y + r.y, localPosition.z); }
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - new Vector2(_sizeDelta.x * pivot.x, _sizeDelta.y * pivot.y);
            set
            {
                var d = value - offsetMin;
                _sizeDelta -= d;
                anchoredPosition += new Vector2(d.x * (1 - pivot.x), d.y * (1 - pivot.y));
                Changed();
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + new Vector2(_sizeDelta.x * (1 - pivot.x), _sizeDelta.y * (1 - pivot.y));
            set
            {
                var d = value - offsetMax;
                _sizeDelta += d;
                anchoredPosition += new Vector2(d.x * pivot.x, d.y * pivot.y);
                Changed();
            }
        }

        public void SetSizeWithCurrentAnchors(int axis, float size)
        {
            var s = _sizeDelta;
            var ps = ParentSize;
            s[axis] = size - ps[axis] * (_anchorMax[axis] - _anchorMin[axis]);
            sizeDelta = s;
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0));
        }

        // the rect changed: OnRectTransformDimensionsChange here and in stretching children
        private void Changed()
        {
            if (notifying || gameObject == null || !gameObject.activeInHierarchy) return;
            notifying = true;
            try
            {
                foreach (var c in gameObject.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Engine.Send(mb, "OnRectTransformDimensionsChange");
                foreach (var child in children.ToArray())
                    if (child is RectTransform rt && rt._anchorMin != rt._anchorMax) rt.Changed();
            }
            finally { notifying = false; }
        }

        internal void CopyFrom(RectTransform o)
        {
            _anchorMin = o._anchorMin; _anchorMax = o._anchorMax; _sizeDelta = o._sizeDelta; pivot = o.pivot;
        }
    }
}
