// Stand-in for the Unity engine: UI layout; preferred sizes are computed and layout controllers are run.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
    }

    public interface ILayoutController
    {
        void SetLayoutHorizontal();
        void SetLayoutVertical();
    }

    public interface ILayoutGroup : ILayoutController { }

    public interface ILayoutSelfController : ILayoutController { }

    public interface ILayoutIgnorer
    {
        bool ignoreLayout { get; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        public bool ignoreLayout { get; set; }
        public float minWidth { get; set; } = -1;
        public float minHeight { get; set; } = -1;
        public float preferredWidth { get; set; } = -1;
        public float preferredHeight { get; set; } = -1;
        public float flexibleWidth { get; set; } = -1;
        public float flexibleHeight { get; set; } = -1;

        public void CalculateLayoutInputHorizontal() { }
        public void CalculateLayoutInputVertical() { }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        protected List<RectTransform> rectChildren { get; } = new List<RectTransform>();

        private Vector2 m_Min, m_Preferred;

        public float minWidth => m_Min.x;
        public float minHeight => m_Min.y;
        public float preferredWidth => m_Preferred.x;
        public float preferredHeight => m_Preferred.y;

        protected void SetLayoutInputForAxis(float min, float preferred, int axis)
        {
            m_Min[axis] = min;
            m_Preferred[axis] = Mathf.Max(min, preferred);
        }

        // collects the active children that take part in layout
        public virtual void CalculateLayoutInputHorizontal()
        {
            rectChildren.Clear();
            foreach (Transform child in transform)
            {
                if (!(child is RectTransform rt) || !child.gameObject.activeInHierarchy) continue;
                var ignore = false;
                foreach (var i in child.GetComponents<ILayoutIgnorer>()) ignore |= i.ignoreLayout;
                if (!ignore) rectChildren.Add(rt);
            }
        }

        public abstract void CalculateLayoutInputVertical();
        /// <summary>
        /// These stay empty in every group here, so children are never moved or resized; Unity's
        /// layout groups place and size their children in these calls.
        /// </summary>
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }

        // along the group's axis children add up with spacing, across it the largest wins
        protected void CalcAlongAxis(int axis, bool isVertical, float spacing)
        {
            // No padding is added to these sums, while Unity's layout groups add their padding to
            // both the min and the preferred size.
            float min = 0, preferred = 0;
            var along = (axis == 1) == isVertical;
            for (var i = 0; i < rectChildren.Count; i++)
            {
                float cMin = LayoutUtility.GetMinSize(rectChildren[i], axis), cPref = LayoutUtility.GetPreferredSize(rectChildren[i], axis);
                if (along) { min += cMin + (i > 0 ? spacing : 0); preferred += cPref + (i > 0 ? spacing : 0); }
                else { min = Mathf.Max(min, cMin); preferred = Mathf.Max(preferred, cPref); }
            }
            SetLayoutInputForAxis(min, preferred, axis);
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, false, spacing);
        }

        public override void CalculateLayoutInputVertical() => CalcAlongAxis(1, false, spacing);
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            CalcAlongAxis(0, true, spacing);
        }

        public override void CalculateLayoutInputVertical() => CalcAlongAxis(1, true, spacing);
    }

    // with no column constraint the grid is as square as it can be
    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }

        private int Columns => Mathf.Max(1, Mathf.CeilToInt(Mathf.Sqrt(rectChildren.Count)));

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            var cols = Mathf.Min(Columns, Mathf.Max(1, rectChildren.Count));
            SetLayoutInputForAxis(cellSize.x, cols * cellSize.x + (cols - 1) * spacing.x, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            // Rows come from the square column count rather than from the group's current width,
            // as they do in Unity, so a group wider or narrower than its preferred width still
            // reports this height.
            var rows = Mathf.CeilToInt(rectChildren.Count / (float)Columns);
            var h = rows * cellSize.y + Mathf.Max(0, rows - 1) * spacing.y;
            SetLayoutInputForAxis(h, h, 1);
        }
    }

    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis) => GetLayoutProperty(rect, axis, true);

        public static float GetPreferredSize(RectTransform rect, int axis) =>
            Mathf.Max(GetLayoutProperty(rect, axis, true), GetLayoutProperty(rect, axis, false));

        // among the enabled layout elements, a LayoutElement's set value outranks the others; equal ranks take the largest
        private static float GetLayoutProperty(RectTransform rect, int axis, bool min)
        {
            if (rect == null) return 0;
            float value = 0;
            var maxPriority = int.MinValue;
            foreach (var e in rect.GetComponents<ILayoutElement>())
            {
                if (e is Behaviour b && !b.isActiveAndEnabled) continue;
                // Input is recalculated at every query; in Unity the layout rebuild calculates it
                // before sizes are read, and this lookup only reads it.
                e.CalculateLayoutInputHorizontal();
                if (axis == 1) e.CalculateLayoutInputVertical();
                var v = axis == 0 ? (min ? e.minWidth : e.preferredWidth) : (min ? e.minHeight : e.preferredHeight);
                if (v < 0) continue;
                var priority = e is LayoutElement ? 1 : 0;
                if (priority > maxPriority) { maxPriority = priority; value = v; }
                else if (priority == maxPriority) value = Mathf.Max(value, v);
            }
            return value;
        }
    }

    // Unity rebuilds marked layouts before drawing; with nothing drawn the rebuild runs at once
    public static class LayoutRebuilder
    {
        private static readonly List<RectTransform> s_Pending = new List<RectTransform>();
        private static bool s_Rebuilding;

        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null) return;
            // the root is the topmost ancestor still inside layout groups
            var root = rect;
            while (root.parent is RectTransform p && p.GetComponents<ILayoutGroup>().Length > 0) root = p;
            if (!s_Pending.Contains(root)) s_Pending.Add(root);
            if (s_Rebuilding) return;
            s_Rebuilding = true;
            try
            {
                for (var pass = 0; pass < 8 && s_Pending.Count > 0; pass++)
                {
                    var batch = s_Pending.ToArray();
                    s_Pending.Clear();
                    foreach (var r in batch) if (r != null) Rebuild(r);
                }
                s_Pending.Clear();
            }
            finally { s_Rebuilding = false; }
        }

        private static void Rebuild(RectTransform rect)
        {
            // Each controller sets horizontal and then vertical before the next one is visited,
            // with no pass that calculates input first; Unity runs input calculation and setting
            // for the horizontal axis over the whole subtree before any vertical step.
            foreach (var c in rect.GetComponents<ILayoutController>())
            {
                if (c is Behaviour b && !b.isActiveAndEnabled) continue;
                c.SetLayoutHorizontal();
                c.SetLayoutVertical();
            }
            foreach (Transform child in rect)
                if (child is RectTransform rt && child.gameObject.activeInHierarchy) Rebuild(rt);
        }
    }
}
