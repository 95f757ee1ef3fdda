// Stand-in for the Unity engine: the frame loop and its text driver (the stand-in for the screen and touch input).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// Drives the engine from plain text instead of a screen and touch input. Run reads input lines
    /// on a background thread into a blocking queue, and the main loop takes at most one line
    /// before each frame, so commands and frames interleave on one thread. Each frame calls
    /// Engine.Frame, then sleeps for whatever is left of FrameSeconds. Command splits a line into a
    /// verb and the rest; a DriverException is printed after the verb, and any other exception goes
    /// to Debug.LogException. Wait, hold and until run frames themselves, so time moves while a
    /// command is pending. Print writes under a lock, and Execute swaps Output under that lock to
    /// capture one command's text.
    /// </summary>
    public static class EngineLoop
    {
        // ---- settings the host sets before the first frame
        public static Dictionary<string, Action> Scenes { get; set; } = new Dictionary<string, Action>();
        public static string PersistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "run");
        public static string DataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string ResourcesRoot { get; set; } = Path.Combine("003_GooglePlayGames", "Resources");
        public static Dictionary<string, string> HostMap { get; } = new Dictionary<string, string>(); // "host" or "host:port" -> "127.0.0.1:port"
        public static string Version { get; set; } = "1.0";
        public static string Identifier { get; set; } = "";
        public static bool DebugBuild { get; set; }
        public static int ScreenWidth { get; set; } = 1280;
        public static int ScreenHeight { get; set; } = 720;
        public static int PlaceholderDepth { get; set; } = 4;
        public static float FrameSeconds { get; set; } = 1f / 60f;
        public static bool PrintLogs { get; set; } = true;
        public static bool QuitOnEndOfInput { get; set; } = true;
        public static TextWriter Output { get; set; } = Console.Out;

        public static bool QuitRequested { get; set; }

        private static readonly object printLock = new object();

        public static void Print(string line)
        {
            lock (printLock) Output.WriteLine(line);
        }

        // ---- running

        public static void LoadScene(string name) => SceneManagement.SceneManager.LoadScene(name);

        // builds objects outside any scene load with the life cycle held back until the builder returns (prefabs, test set-ups)
        public static void Build(Action build) => SceneManagement.SceneManager.Build(build);

        public static void SetPlaceholder(GameObject go, bool placeholder) => go.placeholder = placeholder;

        // takes an object out of the scene as a prefab: no life cycle, not found, kept by scene loads; Instantiate copies it in
        public static void MakePrefab(GameObject go)
        {
            go.transform.SetParent(null, false);
            Engine.ChangeActivity(go, () => go.asset = true);
        }

        public static bool IsPlaceholder(GameObject go) => go.placeholder;

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !QuitRequested; i++) Frame();
        }

        private static void Frame()
        {
            double start = Time.realtimeSinceStartup;
            Engine.Frame();
            var rest = FrameSeconds - (Time.realtimeSinceStartup - start);
            if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
        }

        // runs frames until Application.Quit (or `quit`, or the end of the input), taking commands between frames
        public static void Run(TextReader input = null)
        {
            input = input ?? Console.In;
            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string l;
                while ((l = input.ReadLine()) != null) lines.Add(l);
                lines.Add(null);
            }) { IsBackground = true };
            reader.Start();
            while (!QuitRequested)
            {
                if (lines.TryTake(out var line))
                {
                    if (line == null) { if (QuitOnEndOfInput) break; continue; }
                    Command(line);
                }
                if (!QuitRequested) Frame();
            }
        }

        // one command, returning what was printed meanwhile (tests)
        public static string Execute(string command)
        {
            var saved = Output;
            var sw = new StringWriter();
            lock (printLock) Output = sw;
            try { Command(command); }
            finally { lock (printLock) Output = saved; }
            return sw.ToString();
        }

        // a fresh engine: no objects, coroutines, scene or time; settings stay
        public static void Reset()
        {
            Engine.Reset();
            SceneManagement.SceneManager.Reset();
            Time.Reset();
            PlayerPrefs.Reset();
            Resources.Reset();
            QuitRequested = false;
        }

        // ---- commands

        private static void Command(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            int sp = line.IndexOf(' ');
            string verb = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            try
            {
                switch (verb)
                {
                    case "show": Print(Show(Unquote(rest))); break;
                    case "click": ClickAt(rest); break;
                    case "hold": { SplitFirst(rest, out var p, out var t); Click(Target(p), Number(t)); break; }
                    case "toggle": ToggleAt(Target(Unquote(rest))); break;
                    case "tap": TapText(rest); break;
                    case "type": TypeText(rest); break;
                    case "wait": Wait(Number(rest)); break;
                    case "until": Until(rest); break;
                    case "quit": QuitRequested = true; break;
                    default: Print("unknown command: " + verb + " (show, click [X Y Z], hold, tap, type, toggle, wait, until, quit)"); break;
                }
            }
            catch (DriverException e) { Print(verb + ": " + e.Message); }
            catch (Exception e) { Debug.LogException(e); }
        }

        private sealed class DriverException : Exception { public DriverException(string m) : base(m) { } }

        private static float Number(string s) =>
            float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : throw new DriverException("bad number '" + s + "'");

        private static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;

        // a leading quoted or single-word path, then the rest
        private static void SplitFirst(string s, out string first, out string rest)
        {
            if (s.StartsWith("\""))
            {
                int end = s.IndexOf('"', 1);
                if (end < 0) throw new DriverException("unclosed quote");
                first = s.Substring(1, end - 1);
                rest = s.Substring(end + 1).Trim();
            }
            else
            {
                int sp = s.IndexOf(' ');
                first = sp < 0 ? s : s.Substring(0, sp);
                rest = sp < 0 ? "" : s.Substring(sp + 1).Trim();
            }
        }

        private static GameObject Target(string path)
        {
            if (path.Length == 0) throw new DriverException("no path");
            var go = path.Contains('[') ? Indexed(path) : GameObject.Find(path);
            if (go == null) throw new DriverException("no active object " + path);
            return go;
        }

        // a path whose steps may name the n-th active namesake (from 1), as in buttonsPanel/buttonPrefab(Clone)[3]/button
        private static GameObject Indexed(string path)
        {
            GameObject found = null;
            IEnumerable<GameObject> level = Engine.SceneObjects(false);
            foreach (var step in path.Trim('/').Split('/'))
            {
                int open = step.EndsWith("]") ? step.LastIndexOf('[') : -1;
                string name = open < 0 ? step : step.Substring(0, open);
                int n = open < 0 ? 1 : int.Parse(step.Substring(open + 1, step.Length - open - 2));
                found = level.Where(g => g.name == name && g.activeInHierarchy).Skip(n - 1).FirstOrDefault();
                if (found == null) return null;
                level = found.transform.children.Select(t => t.gameObject);
            }
            return found;
        }

        public static string PathOf(GameObject go)
        {
            var parts = new List<string>();
            for (var t = go.transform; t != null; t = t.parentT) parts.Add(t.gameObject.name);
            parts.Reverse();
            return string.Join("/", parts);
        }

        // the active hierarchy, one object a line: path [components] and texts, input and toggle state
        public static string Show(string path = null)
        {
            var sb = new StringBuilder();
            IEnumerable<GameObject> objects;
            if (string.IsNullOrEmpty(path)) objects = Engine.SceneObjects(false);
            else objects = Engine.Subtree(Target(path), false);
            foreach (var go in objects)
            {
                sb.Append(PathOf(go)).Append(" [");
                sb.Append(string.Join(", ", go.components.Where(c => !(c is Transform) && !c.destroyed)
                    .Select(c => c.GetType().Name + (c is Behaviour b && !b.enabled ? "(off)" : ""))));
                sb.Append(']');
                foreach (var c in go.components)
                {
                    if (Read(c, "text") is string text) sb.Append(" text=\"").Append(text.Replace("\n", "\\n")).Append('"');
                    if (Read(c, "isOn") is bool on) sb.Append(" isOn=").Append(on);
                    if (Read(c, "interactable") is bool i && !i) sb.Append(" interactable=False");
                    if (c is Animator a) sb.Append(a.Described());
                }
                if (GUI.drawn.TryGetValue(go, out var drawn))
                    foreach (var (text, button) in drawn) sb.Append(button ? " button=\"" : " text=\"").Append(text.Replace("\n", "\\n")).Append('"');
                sb.AppendLine();
            }
            return sb.ToString().TrimEnd('\n', '\r');
        }

        private static object Read(Component c, string member)
        {
            try
            {
                var p = c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public);
                if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(c);
                return c.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public)?.GetValue(c);
            }
            catch (Exception) { return null; }
        }

        // the first object from go upwards with an active handler of T gets the event, as EventSystems does
        private static bool Dispatch<T>(GameObject go, Action<T> call) where T : class
        {
            for (var t = go.transform; t != null; t = t.parentT)
            {
                var handlers = t.gameObject.components.Where(c => c is T && !c.destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToArray();
                if (handlers.Length == 0) continue;
                foreach (var h in handlers) call(h as T);
                return true;
            }
            return false;
        }

        private static PointerEventData Pointer() => new PointerEventData(EventSystem.current);

        // hold: the pointer stays down for SECONDS of frames before it is released (a long tap)
        private static void Click(GameObject go, float hold = 0f)
        {
            // Unlike Unity, where the EventSystem raycasts from the pointer position to choose the
            // object, these events go straight to the named object and then up its parents. The
            // click fires after pointer up without checking that the pointer is still over the
            // pressed object.
            var e = Pointer();
            Dispatch<IPointerDownHandler>(go, h => h.OnPointerDown(e));
            Wait(hold);
            Dispatch<IPointerUpHandler>(go, h => h.OnPointerUp(e));
            if (!Dispatch<IPointerClickHandler>(go, h => h.OnPointerClick(e))) Print("click: nothing handles a click on " + PathOf(go));
        }

        // click PATH X Y Z: a tap on the object's point X Y Z (its own space), seen through the main camera
        private static void ClickAt(string rest)
        {
            var w = rest.Split(' ');
            if (w.Length < 4 || !w.Skip(w.Length - 3).All(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
            {
                Click(Target(Unquote(rest)));
                return;
            }
            var go = Target(Unquote(string.Join(" ", w.Take(w.Length - 3))));
            var p = w.Skip(w.Length - 3).Select(Number).ToArray();
            var camera = Camera.main ?? throw new DriverException("no main camera");
            // Unity's Input.mousePosition can only be read, but this stub lets the driver set it,
            // so handlers see the tapped point.
            Input.mousePosition = camera.WorldToScreenPoint(go.transform.TransformPoint(new Vector3(p[0], p[1], p[2])));
            Click(go);
        }

        // tap PATH TEXT: a touch on the first TEXT in the Text at PATH; the raycast filters under it pick who gets the click.
        // On an object whose OnGUI drew a button TEXT, that button is pressed: GUI.Button returns true in the next pass, which
        // runs here (the input event), so the frame after it shows the outcome.
        private static void TapText(string rest)
        {
            SplitFirst(rest, out var path, out var word);
            word = Unquote(word);
            var go = Target(path);
            if (GUI.drawn.TryGetValue(go, out var drawn) && drawn.Contains((word, true))) { GUI.pressed.Add((go, word)); Frame(); return; }
            var label = go.components.OfType<Text>().FirstOrDefault() ?? throw new DriverException("no Text on " + PathOf(go));
            int i = label.text.IndexOf(word, StringComparison.Ordinal);
            var verts = label.cachedTextGenerator.verts;
            if (i < 0 || i * 4 + 2 >= verts.Count) throw new DriverException("no \"" + word + "\" shown in " + PathOf(go));
            var local = (verts[i * 4].position + verts[i * 4 + 2].position) * 0.5f;
            var screen = (Vector2)label.rectTransform.TransformPoint(local);
            foreach (var target in Engine.Subtree(go, false))
                if (target.components.OfType<ICanvasRaycastFilter>().Any(f => f.IsRaycastLocationValid(screen, null))) { Click(target); return; }
            throw new DriverException("nothing takes a tap on \"" + word + "\" in " + PathOf(go));
        }

        private static void ToggleAt(GameObject go)
        {
            var toggle = go.GetComponent<Toggle>();
            if (toggle == null) throw new DriverException("no Toggle on " + PathOf(go));
            toggle.OnPointerClick(Pointer());
        }

        private static void TypeText(string rest)
        {
            SplitFirst(rest, out var path, out var text);
            var go = Target(path);
            var field = go.GetComponent<InputField>();
            var slider = field == null ? go.GetComponent<Slider>() : null;
            // a slider is dragged to the value typed
            if (slider != null) { slider.value = Number(Unquote(text)); return; }
            if (field == null) throw new DriverException("no InputField or Slider on " + PathOf(go));
            field.OnPointerClick(Pointer());
            if (!field.isFocused) throw new DriverException(PathOf(go) + " is not interactable");
            field.text = Unquote(text);
            field.DeactivateInputField();
        }

        private static void Wait(float seconds)
        {
            var end = Time.realtimeSinceStartup + seconds;
            while (!QuitRequested && Time.realtimeSinceStartup < end) Frame();
        }

        // runs frames until an active text shows TEXT (default 10 seconds)
        private static void Until(string rest)
        {
            float seconds = 10f;
            var words = rest.Split(' ');
            if (words.Length > 1 && float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out var s))
            {
                seconds = s;
                rest = rest.Substring(0, rest.LastIndexOf(' ')).Trim();
            }
            var text = Unquote(rest);
            var end = Time.realtimeSinceStartup + seconds;
            while (!QuitRequested)
            {
                var found = FindText(text);
                if (found != null) { Print("until: \"" + text + "\" at " + found); return; }
                if (Time.realtimeSinceStartup >= end) { Print("until: timeout waiting for \"" + text + "\""); return; }
                Frame();
            }
        }

        public static string FindText(string text)
        {
            foreach (var go in Engine.SceneObjects(false))
                foreach (var c in go.components)
                    if (Read(c, "text") is string t && t.Contains(text)) return PathOf(go);
            return null;
        }
    }
}
