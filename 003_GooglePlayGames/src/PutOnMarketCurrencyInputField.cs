/*
 * A price entry for one currency, with min and max buttons, that clamps every value to bounds
 * scaled by the current quantity. It keeps both the total shown in the text field and the per-unit
 * price derived from it, so changing Quantity rebuilds the total from the unit price. Typed text
 * is parsed and clamped, and is rewritten when out of range. Writes made by the code set a flag so
 * that the text-changed callback ignores them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PutOnMarketCurrencyInputField : MonoBehaviour
{
    /// <summary>
    /// True only while UpdateInputFieldValue writes the text, so OnInputTextValueChanged skips
    /// those writes.
    /// </summary>
    private bool _directSetValue;

    private float _minValue;
    private float _maxValue;

    private float _currentValue;

    /// <summary>
    /// The per-unit price: the unrounded total divided by the quantity. The Quantity setter uses it
    /// to rebuild the total.
    /// </summary>
    private float _singleCurrentValue = 0;

    private int _quantity = 1;

    [SerializeField]
    protected Button MinButton;

    [SerializeField]
    protected InputField InputField;

    [SerializeField]
    protected Button MaxButton;

    [SerializeField]
    protected Image CurrencyImage;

    #region initialization

    protected void Awake()
    {
        InputField.onValueChanged.AddListener(OnInputTextValueChanged);

        // The buttons apply the bound for the whole quantity; for example, a min of 1.5 with
        // quantity 3 gives 4.5.
        MinButton.onClick.AddListener(() => ApplyValue(_minValue*_quantity));
        MaxButton.onClick.AddListener(() => ApplyValue(_maxValue*_quantity));
    }

    #endregion


    #region values

    [Serializable]
    public class OnValueChangedEvent : UnityEvent<float>
    {
    }

    public OnValueChangedEvent OnValueChanged = new OnValueChangedEvent();

    public void Initialize(string label, ECurrencyType currencyType, float minValue, float? maxValue, float initializeValue)
    {
        CurrencyImage.sprite = AtlasUtils.GetCurrency(currencyType);

        ResourceStrings.LocalizeText(MinButton.GetComponentInChildren<Text>(), "messages.confirmsprice.market.put_on_market.elements.minprice");
        ResourceStrings.LocalizeText(MaxButton.GetComponentInChildren<Text>(), "messages.confirmsprice.market.put_on_market.elements.maxprice");

        _minValue = minValue;

        // A positive maximum is used; a null, zero or negative one becomes 999.
        _maxValue = maxValue.HasValue && maxValue.GetValueOrDefault()> 0 ? maxValue.GetValueOrDefault() : 999;

        ApplyValue(initializeValue);
    }

    public int Quantity
    {
        get { return _quantity; }
        set
        {
            _quantity = value;

            // For example, a unit price of 2.5 and a new quantity of 4 give 10, which is then
            // clamped to the scaled bounds; a quantity of 0 gives 0.
            ApplyValue(_singleCurrentValue*_quantity);
        }
    }

    #endregion

    #region overrides

    private void OnInputTextValueChanged(string text)
    {
        if (!_directSetValue)
        {
            float newValue;
            if (float.TryParse(text, out newValue))
            {
                float correctedValue;
                if (IsValueValid(newValue, out correctedValue))
                {
                    UpdateCurrentValue(newValue);
                }
                else
                {
                    UpdateInputFieldValue(correctedValue);
                    UpdateCurrentValue(correctedValue);
                }
            }
            else
            {
                // Unparsable or empty text counts as 0 and leaves the field's text as it is.
                // GetValue then rejects it whenever the scaled minimum is above 0.
                UpdateCurrentValue(0);
            }
        }
    }

    private void UpdateCurrentValue(float value)
    {
        // When the new value is about equal to the current one, nothing changes and no event
        // fires.
        if (!Mathf.Approximately(_currentValue, value))
        {
            // The total is stored rounded to two decimals, but the unit price is taken from the
            // unrounded value. A zero quantity keeps the previous unit price.
            _currentValue = System.Convert.ToSingle(Math.Round(value, 2));

            if (_quantity != 0)
                _singleCurrentValue = value/_quantity;

            FireValueChanged(_currentValue);
        }
    }

    private void ApplyValue(float newValue)
    {
        float correctedValue;
        IsValueValid(newValue, out correctedValue);
        UpdateInputFieldValue(correctedValue);
        UpdateCurrentValue(correctedValue);
    }

    private bool IsValueValid(float value, out float newValue)
    {
        // The value and both scaled bounds are rounded to two decimals, and a value about equal to
        // a bound counts as inside. For example, min 1.5, max 10 and quantity 3 give bounds of 4.5
        // and 30, so 40 is corrected to 30 and the method returns false.
        float currentValue = System.Convert.ToSingle(Math.Round(value, 2));
        float minValue = System.Convert.ToSingle(Math.Round(_minValue * _quantity, 2));
        float maxValue = System.Convert.ToSingle(Math.Round(_maxValue * _quantity, 2));

        if (!Mathf.Approximately(currentValue, minValue) && currentValue < minValue)
        {
            newValue = minValue;
            return false;
        }

        if (!Mathf.Approximately(currentValue, maxValue) && currentValue > maxValue)
        {
            newValue = maxValue;
            return false;
        }

        newValue = currentValue;
        return true;
    }

    private void UpdateInputFieldValue(float value)
    {
        _directSetValue = true;
        InputField.text = ResourceStrings.FloatToString(value);
        _directSetValue = false;
    }

    public float? GetValue()
    {
        float correctedValue;
        // Returns null when the stored total lies outside the current bounds, as after unparsable
        // input while the minimum is above 0.
        return IsValueValid(_currentValue, out correctedValue) ? correctedValue : default(float?);
    }

    protected virtual void FireValueChanged(float newValue)
    {
        var handler = OnValueChanged;

        if (handler != null)
            handler.Invoke(newValue);
    }

    #endregion
}
