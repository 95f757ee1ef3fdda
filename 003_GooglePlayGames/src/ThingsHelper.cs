/*
 * Static lookups over item subtypes and rarities. They cover which slots are visible, which hand a
 * weapon needs, the text and frame colour of each rarity, and whether a subtype is a weapon or can
 * be worn. It also tests ERequiredUseThingConditions flags in an int mask, using each condition's
 * numeric value directly as its bits.
 */
using UnityEngine;

public static class ThingsHelper
{
    #region Images

    /// <summary>
    /// Six armour slots. VisibleThings returns this same array instance rather than a copy, so a
    /// caller that writes into it changes it for every later caller.
    /// </summary>
    private static readonly EThingSubType[] _visibleThings =
    {
        EThingSubType.HELMET,
        EThingSubType.ARMOR,
        EThingSubType.GLOVE, 
        EThingSubType.OVERSLEEVE,
        EThingSubType.KNEECAPS, 
        EThingSubType.BOOT
    };

    public static EThingSubType[] VisibleThings
    {
        get { return _visibleThings; }
    }

    #endregion

    /// <summary>
    /// SHIELD counts as one-handed, like the one-hand weapons. The two one-hand case groups return
    /// the same value. Every unlisted subtype, including armour and jewellery, is NOT_WEAPON.
    /// </summary>
    public static EHandType GetHandType(this EThingSubType thingSubType)
    {
        switch (thingSubType)
        {
            case EThingSubType.WAND:
            case EThingSubType.KNUCKLEDUSTER:
            case EThingSubType.THROW_DAGGER:
            case EThingSubType.DAGGER:
                return EHandType.ONE_HAND_WEAPON;
            case EThingSubType.SWORD_ONE_HAND_CUT:
            case EThingSubType.SWORD_ONE_HAND_SPLIT:
            case EThingSubType.HAMMER_ONE_HAND:
            case EThingSubType.AXE_ONE_HAND:
            case EThingSubType.SHIELD:
                return EHandType.ONE_HAND_WEAPON;
            case EThingSubType.STAFF:
            case EThingSubType.SWORD_TWO_HAND:
            case EThingSubType.SPEAR_TWO_HAND_CUT:
            case EThingSubType.SPEAR_TWO_HAND_SPLIT:
            case EThingSubType.HAMMER_TWO_HAND:
            case EThingSubType.AXE_TWO_HAND:
            case EThingSubType.BOW:
                return EHandType.TWO_HAND_WEAPON;
            default:
                return EHandType.NOT_WEAPON;
        }
    }

    #region Rarity

    /// <summary>
    /// Opaque Color32 values converted implicitly to Color, so each channel becomes channel / 255.
    /// For example, 100 becomes about 0.39.
    /// </summary>
    private static readonly Color ThingRarityCommonColor = new Color32(0, 0, 0, 255);
    private static readonly Color ThingRarityFrameCommonColor = new Color32(100, 100, 100, 255);
    private static readonly Color ThingRarityCraftColor = new Color32(35, 100, 28, 255);
    private static readonly Color ThingRarityRareColor = new Color32(1, 13, 109, 255);
    private static readonly Color ThingRarityRewardColor = new Color32(154, 70, 16, 255);
    private static readonly Color ThingRarityEpicColor = new Color32(0, 0, 255, 255);
    private static readonly Color ThingRarityWarriorColor = new Color32(159, 1, 160, 255);
    private static readonly Color ThingRarityMythicalColor = new Color32(90, 12, 124, 255);
    private static readonly Color ThingRarityArtColor = new Color32(114, 22, 22, 255);
    private static readonly Color ThingRarityQuestColor = new Color32(22, 88, 81, 255);

    /// <summary>
    /// Any rarity not listed falls back to the common text colour.
    /// </summary>
    public static Color GetTextColorByRarity(EThingRarity rarity)
    {
        switch (rarity)
        {
            case EThingRarity.COMMON:
                return ThingRarityCommonColor;
            case EThingRarity.CRAFT:
                return ThingRarityCraftColor;
            case EThingRarity.RARE:
                return ThingRarityRareColor;
            case EThingRarity.REWARD:
                return ThingRarityRewardColor;
            case EThingRarity.EPIC:
                return ThingRarityEpicColor;
            case EThingRarity.WARRIOR:
                return ThingRarityWarriorColor;
            case EThingRarity.MYTHICAL:
                return ThingRarityMythicalColor;
            case EThingRarity.ART:
                return ThingRarityArtColor;
            case EThingRarity.QUEST:
                return ThingRarityQuestColor;
            default:
                return ThingRarityCommonColor;
        }
    }
    /// <summary>
    /// Only COMMON differs between frame and text, its frame using ThingRarityFrameCommonColor.
    /// Every other rarity uses its text colour for the frame.
    /// </summary>
    public static Color GetFrameColorByRarity(EThingRarity rarity)
    {
        if (rarity == EThingRarity.COMMON)
        {
            return ThingRarityFrameCommonColor;
        }

        return GetTextColorByRarity(rarity);
    }

    #endregion

    /// <summary>
    /// The same sixteen subtypes that GetHandType maps to one- or two-handed, so SHIELD counts as a
    /// weapon. The lists are kept separately, so a new weapon subtype must be added to both.
    /// </summary>
    public static bool IsWeapon(EThingSubType subType)
    {
        switch (subType)
        {
            case EThingSubType.SPEAR_TWO_HAND_SPLIT:
            case EThingSubType.AXE_TWO_HAND:
            case EThingSubType.SWORD_ONE_HAND_CUT:
            case EThingSubType.DAGGER:
            case EThingSubType.BOW:
            case EThingSubType.SHIELD:
            case EThingSubType.STAFF:
            case EThingSubType.HAMMER_ONE_HAND:
            case EThingSubType.HAMMER_TWO_HAND:
            case EThingSubType.AXE_ONE_HAND:
            case EThingSubType.SWORD_ONE_HAND_SPLIT:
            case EThingSubType.SWORD_TWO_HAND:
            case EThingSubType.SPEAR_TWO_HAND_CUT:
            case EThingSubType.WAND:
            case EThingSubType.KNUCKLEDUSTER:
            case EThingSubType.THROW_DAGGER:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Every weapon from IsWeapon plus eleven armour and jewellery subtypes, including all six
    /// VisibleThings. Any other subtype cannot be worn. This list is also kept apart from
    /// IsWeapon's and needs the same updates.
    /// </summary>
    public static bool CanThingBeWorn(EThingSubType subType)
    {
        switch (subType)
        {
            case EThingSubType.SPEAR_TWO_HAND_SPLIT:
            case EThingSubType.AXE_TWO_HAND:
            case EThingSubType.SWORD_ONE_HAND_CUT:
            case EThingSubType.DAGGER:
            case EThingSubType.BOW:
            case EThingSubType.SHIELD:
            case EThingSubType.STAFF:
            case EThingSubType.HAMMER_ONE_HAND:
            case EThingSubType.HAMMER_TWO_HAND:
            case EThingSubType.AXE_ONE_HAND:
            case EThingSubType.SWORD_ONE_HAND_SPLIT:
            case EThingSubType.SWORD_TWO_HAND:
            case EThingSubType.SPEAR_TWO_HAND_CUT:
            case EThingSubType.WAND:
            case EThingSubType.KNUCKLEDUSTER:
            case EThingSubType.THROW_DAGGER:
            case EThingSubType.HELMET:
            case EThingSubType.NECKLACE:
            case EThingSubType.ARMOR:
            case EThingSubType.GLOVE:
            case EThingSubType.OVERSLEEVE:
            case EThingSubType.BELT:
            case EThingSubType.RING:
            case EThingSubType.KNEECAPS:
            case EThingSubType.BOOT:
            case EThingSubType.RELIQUIAE:
            case EThingSubType.EARING:
                return true;
            default:
                return false;
        }
    }

    #region metods for ERequiredUseThingConditions

    /// <summary>
    /// True when any bit of the condition's value is set in the mask. A condition whose value is
    /// zero is never reported as required.
    /// </summary>
    public static bool IsRequired(
        int mask, 
        ERequiredUseThingConditions condition)
    {
        return (mask & (int)condition) > 0;
    }

    /// <summary>
    /// ORs the conditions into one mask, so the result is true when any one of them is required,
    /// not all of them. Single-condition calls bind to the public overload above, because C#
    /// prefers the non-params form.
    /// </summary>
    private static bool IsRequired(
        int mask, 
        params ERequiredUseThingConditions[] conditions)
    {
        var compareValue = 0;

        foreach (var condition in conditions)
        {
            compareValue |= (int) condition;
        }

        return (mask & compareValue) > 0;
    }

    public static bool IsLevelRequired(int canUseMask)
    {
        return IsRequired(
            canUseMask, 
            ERequiredUseThingConditions.LEVEL_REQUIRED);
    }

    /// <summary>
    /// Here "class" means any one of the seven stat requirements. For example, a mask with only
    /// LUCK_REQUIRED set returns true.
    /// </summary>
    public static bool IsClassRequired(int canUseMask)
    {
        return IsRequired(
            canUseMask, 
            ERequiredUseThingConditions.STRENGTH_REQUIRED, 
            ERequiredUseThingConditions.DEXTERITY_REQUIRED, 
            ERequiredUseThingConditions.CONSTITUTION_REQUIRED, 
            ERequiredUseThingConditions.WISDOM_REQUIRED, 
            ERequiredUseThingConditions.INTELLIGENCE_REQUIRED, 
            ERequiredUseThingConditions.LUCK_REQUIRED, 
            ERequiredUseThingConditions.REACTION_REQUIRED);
    }

    public static bool IsProfessionRequired(int canUseMask)
    {
        return IsRequired(
            canUseMask, 
            ERequiredUseThingConditions.PROFESSION_REQUIRED);
    }

    #endregion
}
