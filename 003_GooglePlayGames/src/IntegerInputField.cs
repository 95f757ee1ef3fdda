/*
 * A Unity integer box with minus and plus buttons that keeps its value inside a range. Typed text
 * and button clicks both pass through IsValueValid, which clamps to the minimum and maximum.
 * UpdateCurrentValue then stores the value and raises OnValueChanged only when it changes. Until
 * Initialize runs, both bounds are 0, so every value clamps to 0.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class IntegerInputField : MonoBehaviour
{
    [Serializable]
    public class OnValueChangedEvent : UnityEvent<int> { }

    /// <summary>
    /// Caps only the upper bound, not the lower.
    /// </summary>
    private const int MaxAbsValue = 9999;

    /// <summary>
    /// True while the code writes the box's text itself, so OnInputTextValueChanged ignores that
    /// write instead of parsing it again.
    /// </summary>
    private bool _directSetValue;
    private int _minValue;
    private int _maxValue;

    [SerializeField] protected Text LabelText;
    [SerializeField] protected Button DecrementButton;
    [SerializeField] protected InputField ValueInputField;
    [SerializeField] protected Button IncrementButton;

    private int _currentValue;
    private bool _interactable;

    public OnValueChangedEvent OnValueChanged = new OnValueChangedEvent();

    protected void Awake()
    {
        ValueInputField.onValueChanged.AddListener(OnInputTextValueChanged);

        DecrementButton.onClick.AddListener(() => OnButtonClick(-1));
        IncrementButton.onClick.AddListener(() => OnButtonClick(+1));
    }

    private void OnInputTextValueChanged(string text)
    {
        if (_directSetValue)
        {
            return;
        }

        int i = 0;
        if (Int32.TryParse(text, out i))
        {
            int newValue;
            if (IsValueValid(i, out newValue))
            {
                UpdateCurrentValue(i);
            }
            else
            {
                // Out-of-range input is replaced in the box with the clamped value. With range
                // 1..50, typing 75 rewrites the text to 50 and stores 50.
                UpdateInputFieldValue(newValue);
                UpdateCurrentValue(newValue);
            }
        }
        else
        {
            // Text that does not parse, such as an empty box or a lone minus sign, stores 0 and
            // leaves the text as it is, even when 0 is outside the range.
            UpdateCurrentValue(0);
        }
    }

    private void UpdateCurrentValue(int value)
    {
        if (_currentValue != value)
        {
            _currentValue = value;

            FireValueChanged(_currentValue);
        }
    }

    private void OnButtonClick(int delta)
    {
        ApplyValue(_currentValue + delta, false);
    }

    private void ApplyValue(int newValue, bool force)
    {
        int validatedValue;
        // Without force, an out-of-range result is dropped entirely, so plus at the maximum does
        // nothing. With force, the clamped value is written, which is how Initialize applies an
        // out-of-range start value.
        if (IsValueValid(newValue, out validatedValue) || force)
        {
            UpdateInputFieldValue(validatedValue);
            UpdateCurrentValue(validatedValue);
        }
    }

    /// <summary>
    /// Clamps the value into the range and reports whether it was already inside. With min 1 and
    /// max 50, 0 gives 1 and false, and 30 gives 30 and true.
    /// </summary>
    private bool IsValueValid(int value, out int newValue)
    {
        if (value < _minValue)
        {
            newValue = _minValue;
            return false;
        }

        if (value > _maxValue)
        {
            newValue = _maxValue;
            return false;
        }

        newValue = value;
        return true;
    }

    private void UpdateInputFieldValue(int value)
    {
        // The flag wraps the text write so the field's onValueChanged listener skips this change.
        _directSetValue = true;

        ValueInputField.text = value.ToString();

        _directSetValue = false;
    }

    public void Initialize(string label, int minValue, int? maxValue, int initializeValue)
    {
        _minValue = minValue;
        // A null maxValue means 9999, and a larger one is cut down; for example 20000 becomes
        // 9999.
        _maxValue = maxValue ?? MaxAbsValue;
        _maxValue = Mathf.Min(_maxValue, MaxAbsValue);

        ResourceStrings.LocalizeText(LabelText, label);

        ApplyValue(initializeValue, true);

        // When the range allows only the start value, interaction is turned off; nothing in this
        // class turns it back on.
        if (_minValue == initializeValue && _maxValue == initializeValue)
        {
            Interactable = false;
        }
    }

    public int? GetValue()
    {
        int newValue;
        // Returns null when the stored value lies outside the range. For example, with min 1,
        // emptying the box stores 0 and this returns null.
        return IsValueValid(_currentValue, out newValue) ? newValue : (int?) null;
    }

    protected virtual void FireValueChanged(int newValue)
    {
        var handler = OnValueChanged;
        if (handler != null)
        {
            handler.Invoke(newValue);
        }
    }

    public bool Interactable
    {
        get { return _interactable; }
        set
        {
            _interactable = value;

            Unity3DHelper.SetActive(DecrementButton, value);
            Unity3DHelper.SetActive(IncrementButton, value);
            ValueInputField.interactable = value;
        }
    }
}
