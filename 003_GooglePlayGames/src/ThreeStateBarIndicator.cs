/*
 * A bar indicator that also picks the bar's sprite from the fill ratio before the base class sizes
 * it. A ratio of two thirds or more shows FullSprite, one third or more shows MiddleSprite, and
 * anything lower shows NearEmptySprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThreeStateBarIndicator : BarIndicator
{
    private Image _indicatorLineImage;
    public Sprite FullSprite;
    public Sprite MiddleSprite;
    public Sprite NearEmptySprite;

    private Image IndicatorLineImage
    {
        get
        {
            if (_indicatorLineImage == null)
            {
                _indicatorLineImage = IndicatorLine.GetComponent<Image>();
            }
            return _indicatorLineImage;
        }
    }

    public override void SetProgress(long maxValue, double currentValue)
    {

        // Double division, so 50 of 100 gives 0.5 and MiddleSprite. With maxValue 0, a positive
        // value gives infinity and FullSprite while 0 gives NaN and NearEmptySprite. The base
        // class then skips resizing.
        var ratio = currentValue / maxValue;

        if (ratio >= 2.0/3.0)
        {
            IndicatorLineImage.sprite = FullSprite;
        }
        else if (ratio >= 1.0/3.0)
        {
            IndicatorLineImage.sprite = MiddleSprite;
        }
        else
        {
            IndicatorLineImage.sprite = NearEmptySprite;
        }


        base.SetProgress(maxValue, currentValue);
    }
}
