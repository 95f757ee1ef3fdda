// Stand-in for the Unity engine: blank placeholders for serialized references, and Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Placeholders
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool CanAdd(Type t) =>
            typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters;

        private static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type>();

        // Unity attaches no generic behaviour: a prefab asked for one holds its only non-generic subclass
        internal static Type Concrete(Type t)
        {
            if (!t.IsGenericType) return t;
            lock (concrete)
            {
                if (!concrete.TryGetValue(t, out var c))
                {
                    var subs = t.Assembly.GetTypes().Where(x => !x.IsAbstract && !x.IsGenericType && t.IsAssignableFrom(x)).Take(2).ToArray();
                    concrete[t] = c = subs.Length == 1 ? subs[0] : t;
                }
                return c;
            }
        }

        internal static GameObject NewChild(Transform parent, string name)
        {
            var go = new GameObject(name, true, parent) { placeholder = true, placeholderDepth = parent.gameObject.placeholderDepth + 1 };
            return go;
        }

        // a blank asset-like object of the given type (sprite, material, clip, scriptable object...)
        internal static Object Blank(Type t, string name)
        {
            if (t == typeof(Texture)) t = typeof(Texture2D);
            if (t.IsAbstract || t == typeof(Object) || typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject)) return null;
            Object o = null;
            try
            {
                var ctor = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (ctor != null) o = (Object)ctor.Invoke(null);
                else
                {
                    ctor = t.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(c => c.GetParameters().All(p => p.ParameterType == typeof(int)));
                    if (ctor != null) o = (Object)ctor.Invoke(ctor.GetParameters().Select(p => (object)64).ToArray());
                }
            }
            catch (Exception) { return null; }
            if (o == null) return null;
            o.name = name;
            if (o is ScriptableObject) Fill(o, null);
            return o;
        }

        internal static GameObject BlankAsset(string name)
        {
            var go = new GameObject(name, true, null) { placeholder = true, placeholderDepth = 1, asset = true };
            return go;
        }

        // the fields Unity would serialize: public or [SerializeField], not static/readonly/[NonSerialized]
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            // The field's type is not checked here, unlike Unity, which also drops fields of types
            // it cannot serialize, such as dictionaries or interfaces; Fill and CloneValue sort
            // field types themselves.
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(ScriptableObject); t = t.BaseType)
                foreach (var f in t.GetFields(Declared))
                    if (!f.IsInitOnly && !f.IsNotSerialized && !f.Name.Contains("<") &&
                        (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
                        yield return f;
        }

        internal static void Fill(Component c) =>
            Fill(c, c is Transform || c.gameObject.placeholderDepth >= EngineLoop.PlaceholderDepth ? null : c.gameObject);

        // fills null serialized fields as a loaded scene or prefab would have them; engine objects only when there is an owner
        internal static void Fill(Object target, GameObject owner)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                var ft = f.FieldType;
                object v = null;
                if (ft == typeof(string)) v = "";
                else if (ft.IsArray) v = WiredArray(ft.GetElementType(), f.Name, owner) ?? Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                else if (typeof(Object).IsAssignableFrom(ft)) { if (owner != null) v = Make(ft, f.Name, owner); }
                else if (!ft.IsAbstract && ft.Assembly != typeof(object).Assembly && (ft.IsSerializable || typeof(UnityEventBase).IsAssignableFrom(ft)) &&
                         !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                    try { v = Activator.CreateInstance(ft); } catch (Exception) { }
                if (v != null) f.SetValue(target, v);
            }
        }

        // an array the scene wired: the children of a child named after the field, in order
        private static Array WiredArray(Type et, string name, GameObject owner)
        {
            var holder = owner == null ? null : owner.transform.Cast<Transform>().FirstOrDefault(t => t.name == name);
            if (holder == null || !(et == typeof(GameObject) || typeof(Component).IsAssignableFrom(et))) return null;
            var items = holder.Cast<Transform>().ToArray();
            var a = Array.CreateInstance(et, items.Length);
            for (var i = 0; i < items.Length; i++)
                a.SetValue(et == typeof(GameObject) ? items[i].gameObject : (object)items[i].gameObject.Get(et, true), i);
            return a;
        }

        private static Object Make(Type ft, string name, GameObject owner)
        {
            // a child the scene already has under the field's name is what the scene wired to it
            foreach (Transform child in owner.transform)
            {
                if (child.name != name) continue;
                if (ft == typeof(GameObject)) return child.gameObject;
                var wired = typeof(Transform).IsAssignableFrom(ft) ? child : child.GetComponent(ft);
                if (wired != null) return wired;
            }
            if (ft == typeof(GameObject)) return NewChild(owner.transform, name);
            if (typeof(Transform).IsAssignableFrom(ft)) return NewChild(owner.transform, name).transform;
            if (typeof(Component).IsAssignableFrom(ft)) return CanAdd(ft) ? NewChild(owner.transform, name).AddComponent(ft) : null;
            return Blank(ft, name);
        }
    }

    internal static class Cloner
    {
        private static readonly object Skip = new object();

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, Action<Transform> place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original.CloneAsset();
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src.transform, parent, map);
            root.name = src.name + "(Clone)";
            // an instance of a blank prefab is filled as a prefab of its own: its depth starts again at 1
            if (src.placeholderDepth > 1)
                foreach (var go in Engine.Subtree(root)) go.placeholderDepth -= src.placeholderDepth - 1;
            if (parent == null) Engine.AddRoot(root);
            else if (worldStays) { var t = root.transform; t.position = src.transform.position; t.rotation = src.transform.rotation; }
            place?.Invoke(root.transform);
            var pairs = map.Where(p => p.Key is Component).ToArray();
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            if (Engine.building) Engine.built.AddRange(pairs.Select(p => (Component)p.Value).Where(c => !(c is Transform)));
            else
            {
                foreach (var p in pairs) Placeholders.Fill((Component)p.Value);
                foreach (var go in Engine.Subtree(root))
                    if (go.activeInHierarchy) Engine.Activate(go);
            }
            return map[original];
        }

        private static GameObject CloneTree(Transform st, Transform parent, Dictionary<Object, Object> map)
        {
            var s = st.gameObject;
            var go = new GameObject(s.name, st is RectTransform, null)
            {
                tag = s.tag, layer = s.layer, activeSelfFlag = s.activeSelfFlag, placeholder = s.placeholder,
                placeholderDepth = s.placeholderDepth, isStatic = s.isStatic
            };
            Engine.RemoveRoot(go);
            if (parent != null) go.transform.AttachTo(parent, -1);
            var t = go.transform;
            t.localPos = st.localPos; t.localRot = st.localRot; t.localScl = st.localScl;
            if (st is RectTransform srt) ((RectTransform)t).CopyFrom(srt);
            map[s] = go;
            map[st] = t;
            foreach (var c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = Engine.Create(go, c.GetType());
                if (copy == null) continue;
                go.Attach(copy);
                Engine.Register(copy);
                map[c] = copy;
            }
            foreach (var child in st.children.ToArray())
                if (!child.destroyed) CloneTree(child, t, map);
            return go;
        }

        private static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabledFlag = b.enabledFlag;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(RectTransform); t = t.BaseType)
            {
                var fields = t.Assembly == Engine.assembly
                    ? t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    : Placeholders.SerializedFields(t).Where(f => f.DeclaringType == t);
                foreach (var f in fields)
                {
                    var v = CloneValue(f.GetValue(src), map, 0);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
        }

        private static object CloneValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Delegate _: return Skip;
                // UnityEvent fields are not copied, so the clone keeps whatever its own new
                // component holds and loses listeners the original had, unlike Unity, which copies
                // an event's persistent listeners.
                case UnityEventBase _: return Skip;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { var e = CloneValue(a.GetValue(i), map, depth + 1); arr.SetValue(e == Skip ? null : e, i); }
                    return arr;
            }
            var type = v.GetType();
            if (type.IsValueType) return v;
            if (depth > 6) return Skip;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) { var x = CloneValue(e, map, depth + 1); list.Add(x == Skip ? null : x); }
                return list;
            }
            if (!type.IsSerializable || type.Assembly == typeof(object).Assembly || typeof(IEnumerable).IsAssignableFrom(type)) return Skip;
            var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var x = CloneValue(f.GetValue(v), map, depth + 1);
                    f.SetValue(copy, x == Skip ? null : x);
                }
            return copy;
        }
    }
}
