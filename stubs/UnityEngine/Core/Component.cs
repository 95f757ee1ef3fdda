// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (life cycle and coroutines run by the engine loop).
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        protected Component() { go = Engine.constructingFor; }

        public GameObject gameObject { get => go; internal set => go = value; }

        public Transform transform => go?.transform;

        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }

        public string tag { get => go.tag; set => go.tag = value; }

        public bool CompareTag(string t) => go.tag == t;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetComponent<T>() => (T)(object)go.Get(typeof(T), Assembly.GetCallingAssembly() != Engine.assembly);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Component GetComponent(Type type) => go.Get(type, Assembly.GetCallingAssembly() != Engine.assembly);

        public T[] GetComponents<T>() => go.GetComponents<T>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetComponentInChildren<T>() => go.InChildren<T>(false, Assembly.GetCallingAssembly() != Engine.assembly);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetComponentInChildren<T>(bool includeInactive) => go.InChildren<T>(includeInactive, Assembly.GetCallingAssembly() != Engine.assembly);

        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

        public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && !destroyed && mb.awoken && go != null && go.activeInHierarchy)
                    Engine.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine);

        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(routine);

        public void StopCoroutine(IEnumerator routine) => Coroutines.Stop(this, routine);

        public void StopAllCoroutines() => Coroutines.StopAll(this);

        public static void print(object message) => Debug.Log(message);
    }
}
