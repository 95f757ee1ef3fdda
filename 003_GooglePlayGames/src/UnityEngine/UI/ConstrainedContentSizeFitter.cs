/*
 * A layout self-controller that sizes its RectTransform to the layout's minimum or preferred size
 * on each axis, as the built-in ContentSizeFitter does, but caps the height at maxVerticalSize.
 * During a rebuild the layout system calls SetLayoutHorizontal and then SetLayoutVertical. The
 * horizontal pass clears the tracker, so the vertical pass adds to what it registered. Enabling
 * the component or changing either fit mode marks the layout for rebuild.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine.UI
{
    public class ConstrainedContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }
        /// <summary>
        /// Applies only to the vertical axis when verticalFit is not Unconstrained. For example, a
        /// preferred height of 700 with a cap of 500 gives 500.
        /// </summary>
        [SerializeField] protected int maxVerticalSize;
        [SerializeField] protected FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] protected FitMode m_VerticalFit = FitMode.Unconstrained;
        [NonSerialized] private RectTransform m_Rect;
        private DrivenRectTransformTracker m_Tracker;
        protected ConstrainedContentSizeFitter()
        {
        }
        public FitMode horizontalFit
        {
            get { return m_HorizontalFit; }
            set
            {
                if (m_HorizontalFit != value)
                {
                    m_HorizontalFit = value;
                    SetDirty();
                }
            }
        }
        public FitMode verticalFit
        {
            get { return m_VerticalFit; }
            set
            {
                if (m_VerticalFit != value)
                {
                    m_VerticalFit = value;
                    SetDirty();
                }
            }
        }
        private RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null)
                    m_Rect = GetComponent<RectTransform>();
                return m_Rect;
            }
        }
        protected override void OnEnable()
        {
            SetDirty();
        }
        protected override void OnDisable()
        {
            m_Tracker.Clear();
        }
        private void HandleSelfFittingAlongAxis(int axis)
        {
            FitMode fitting = (axis == 0 ? horizontalFit : verticalFit);
            if (fitting == FitMode.Unconstrained)
            {
                return;
            }
            // Registers the anchor max and size delta on this axis as driven, which locks them in
            // the inspector while fitting.
            m_Tracker.Add(this, rectTransform, (axis == 0 ? DrivenTransformProperties.AnchorMaxX : DrivenTransformProperties.AnchorMaxY) | (axis == 0 ? DrivenTransformProperties.SizeDeltaX : DrivenTransformProperties.SizeDeltaY));
            Vector2 anchor = rectTransform.anchorMax;
            // Collapsing anchorMax onto anchorMin makes sizeDelta equal the real size on this
            // axis.
            anchor[axis] = rectTransform.anchorMin[axis];
            rectTransform.anchorMax = anchor;
            Vector2 size = rectTransform.sizeDelta;
            if (fitting == FitMode.MinSize)
            {
                // m_Rect has already been filled by the rectTransform getter above.
                size[axis] = LayoutUtility.GetMinSize(m_Rect, axis);
            }
            else
            {
                size[axis] = LayoutUtility.GetPreferredSize(m_Rect, axis);
            }
            if (axis == 1 && size[axis] > maxVerticalSize) {
                size[axis] = maxVerticalSize;
            }
            rectTransform.sizeDelta = size;
        }
        public void SetLayoutHorizontal()
        {
            m_Tracker.Clear();
            HandleSelfFittingAlongAxis(0);
        }
        public void SetLayoutVertical()
        {
            HandleSelfFittingAlongAxis(1);
        }
        protected void SetDirty()
        {
            // An inactive fitter skips marking; OnEnable calls this again once the fitter is
            // enabled.
            if (!IsActive())
                return;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }
    }
}
