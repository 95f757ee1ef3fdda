// Stand-in for the Unity engine: scenes, built by the host's scene table (EngineLoop.Scenes).
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int handleValue;

        public string name { get; internal set; }
        public int handle => handleValue;
        public bool isLoaded => handleValue == SceneManager.handle;
        public bool IsValid() => handleValue != 0;

        /// <summary>
        /// A scene that is not loaded gives an empty array here, where Unity throws an
        /// ArgumentException.
        /// </summary>
        public GameObject[] GetRootGameObjects() =>
            isLoaded ? Engine.roots.Where(r => !r.asset && !r.dontDestroy && !r.destroyed).ToArray() : new GameObject[0];
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static int handle;
        private static string active = "";
        private static string pending;

        public static Scene GetActiveScene() => new Scene { name = active, handleValue = handle };

        // as in Unity, the load happens at the start of the next frame
        public static void LoadScene(string sceneName) => pending = sceneName;

        /// <summary>
        /// The mode is ignored, so an additive load also destroys the current scene's objects,
        /// unlike Unity, which keeps them for Additive.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName);

        internal static void LoadPending()
        {
            if (pending == null) return;
            var name = pending;
            pending = null;
            if (!EngineLoop.Scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (var r in Engine.roots.ToArray())
                if (!r.dontDestroy && !r.asset && !r.destroyed) Engine.DestroyNow(r);
            active = name;
            handle++;
            Time.levelLoadTime = Time.time;
            Build(build);
        }

        // runs a builder with the life cycle held back, then fills placeholders and wakes what it made
        internal static void Build(System.Action build)
        {
            bool outer = Engine.building;
            Engine.building = true;
            try { build(); }
            catch (System.Exception e) { Debug.LogException(e); }
            finally { Engine.building = outer; }
            if (outer) return;
            var made = Engine.built.ToArray();
            Engine.built.Clear();
            foreach (var c in made) if (!c.destroyed) Placeholders.Fill(c);
            foreach (var c in made)
                if (c is MonoBehaviour mb && !mb.destroyed && mb.go.activeInHierarchy) Engine.Wake(mb);
        }

        internal static void Reset() { active = ""; pending = null; handle = 0; }
    }
}
