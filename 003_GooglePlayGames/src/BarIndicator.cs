/*
 * Sizes the first child's RectTransform to a fraction of this element's width, the fraction being
 * currentValue / maxValue capped at 1. SetProgress stores the values and resizes at once, and any
 * later change to this element's dimensions resizes again, so the bar follows layout changes. The
 * child and own RectTransform lookups are cached on first use.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BarIndicator : UIBehaviour
{
    private RectTransform _thisRectTransform;
    private RectTransform _indicatorLine;
    private long _maxValue;
    private double _currentValue;
    
    protected RectTransform IndicatorLine { get { return _indicatorLine ?? (_indicatorLine = (RectTransform)transform.GetChild(0));} }

    protected RectTransform ThisRectTransform { get { return _thisRectTransform ?? (_thisRectTransform = GetComponent<RectTransform>());}}

    protected override void OnRectTransformDimensionsChange()
    {
        base.OnRectTransformDimensionsChange();

        RecalculateSizes();
    }

    public virtual void SetProgress(long maxValue, double currentValue)
    {
        _maxValue = maxValue;
        _currentValue = currentValue;

        RecalculateSizes();
    }

    private void RecalculateSizes()
    {
        // With maxValue zero nothing is resized, so the bar keeps whatever width it had before.
        if (_maxValue == 0)
        {
            return;
        }

        if (ThisRectTransform == null)
        {
            Debug.LogWarning("ThisRectTransform is null!");
        } else
        {

            var width = ThisRectTransform.rect.width;

            var ratio = _maxValue == 0
                ? 0f
                : ((float) _currentValue / _maxValue);
            // Overfill is cut to full width: max 100 with current 150 gives 1.5, clamped to 1.
            if (ratio > 1)
            {
                ratio = 1;
            }
            if (IndicatorLine == null)
            {
                Debug.LogWarning("IndicatorLine is null");
            } else
            {
                IndicatorLine.sizeDelta = new Vector2((float) (width*ratio), IndicatorLine.sizeDelta.y);
            }
        }
    }
}
