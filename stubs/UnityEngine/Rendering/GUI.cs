// Stand-in for the Unity engine: immediate-mode GUI; nothing is drawn, but the texts of each object's last OnGUI pass are kept
// for the driver's `show`, and a button the driver pressed returns true once in the next pass.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            normal.background = other.normal.background;
            fixedWidth = other.fixedWidth;
        }

        public GUIStyleState normal { get; } = new GUIStyleState();
        public float fixedWidth { get; set; }
    }

    public class GUISkin : Object
    {
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new GUISkin();

        internal static GameObject drawing;   // the object whose OnGUI runs
        internal static readonly Dictionary<GameObject, List<(string text, bool button)>> drawn = new Dictionary<GameObject, List<(string, bool)>>();
        internal static readonly HashSet<(GameObject, string)> pressed = new HashSet<(GameObject, string)>();

        private static void Draw(string text, bool button)
        {
            if (drawing == null || text == null) return;
            if (!drawn.TryGetValue(drawing, out var list)) drawn[drawing] = list = new List<(string, bool)>();
            list.Add((text, button));
        }

        public static bool Button(Rect position, string text) { Draw(text, true); return pressed.Remove((drawing, text)); }
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, text);
        public static void Label(Rect position, string text) => Draw(text, false);
        public static void Label(Rect position, string text, GUIStyle style) => Draw(text, false);
        public static void Box(Rect position, string text, GUIStyle style) => Draw(text, false);

        /// <summary>
        /// The given scroll position comes back unchanged, while Unity returns it moved by whatever
        /// scrolling the user did in this pass.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) =>
            scrollPosition;

        public static void EndScrollView() { }
    }
}
