/*
 * Builds hint text for actions. PrepareActionDescription splits a template on $effect and
 * $textvalue placeholders and replaces each one with a formatted effect value or a localized
 * string from the description message. The Duration and Recharge helpers format turn counts.
 * Counts from int.MaxValue - 100 upward show as "∞" or as an end-of-combat string, and counts that
 * fail the positive check give null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Transport.Messages.Common.Descriptions.Effects;
using UnityEngine;

public static class DynamicHintHelper
{
    /// <summary>
    /// The capture group makes Regex.Split keep each placeholder as its own part. One optional
    /// digit and an optional % are matched, so "$effect2%" is one token, while "$textvalue%" leaves
    /// the "%" as literal text.
    /// </summary>
    private static readonly Regex ActionDescriptionRegex = new Regex("(\\$effect[\\d]?[%]?|\\$textvalue[\\d]?)");

    /// <summary>
    /// Gives the effect at index as its minimum value, or as "min – max" when a variable effect has
    /// different bounds, with % after each number when isPercent is set. For example, a variable
    /// effect with 5 and 10 in percent gives "5% – 10%". A null list, an index past the end,
    /// WithoutEffect or an unknown type gives an empty string.
    /// </summary>
    private static string BuildActionEffectString(IList<ActionEffectDescriptionMessageItem> effectItems, int index, bool isPercent)
	{
        if (effectItems != null && index < effectItems.Count)
        {
            bool inPercents = isPercent;
            var i = effectItems[index];
            switch ((EActionEffectType)i.EffectType)
            {
                case EActionEffectType.WithoutEffect:
                    return string.Empty;
                case EActionEffectType.WithPermanentEffect:
                    return i.MinEffect + (inPercents ? "%" : string.Empty);
                case EActionEffectType.WithVariableEffect:
                    if (i.MinEffect != i.MaxEffect)
                    {
                        return  i.MinEffect + (inPercents ? "%" : string.Empty) + " – " + i.MaxEffect + (inPercents ? "%" : string.Empty);        
                    }
                    return i.MinEffect + (inPercents ? "%" : string.Empty);
            }
        }
        return string.Empty;
	}

	/// <summary>
	/// Looks up the key at index through ResourceStrings.GetString; a null list or an index past
	/// the end gives an empty string.
	/// </summary>
	private static string BuildTextItemString(IList<string> textItems, int index)
	{
		return textItems != null && index < textItems.Count ? ResourceStrings.GetString(textItems[index]) : string.Empty;
	}

	public static string PrepareActionDescription(string template, ActionEffectDescriptionMessage descriptionMessage)
	{
        StringBuilder builder = new StringBuilder();

        string[] parts = ActionDescriptionRegex.Split(template);
        foreach (string part in parts)
        {
            // Split returns empty parts when a placeholder starts or ends the template or two
            // placeholders touch; these parts add nothing.
            if (part != string.Empty)
			{
                // Any part starting with "$" is handled as a placeholder, and one that matches no
                // case below, such as "$effect5", appends nothing. descriptionMessage is read only
                // here.
                if (part.StartsWith("$", StringComparison.Ordinal))
                {
                    switch (part)
                    {
                    case "$effect":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 0, false));
                        break;
                        
                    case "$effect%":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 0, true));
                        break;
                        
                    case "$effect2":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 1, false));
                        break;
                        
                    case "$effect2%":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 1, true));
                        break;
                        
                    case "$effect3":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 2, false));
                        break;
                        
                    case "$effect3%":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 2, true));
                        break;
                        
                    case "$effect4":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 3, false));
                        break;
                        
                    case "$effect4%":
                        builder.Append(BuildActionEffectString(descriptionMessage.ActionEffectItems, 3, true));
                        break;
                        
                    case "$textvalue":
                        builder.Append(BuildTextItemString(descriptionMessage.TextItems, 0));
                        break;
                        
                    case "$textvalue2":
                        builder.Append(BuildTextItemString(descriptionMessage.TextItems, 1));
                        break;
                        
                    case "$textvalue3":
                        builder.Append(BuildTextItemString(descriptionMessage.TextItems, 2));
                        break;
                        
                    case "$textvalue4":
                        builder.Append(BuildTextItemString(descriptionMessage.TextItems, 3));
                        break;
                    }
                }
                else
                {
                    builder.Append(part);
                }
            }
        }
        return builder.ToString();
	}

    /// <summary>
    /// Values match the raw EffectType numbers carried in the message, 1 to 3.
    /// </summary>
    private enum EActionEffectType
    {
        WithoutEffect = 1,
        WithPermanentEffect = 2,
        WithVariableEffect = 3
    }

    /// <summary>
    /// Lifted comparisons on int? are false for null, so null, zero and negative values give null.
    /// For example, 3 gives "3".
    /// </summary>
    public static string DurationToString(int? duration)
    {
        if (duration > 0)
            return duration < int.MaxValue - 100 ? duration.ToString() : "∞";
        return null;
    }

    /// <summary>
    /// Same ranges as DurationToString, but the number is followed by the declined word for turns,
    /// and very large values give the localized end-of-combat text.
    /// </summary>
    public static string DurationToLongString(int? duration)
    {
        if (duration > 0)
            return duration < int.MaxValue - 100 ? duration + " " + ResourceStrings.Declination((int)duration, "declination.turn") : ResourceStrings.GetString("combat.gui.combatstates.endCombatDuration");
        return null;
    }

    /// <summary>
    /// Shows one less than the stored value, so null and anything up to 1 give null, 3 gives "2",
    /// and values from int.MaxValue - 100 upward give "∞".
    /// </summary>
    public static string RechargeToString(int? recharge)
    {
        if (recharge > 1)
            return recharge < int.MaxValue - 100 ? ((int)recharge - 1).ToString() : "∞";
        return null;
    }

    /// <summary>
    /// Long form of RechargeToString: 4 gives "3" followed by the declined turn word for 3, and
    /// very large values give the end-of-combat text.
    /// </summary>
    public static string RechargeToLongString(int? recharge)
    {
        if (recharge > 1)
            return recharge < int.MaxValue - 100 ? ((int)recharge - 1) + " " + ResourceStrings.Declination((int)recharge - 1, "declination.turn") : ResourceStrings.GetString("combat.gui.combatstates.endCombatDuration");
        return null;
    }

    /// <summary>
    /// Picks a formatter by icon type. A RECHARGE of 1 gives null because it is shown one lower,
    /// and any other type prints the raw number.
    /// </summary>
    public static string GetTextValue(EActionParamIconType type, int value)
    {
        switch (type)
        {
            case EActionParamIconType.RECHARGE:
                return RechargeToString(value);
            case EActionParamIconType.DURATION:
                // DURATION goes through DurationToString, so it is shown as stored and 1
                // gives "1".
                return DurationToString(value);
            default:
                return value.ToString();
        }
    }
}
