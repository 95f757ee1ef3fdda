/*
 * Top-panel price label that takes currency sprites from the top-panel atlas and abbreviates large
 * Talls amounts. Other currencies, and Talls below 10000, use the base formatting.
 */
using UnityEngine;

public class TopPanelDialogPrice : DialogPrice
{
    /// <summary>
    /// Stored by both Initialize overloads so UpdateValue knows whether abbreviation applies.
    /// </summary>
    private ECurrencyType currencyType;

    protected override Sprite LoadSprite(ECurrencyType currency)
    {
        return AtlasUtils.GetToPanelCurrency(currency);
    }

    public override void Initialize(ECurrencyType currency, int value, bool addHint)
    {
        currencyType = currency;
        base.Initialize(currency, value, addHint);
    }

    public override void Initialize(ECurrencyType currency, float value, bool addHint)
    {
        currencyType = currency;
        base.Initialize(currency, value, addHint);
    }

    public override void UpdateValue(float value)
    {
        if (currencyType != ECurrencyType.Talls || value < 10000)
        {
            base.UpdateValue(value);
        }
        else
        {
            // Large float Talls amounts are truncated to int and formatted by the int overload.
            UpdateValue((int)value);
        }
    }
    
    public override void UpdateValue(int value)
    {
        if (currencyType != ECurrencyType.Talls || value < 10000)
        {
            base.UpdateValue(value);
        }
        else
        {
            // Divisions truncate, so 12,345,678 shows 12M and 2,500,000 shows 2500K. Amounts from
            // 10,000 to 999,999 fall back to the base formatting.
            if (value >= 10000000)
            {
                int curValue = value / 1000000;
                Text.text = curValue + "M";
            }
            else if (value >= 1000000)
            {
                int curValue = value / 1000;
                Text.text = curValue + "K";
            }
            else
            {
                base.UpdateValue(value);
            }
        }
    }
}
