// Stand-in for the Unity engine: UI graphics (Text, Image, RawImage) keep what the code reads back.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // the mesh a graphic would hand to the canvas; nothing is drawn, so it holds nothing
    public class VertexHelper
    {
        private readonly System.Collections.Generic.List<UIVertex> m_Vertices = new System.Collections.Generic.List<UIVertex>();

        public int currentVertCount => m_Vertices.Count;

        public void AddVert(UIVertex vertex) => m_Vertices.Add(vertex);

        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = m_Vertices[i];

        public void SetUIVertex(UIVertex vertex, int i) => m_Vertices[i] = vertex;

        public void Clear() => m_Vertices.Clear();
    }

    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        private static readonly VertexHelper s_VertexHelper = new VertexHelper();

        private Color m_Color = Color.white;
        private bool m_VertsDirty = true;

        public virtual Color color
        {
            get => m_Color;
            set { if (m_Color != value) { m_Color = value; SetVerticesDirty(); } }
        }

        public bool raycastTarget { get; set; } = true;

        public RectTransform rectTransform => transform as RectTransform;

        // geometry is rebuilt at once while active, otherwise when enabled again
        public virtual void SetVerticesDirty()
        {
            m_VertsDirty = true;
            if (IsActive()) UpdateGeometry();
        }

        public virtual void SetLayoutDirty()
        {
            if (IsActive() && rectTransform != null) LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }

        protected virtual void UpdateGeometry()
        {
            m_VertsDirty = false;
            OnPopulateMesh(s_VertexHelper);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_VertsDirty) UpdateGeometry();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            SetVerticesDirty();
        }

        /// <summary>
        /// This body only clears the helper, so no graphic ever has vertices here; Unity's Graphic
        /// adds a four-vertex quad over the rect, tinted with the graphic's colour.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic, ILayoutElement
    {
        private string m_Text = string.Empty;
        private Font m_Font;
        private int m_FontSize = 14;
        private float m_LineSpacing = 1f;
        private TextGenerator m_TextCache, m_TextCacheForLayout;

        public virtual string text
        {
            get => m_Text;
            set
            {
                value ??= string.Empty;
                if (m_Text == value) return;
                m_Text = value;
                SetVerticesDirty();
                SetLayoutDirty();
            }
        }

        public Font font { get => m_Font; set { m_Font = value; SetVerticesDirty(); } }
        public int fontSize { get => m_FontSize; set { m_FontSize = value; SetVerticesDirty(); } }
        public float lineSpacing { get => m_LineSpacing; set { m_LineSpacing = value; SetVerticesDirty(); } }
        /// <summary>
        /// This is a plain property, so changing the alignment marks nothing dirty; Unity's Text
        /// setter redraws the text and marks its layout for rebuild.
        /// </summary>
        public TextAnchor alignment { get; set; }

        public TextGenerator cachedTextGenerator => m_TextCache ??= new TextGenerator();
        public TextGenerator cachedTextGeneratorForLayout => m_TextCacheForLayout ??= new TextGenerator();

        public TextGenerationSettings GetGenerationSettings(Vector2 extents) => new TextGenerationSettings
        {
            font = m_Font, fontSize = m_FontSize, lineSpacing = m_LineSpacing, textAnchor = alignment,
            generationExtents = extents, pivot = rectTransform != null ? rectTransform.pivot : new Vector2(0.5f, 0.5f)
        };

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            var size = rectTransform != null ? rectTransform.rect.size : Vector2.zero;
            cachedTextGenerator.Populate(m_Text, GetGenerationSettings(size));
            // The generator is filled, but no glyph is copied into the helper, so the text mesh
            // stays empty; Unity's Text adds a quad for each visible character.
            toFill.Clear();
        }

        public virtual float preferredWidth =>
            cachedTextGeneratorForLayout.GetPreferredWidth(m_Text, GetGenerationSettings(Vector2.zero));

        public virtual float preferredHeight =>
            cachedTextGeneratorForLayout.GetPreferredHeight(m_Text,
                GetGenerationSettings(new Vector2(rectTransform != null ? rectTransform.rect.width : 0, 0)));

        public virtual float minWidth => 0;
        public virtual float minHeight => 0;
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }

        private Sprite m_Sprite;
        private float m_FillAmount = 1f;

        public Sprite sprite
        {
            get => m_Sprite;
            set { if (m_Sprite != value) { m_Sprite = value; SetVerticesDirty(); SetLayoutDirty(); } }
        }

        public Type type { get; set; }
        public bool fillCenter { get; set; } = true;
        /// <summary>
        /// The value is clamped as in Unity, but a new amount marks nothing dirty, while Unity's
        /// setter redraws the image.
        /// </summary>
        public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

        // one sprite pixel per canvas unit at 100 pixels per unit
        private Vector2 NativeSize => m_Sprite == null ? Vector2.zero : m_Sprite.rect.size * (100f / m_Sprite.pixelsPerUnit);

        public void SetNativeSize()
        {
            if (m_Sprite == null || rectTransform == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = NativeSize;
        }

        public virtual float minWidth => 0;
        public virtual float minHeight => 0;
        public virtual float preferredWidth => NativeSize.x;
        public virtual float preferredHeight => NativeSize.y;
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
    }

    public class RawImage : MaskableGraphic
    {
        private Texture m_Texture;

        public Texture texture
        {
            get => m_Texture;
            set { if (m_Texture != value) { m_Texture = value; SetVerticesDirty(); } }
        }
    }
}
