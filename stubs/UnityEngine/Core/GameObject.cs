// Stand-in for the Unity engine: GameObject with its components, activity and lookups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a list of components with the Transform always at index 0. It works out activity by
    /// walking up the parents: an object is active in the hierarchy only if it is not destroyed, it
    /// and every ancestor are active, and its root is not an asset. Lookups skip destroyed
    /// components, and scene-wide searches go through Engine.SceneObjects.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool dontDestroy;   // on roots: kept by scene loads
        internal bool asset;         // on roots: a prefab/asset outside the scene (no life cycle)
        internal bool placeholder;   // a blank stand-in for a serialized reference
        internal int placeholderDepth;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, null) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            var t = new Transform();
            Attach(t);
            Engine.AddRoot(this);
            if (components != null)
                foreach (var type in components) AddComponent(type);
        }

        internal GameObject(string name, bool rect, Transform parent)
        {
            this.name = name;
            Attach(rect ? new RectTransform() : new Transform());
            if (parent != null) transform.AttachTo(parent, -1);
            else Engine.AddRoot(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            if (c is Transform t) { if (components.Count > 0 && components[0] is Transform) components[0] = t; else components.Insert(0, t); }
            else components.Add(c);
        }

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public string tag { get; set; } = "Untagged";

        public bool CompareTag(string t) => tag == t;

        public int layer { get; set; }

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed) return false;
                for (var t = transform; t != null; t = t.parentT)
                {
                    if (!t.gameObject.activeSelfFlag) return false;
                    if (t.parentT == null) return !t.gameObject.asset;
                }
                return true;
            }
        }

        public bool isStatic { get; set; }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value || destroyed) return;
            Engine.ChangeActivity(this, () => activeSelfFlag = value);
        }

        public void SetActiveRecursively(bool state) =>
            Engine.ChangeActivity(this, () =>
            {
                foreach (var t in GetComponentsInChildren<Transform>(true)) t.gameObject.activeSelfFlag = state;
            });

        // a placeholder answers the game's code (not the engine's own lookups) by adding what it lacks
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetComponent<T>() => (T)(object)Get(typeof(T), Assembly.GetCallingAssembly() != Engine.assembly);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component GetComponent(Type type) => Get(type, Assembly.GetCallingAssembly() != Engine.assembly);

        /// <summary>
        /// Unity gives null for a missing component. Here, a placeholder asked by code outside the
        /// engine assembly instead gets a new component of the concrete type, which is added and
        /// returned.
        /// </summary>
        internal Component Get(Type type, bool mayAdd)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            if (mayAdd && placeholder && Placeholders.CanAdd(Placeholders.Concrete(type))) return Asked(Placeholders.Concrete(type));
            return null;
        }

        // what the game asks a placeholder for is filled as a prefab of its own (depth 1)
        private Component Asked(Type type)
        {
            placeholderDepth = Math.Min(placeholderDepth, 1);
            return AddComponent(type);
        }

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetComponentInChildren<T>() => InChildren<T>(false, Assembly.GetCallingAssembly() != Engine.assembly);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetComponentInChildren<T>(bool includeInactive) => InChildren<T>(includeInactive, Assembly.GetCallingAssembly() != Engine.assembly);

        internal T InChildren<T>(bool includeInactive, bool mayAdd)
        {
            var found = GetComponentsInChildren<T>(includeInactive);
            if (found.Length > 0) return found[0];
            if (mayAdd && placeholder && Placeholders.CanAdd(Placeholders.Concrete(typeof(T)))) return (T)(object)Asked(Placeholders.Concrete(typeof(T)));
            return default(T);
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            var go = t.gameObject;
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (var c in go.components)
                if (!c.destroyed && c is T x) list.Add(x);
            foreach (var child in t.children.ToArray()) Collect(child, includeInactive, list);
        }

        public T GetComponentInParent<T>() => GetComponentsInParent<T>().FirstOrDefault();

        // this object first, then its parents up to the root (active objects only)
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (var t = transform; t != null; t = t.parentT)
                if (includeInactive || t.gameObject.activeInHierarchy)
                    foreach (var c in t.gameObject.components)
                        if (!c.destroyed && c is T x) list.Add(x);
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) => Engine.AddComponent(this, type);

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            var parts = name.Trim('/').Split('/');
            foreach (var go in Engine.SceneObjects(false))
            {
                if (go.name != parts[0] || (rooted && go.transform.parentT != null)) continue;
                if (parts.Length == 1) return go;
                var t = go.transform.Find(string.Join("/", parts.Skip(1)), false);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that no object carries gives null here and an empty array from
        /// FindGameObjectsWithTag. Unity instead throws when the tag is not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.SceneObjects(false).Where(go => go.tag == tag).ToArray();
    }
}
