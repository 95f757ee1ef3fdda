// Stand-in for the Unity engine: the object registry, life-cycle dispatch by reflection and the frame steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly Assembly assembly = typeof(Engine).Assembly;
        internal static GameObject constructingFor;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly List<MonoBehaviour> layoutPending = new List<MonoBehaviour>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool building;   // a scene is being built: life cycle waits until it is complete
        internal static readonly List<Component> built = new List<Component>();
        internal static int frameCount;

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }

        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        internal static List<Transform> RootTransforms(GameObject go) =>
            roots.Where(r => r.asset == go.asset).Select(r => r.transform).ToList();

        internal static void MoveRoot(GameObject go, int index)
        {
            roots.Remove(go);
            roots.Insert(Math.Max(0, Math.Min(index, roots.Count)), go);
        }

        // pre-order walk of the loaded scenes (never assets), only active objects unless asked
        internal static IEnumerable<GameObject> SceneObjects(bool includeInactive)
        {
            foreach (var r in roots.ToArray())
                if (!r.asset && !r.destroyed)
                    foreach (var go in Subtree(r, includeInactive)) yield return go;
        }

        internal static List<GameObject> Subtree(GameObject root, bool includeInactive = true)
        {
            var list = new List<GameObject>();
            void Walk(Transform t)
            {
                if (t.destroyed || (!includeInactive && !t.gameObject.activeInHierarchy)) return;
                list.Add(t.gameObject);
                foreach (var c in t.children.ToArray()) Walk(c);
            }
            Walk(root.transform);
            return list;
        }

        internal static bool NeedsRect(Type type)
        {
            if (type == typeof(Canvas)) return true;
            for (var t = type; t != null; t = t.BaseType)
                if (t.Name == "UIBehaviour" && t.Namespace == "UnityEngine.EventSystems") return true;
            return false;
        }

        internal static void ConvertToRect(GameObject go)
        {
            var old = go.transform;
            if (old is RectTransform) return;
            var rt = new RectTransform { localPos = old.localPos, localRot = old.localRot, localScl = old.localScl };
            rt.parentT = old.parentT;
            rt.children.AddRange(old.children);
            foreach (var c in rt.children) c.parentT = rt;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            go.Attach(rt);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go == null || go.destroyed) return null;
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform)) ConvertToRect(go);
                return go.transform;
            }
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: cannot add " + type.Name + " to " + go.name);
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && !go.components.Any(c => !c.destroyed && rt.IsInstanceOfType(c))) AddComponent(go, rt);
            if (NeedsRect(type)) ConvertToRect(go);
            var comp = Create(go, type);
            if (comp == null) return null;
            go.Attach(comp);
            Register(comp);
            if (building) built.Add(comp);
            else
            {
                Placeholders.Fill(comp);
                if (comp is MonoBehaviour mb && go.activeInHierarchy) Wake(mb);
            }
            return comp;
        }

        internal static Component Create(GameObject go, Type type)
        {
            var saved = constructingFor;
            constructingFor = go;
            try { return (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
            finally { constructingFor = saved; }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) behaviours.Add(mb);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabledFlag && !mb.destroyed && mb.go.activeInHierarchy)
            {
                Send(mb, "OnEnable");
                // the layout pass of an enabled UI object reports its rect, after LateUpdate as the canvas rebuild does
                if (mb.transform is RectTransform && !mb.destroyed) layoutPending.Add(mb);
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && go.activeInHierarchy) Wake(mb);
        }

        private static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (mb.awoken && mb.enabledFlag) Send(mb, "OnDisable");
                    Coroutines.StopAll(mb);
                }
        }

        // runs a change of activity flags or parents, then OnEnable/OnDisable where activeInHierarchy changed
        internal static void ChangeActivity(GameObject root, Action change)
        {
            var sub = Subtree(root);
            var before = sub.Select(g => g.activeInHierarchy).ToArray();
            change();
            if (building) return;
            for (int i = 0; i < sub.Count; i++)
                if (before[i] && !sub[i].activeInHierarchy) Deactivate(sub[i]);
            for (int i = 0; i < sub.Count; i++)
                if (!before[i] && sub[i].activeInHierarchy) Activate(sub[i]);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj == null) return;
            lock (pendingDestroy) pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void ProcessDestroys()
        {
            // what OnDestroy destroys in turn goes in the same pass
            for (KeyValuePair<Object, float>[] due; ; )
            {
                lock (pendingDestroy)
                {
                    due = pendingDestroy.Where(p => p.Value <= Time.time).ToArray();
                    pendingDestroy.RemoveAll(p => p.Value <= Time.time);
                }
                if (due.Length == 0) break;
                foreach (var p in due) DestroyNow(p.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) DestroyObject(go);
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.awoken && mb.enabledFlag && mb.go.activeInHierarchy) Send(mb, "OnDisable");
                    if (mb.awoken) Send(mb, "OnDestroy");
                    Coroutines.StopAll(mb);
                    behaviours.Remove(mb);
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        private static void DestroyObject(GameObject go)
        {
            var sub = Subtree(go);
            foreach (var g in sub) if (g.activeInHierarchy) Deactivate(g);
            foreach (var g in sub)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
            var t = go.transform;
            if (t.parentT != null) t.parentT.children.Remove(t); else RemoveRoot(go);
            foreach (var g in sub)
            {
                g.destroyed = true;
                foreach (var c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) { Coroutines.StopAll(mb); behaviours.Remove(mb); }
                }
            }
        }

        // calls a message method (private ones and base-class ones too), the most derived declaration
        internal static object Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = FindMethod(mb.GetType(), message, args.Length);
            if (m == null) return null;
            try
            {
                var result = m.Invoke(mb, args.Length == 0 ? null : args);
                if (result is IEnumerator e) mb.StartCoroutine(e);
                return result;
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        private static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name);
            lock (methods)
            {
                if (methods.TryGetValue(key, out var m)) return m;
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethodDefinition);
                return methods[key] = m;
            }
        }

        private static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabledFlag && mb.go.activeInHierarchy;

        private static void SendAll(string message, bool startedOnly)
        {
            foreach (var mb in behaviours.ToArray())
                if (Runs(mb) && (!startedOnly || mb.started)) Send(mb, message);
        }

        internal static void SendToAll(string message, params object[] args)
        {
            foreach (var mb in behaviours.ToArray())
                if (Runs(mb)) Send(mb, message, args);
        }

        // one frame: fixed steps, Start, Update, coroutines, animators, LateUpdate, OnGUI, destroys, end of frame
        internal static void Frame()
        {
            Time.Advance();
            SceneManagement.SceneManager.LoadPending();
            // Start is sent only after the fixed steps, and FixedUpdate goes only to started
            // behaviours, so a behaviour gets no FixedUpdate in the frame it starts. Unity calls
            // Start before the first FixedUpdate of that same frame.
            for (int n = 0; Time.fixedTime + Time.fixedDeltaTime <= Time.time; n++)
            {
                // At most five fixed steps run per frame. After that, the rest of the backlog is
                // dropped by moving fixedTime up to time. Unity bounds the catch-up by
                // Time.maximumDeltaTime instead.
                if (n == 5) { Time.fixedTime = Time.time; break; }
                Time.fixedTime += Time.fixedDeltaTime;
                SendAll("FixedUpdate", true);
                Coroutines.Resume(Coroutines.Phase.Fixed);
            }
            foreach (var mb in behaviours.ToArray())
                if (Runs(mb) && !mb.started) { mb.started = true; Send(mb, "Start"); }
            SendAll("Update", true);
            Coroutines.Resume(Coroutines.Phase.Update);
            Animator.Animate(Time.deltaTime);
            SendAll("LateUpdate", true);
            var layout = layoutPending.ToArray();
            layoutPending.Clear();
            foreach (var mb in layout)
                if (!mb.destroyed && mb.go.activeInHierarchy) Send(mb, "OnRectTransformDimensionsChange");
            // the GUI pass: each object's drawing replaces its last one; a press the driver made lasts one pass
            GUI.drawn.Clear();
            // OnGUI is sent once per frame here. Unity calls it several times a frame, once for
            // each GUI event such as layout, repaint and input.
            foreach (var mb in behaviours.ToArray())
                if (Runs(mb) && mb.started) { GUI.drawing = mb.go; Send(mb, "OnGUI"); }
            GUI.drawing = null;
            GUI.pressed.Clear();
            ProcessDestroys();
            Coroutines.Resume(Coroutines.Phase.EndOfFrame);
            frameCount++;
        }

        internal static void Reset()
        {
            foreach (var r in roots.ToArray())
                foreach (var g in Subtree(r))
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                }
            roots.Clear();
            behaviours.Clear();
            lock (pendingDestroy) pendingDestroy.Clear();
            built.Clear();
            building = false;
            frameCount = 0;
            Coroutines.Clear();
        }
    }
}
