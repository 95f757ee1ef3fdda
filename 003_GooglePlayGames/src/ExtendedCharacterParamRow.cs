/*
 * Extends a character parameter row with a coloured delta after the value, plus an arrow indicator
 * that can hide itself after four seconds. InitializeExtended first fills the row through the base
 * Initialize in Simple mode, so no sign or value colour is applied there. It then restyles the
 * value when the delta is non-zero, and shows or hides the delta text and the indicator wrapper.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ExtendedCharacterParamRow : CharacterParamRow
{
	private static readonly string PositiveParamColorStr = Color32Convertor.Convert(ColorConsts.PositiveParamColor);
	private static readonly string NegativeParamColorStr = Color32Convertor.Convert(ColorConsts.NegativeParamColor);

	private Color32? _defaultTextColor;

	[SerializeField]
	protected Text ParamDeltaText;
	[SerializeField]
	protected Font StandardFont;
	[SerializeField]
	protected Font BoldFont;

	[SerializeField]
	protected Transform ParamChangeIndicatorWrapper;
	[SerializeField]
	protected Image ParamChangeIndicatorImage;
	[SerializeField]
	protected Text ParamChangeIndicatorValueText;

	public void InitializeExtended(ECharacterParamRowType paramRowType, ECharacterParamType paramType, int value, int index, int deltaParam = 0, int indicate = 0, bool needOffIndicate = false, string paramLabel = null, int? additionalValue = null)
	{
		Initialize(ECharacterParamRowType.Simple, paramType, value, index, paramLabel, additionalValue);
		if (_defaultTextColor == null)
		{
			_defaultTextColor = (Color32)ParamValue.color;
		}
		// For example, deltaParam 3 gives "(+3)" in the positive colour and -2 gives "(-2)", where
		// the minus comes from the number itself. The value also switches to the bold font.
		if (deltaParam != 0)
		{
			string colorText = deltaParam > 0 ? PositiveParamColorStr : NegativeParamColorStr;
			string sign = deltaParam > 0 ? "+" : string.Empty;
			ParamValue.color = deltaParam > 0 ? ColorConsts.PositiveParamColor : ColorConsts.NegativeParamColor;
			ParamDeltaText.text = "(<color=" + colorText + ">" + sign + deltaParam + "</color>)";
			ParamValue.font = BoldFont;
			ParamValue.lineSpacing = 0.9f;
		}
		if (ParamDeltaText != null)
		{
		    ParamDeltaText.enabled = deltaParam != 0;
		}
		// The indicator follows the same pattern, with an up arrow for a positive value and a down
		// arrow for a negative one. With needOffIndicate set, it is switched off after a delay.
		if (indicate != 0)
		{
			string colorText = indicate > 0 ? PositiveParamColorStr : NegativeParamColorStr;
			ParamChangeIndicatorImage.sprite = indicate > 0 ? AtlasUtils.GetIncreaseArrow() : AtlasUtils.GetDecreaseArrow();
			string sign = indicate > 0 ? "+" : string.Empty;
			ParamChangeIndicatorValueText.text = Math.Abs(indicate).ToString();
			ParamChangeIndicatorValueText.text = "(<color=" + colorText + ">" + sign + indicate + "</color>)";
			if (needOffIndicate)
			{
				StartCoroutine(OffIndicate());
			}
		}

		// With indicate 0, the wrapper is hidden and the arrow and text keep whatever they held
		// before.
		ParamChangeIndicatorWrapper.gameObject.SetActive(indicate != 0);
	}

	/// <summary>
	/// Captures the wrapper before waiting and deactivates it after four seconds. It exits at once
	/// if no wrapper is assigned.
	/// </summary>
	private IEnumerator OffIndicate()
	{
        GameObject go;
	    if (ParamChangeIndicatorWrapper != null) {
	        go = ParamChangeIndicatorWrapper.gameObject;
	    }
	    else {
            yield break;
	    }

	    yield return new WaitForSeconds(4);

        if (go != null)
        {
            go.SetActive(false);
        }
	}
}
