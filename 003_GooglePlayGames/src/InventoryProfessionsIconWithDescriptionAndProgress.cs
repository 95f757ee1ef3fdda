
/*
 * Profession entry in an icon-with-description list that adds a progress bar and a "current / max"
 * text. The data overload shows the indicator when the profession is present; otherwise it greys
 * the icon and hides its counter. UpdateIndicator and HideIndicator change the bar's state
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryProfessionsIconWithDescriptionAndProgress : CounteredIconWithDescription
{
    #region Properties
    [SerializeField]
    protected GameObject ProfessionIndicatorWrapper;

    [SerializeField]
    protected BarIndicator ProgressIndicator;

    [SerializeField]
    protected Text IndicatorText;
    #endregion

    public override void Initialize(Sprite icon, int counter, bool forceShowCounter, string label)
    {
        base.Initialize(icon, counter, forceShowCounter, label);

        InteractiveIcon.SetFrameColor(Color.white);
        InteractiveIcon.SetInteractable(true);
    }

    public override void Initialize(IconWithDescriptionData data)
    {
        base.Initialize(data);
        // Direct cast: any IconWithDescriptionData that is not ProfessionDescriptionData throws
        // InvalidCastException here.
        var profData = (ProfessionDescriptionData)(data);

        if (profData.ProfessionPresent)
        {
            ProfessionIndicatorWrapper.SetActive(true);
            InteractiveIcon.SetIconColor(Color.white);
            var upper = profData.MaxIndicatorValue;
            
            ProgressIndicator.SetProgress(upper, profData.CurrentIndicatorValue);

            // Whole values, or a current value approximately equal to the max, print without
            // decimals. For example, 12.345 of 50 prints "12.35 / 50", and 50 of 50 prints "50 /
            // 50".
            var format = profData.IsIntValue || Mathf.Approximately((float)profData.CurrentIndicatorValue, upper) ? "0" : "0.00";
                
            IndicatorText.text = profData.CurrentIndicatorValue.ToString(format) + " / " + upper;

        }
        else
        {
            ProfessionIndicatorWrapper.SetActive(false);
            InteractiveIcon.SetIconColor(UserMenuSkillPanelContent.DisabledColor);
            InteractiveIcon.SetCounter(null, false);
        }        
    }

    /// <summary>
    /// Moves only the bar; IndicatorText keeps whatever text Initialize last wrote.
    /// </summary>
    public void UpdateIndicator(long maxValue, double currentValue)
    {
        ProgressIndicator.SetProgress(maxValue, currentValue);
        ProfessionIndicatorWrapper.SetActive(true);
    }

    public void HideIndicator()
    {
        ProfessionIndicatorWrapper.SetActive(false);
    }
}
