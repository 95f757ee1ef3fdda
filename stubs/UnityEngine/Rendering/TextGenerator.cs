// Stand-in for the Unity engine: text layout with a fixed-pitch font model (half an em per character).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public int fontSize;
        public float lineSpacing;
        public TextAnchor textAnchor;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    public class TextGenerator
    {
        private readonly List<UIVertex> _verts = new List<UIVertex>();
        private readonly List<UILineInfo> _lines = new List<UILineInfo>();

        public IList<UIVertex> verts => _verts;
        public IList<UILineInfo> lines => _lines;
        public int vertexCount => _verts.Count;
        public int lineCount => _lines.Count;

        /// <summary>
        /// The font is never consulted: every character is half the font size wide, whereas Unity
        /// measures each glyph of the given font.
        /// </summary>
        private static float CharWidth(TextGenerationSettings s) => Math.Max(1, s.fontSize) * 0.5f;
        private static int LineHeight(TextGenerationSettings s) => (int)Math.Ceiling(Math.Max(1, s.fontSize) * 1.15f);

        // start index of each line: breaks at '\n' and, when the width is bounded, before the word that overflows
        private static List<int> BreakLines(string text, TextGenerationSettings s)
        {
            var starts = new List<int> { 0 };
            var perLine = s.generationExtents.x > 0 ? Math.Max(1, (int)(s.generationExtents.x / CharWidth(s))) : int.MaxValue;
            int lineStart = 0, lastSpace = -1;
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n') { starts.Add(lineStart = i + 1); lastSpace = -1; continue; }
                if (text[i] == ' ') lastSpace = i;
                if (i - lineStart + 1 > perLine && text[i] != ' ')
                {
                    lineStart = lastSpace > lineStart ? lastSpace + 1 : i;
                    starts.Add(lineStart);
                    lastSpace = -1;
                }
            }
            return starts;
        }

        public float GetPreferredHeight(string text, TextGenerationSettings settings)
        {
            var n = BreakLines(text ?? "", settings).Count;
            return LineHeight(settings) * (n + (n - 1) * (settings.lineSpacing - 1));
        }

        public float GetPreferredWidth(string text, TextGenerationSettings settings)
        {
            var longest = 0;
            foreach (var line in (text ?? "").Split('\n')) longest = Math.Max(longest, line.Length);
            return longest * CharWidth(settings);
        }

        // four vertices per character (top-left, top-right, bottom-right, bottom-left) in the rect's space
        public bool Populate(string text, TextGenerationSettings settings)
        {
            text ??= "";
            _verts.Clear();
            _lines.Clear();
            var starts = BreakLines(text, settings);
            float w = CharWidth(settings), h = LineHeight(settings), advance = h * settings.lineSpacing;
            float left = -settings.generationExtents.x * settings.pivot.x;
            float top = settings.generationExtents.y * (1 - settings.pivot.y);
            for (var l = 0; l < starts.Count; l++)
            {
                _lines.Add(new UILineInfo { startCharIdx = starts[l], height = (int)h });
                var end = l + 1 < starts.Count ? starts[l + 1] : text.Length;
                float y = top - l * advance;
                for (var i = starts[l]; i < end; i++)
                {
                    float x = left + (i - starts[l]) * w;
                    _verts.Add(new UIVertex { position = new Vector3(x, y) });
                    _verts.Add(new UIVertex { position = new Vector3(x + w, y) });
                    _verts.Add(new UIVertex { position = new Vector3(x + w, y - h) });
                    _verts.Add(new UIVertex { position = new Vector3(x, y - h) });
                }
            }
            return true;
        }
    }
}
