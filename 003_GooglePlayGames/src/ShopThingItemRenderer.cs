/*
 * Draws one tradeable thing in the shop. UpdateView runs three stages in order: general info
 * (icon, name and up to three requirement lines), parameter rows, then price. It then sets the
 * counter and notification icon. Fourteen parameter rows form a pool shared through a bool array.
 * For weapons with complete damage data, slot 0 is switched to a dedicated damage row. Items
 * without added parameters show a localized text description instead of rows.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using Transport.Messages.Common.User;

public class ShopThingItemRenderer : AbstractShopItemRenderer<IThingTradeItem>
{
    [SerializeField] protected Image NotificationIcon;
    [SerializeField] protected CharacterParamRow DamageRow;
    [SerializeField] protected CharacterParamRow CharacterParamRow1;
    [SerializeField] protected CharacterParamRow CharacterParamRow2;
    [SerializeField] protected CharacterParamRow CharacterParamRow3;
    [SerializeField] protected CharacterParamRow CharacterParamRow4;
    [SerializeField] protected CharacterParamRow CharacterParamRow5;
    [SerializeField] protected CharacterParamRow CharacterParamRow6;
    [SerializeField] protected CharacterParamRow CharacterParamRow7;
    [SerializeField] protected CharacterParamRow CharacterParamRow8;
    [SerializeField] protected CharacterParamRow CharacterParamRow9;
    [SerializeField] protected CharacterParamRow CharacterParamRow10;
    [SerializeField] protected CharacterParamRow CharacterParamRow11;
    [SerializeField] protected CharacterParamRow CharacterParamRow12;
    [SerializeField] protected CharacterParamRow CharacterParamRow13;
    [SerializeField] protected CharacterParamRow CharacterParamRow14;

    private IList<CharacterParamRow> _characterParamRows;

    private ThingNamesTextAssetBundleManager _namesTextAssetBundleManager;

    /// <summary>
    /// base.Awake must run first, because it builds the description pool that UpdateGeneralInfo
    /// uses.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        _namesTextAssetBundleManager = DependencyContainer.GetContainer().Resolve<ThingNamesTextAssetBundleManager>();

        _characterParamRows = new List<CharacterParamRow>
                                  {
                                      CharacterParamRow1, CharacterParamRow2, CharacterParamRow3,
                                      CharacterParamRow4, CharacterParamRow5, CharacterParamRow6, CharacterParamRow7,
                                      CharacterParamRow8, CharacterParamRow9, CharacterParamRow10, CharacterParamRow11,
                                      CharacterParamRow12, CharacterParamRow13, CharacterParamRow14
                                  };
    }

    protected override void UpdateView(IThingTradeItem thingTradeItem)
    {
        UpdateGeneralInfo(thingTradeItem);
        UpdateParamsInfo(thingTradeItem);
        ShowThingPrice(thingTradeItem.Price);

        // The counter is set again with true after UpdateGeneralInfo set it with false.
        if (thingTradeItem.Quantity > 0)
        {
            Icon.SetCounter(thingTradeItem.Quantity, true);
        }

        Unity3DHelper.SetActive(NotificationIcon, thingTradeItem.ShowNotificationIcon);
    }

    private void UpdateParamsInfo(IThingTradeItem thingTradeItem)
    {
        var usedParamFields = new bool[_characterParamRows.Count];

        var thingInfo = thingTradeItem.ThingInfo;

        // bonusIndex is passed to each shown row and moves forward across all parameters of this
        // item.
        var bonusIndex = 0;

        var thingParams = thingInfo.AddedParams;
        if (thingParams != null)
        {
            // A damage row is only used when the subtype is a weapon and min damage, max damage
            // and range are all present.
            if (ThingsHelper.IsWeapon((EThingSubType)thingInfo.SubType) && thingParams.MinDamage != null && thingParams.MaxDamage != null && thingParams.Range != null)
            {
                // Putting DamageRow into slot 0 lets the shared SetActive call control it, and
                // hiding row 1 keeps both rows from showing at once.
                _characterParamRows[0] = DamageRow;
                CharacterParamRow1.gameObject.SetActive(false);
                // MaxDamage travels as the row's additional value, so one row shows the whole
                // damage range.
                SetParameter(ECharacterParamType.DAMAGE, ref usedParamFields, ref bonusIndex, thingParams.MinDamage, thingParams.MaxDamage);
                SetParameter(ECharacterParamType.RANGE, ref usedParamFields, ref bonusIndex, thingParams.Range);
            }
            else
            {
                _characterParamRows[0] = CharacterParamRow1;
                DamageRow.gameObject.SetActive(false);
            }
            // Call order sets which row each parameter takes. Null and zero parameters take no
            // row.
            SetParameter(ECharacterParamType.STRENGTH, ref usedParamFields, ref bonusIndex, thingParams.Strength);
            SetParameter(ECharacterParamType.REACTION, ref usedParamFields, ref bonusIndex, thingParams.Reaction);
            SetParameter(ECharacterParamType.CONSTITUTION, ref usedParamFields, ref bonusIndex, thingParams.Constitution);
            SetParameter(ECharacterParamType.DEXTERITY, ref usedParamFields, ref bonusIndex, thingParams.Dexterity);
            SetParameter(ECharacterParamType.INTELLIGENCE, ref usedParamFields, ref bonusIndex, thingParams.Intelligence);
            SetParameter(ECharacterParamType.WISDOM, ref usedParamFields, ref bonusIndex, thingParams.Wisdom);
            SetParameter(ECharacterParamType.LUCK, ref usedParamFields, ref bonusIndex, thingParams.Luck);
            SetParameter(ECharacterParamType.STAMINA, ref usedParamFields, ref bonusIndex, thingParams.AddStamina);
            SetParameter(ECharacterParamType.ARMOR, ref usedParamFields, ref bonusIndex, thingParams.Armor);
            SetParameter(ECharacterParamType.WHITE_MAGIC_PROTECTION, ref usedParamFields, ref bonusIndex, thingParams.WhiteMagicProtection);
            SetParameter(ECharacterParamType.BLACK_MAGIC_PROTECTION, ref usedParamFields, ref bonusIndex, thingParams.BlackMagicProtection);
            SetParameter(ECharacterParamType.ASTRAL_MAGIC_PROTECTION, ref usedParamFields, ref bonusIndex, thingParams.AstralMagicProtection);
            //Скрывает описание вещи если есть параметры
            StringDescriptionText.gameObject.SetActive(false);
        }
        else
        {
            // A null description hides the text object and leaves its old text in place.
            var description = _namesTextAssetBundleManager.GetThingDescription(thingInfo.ThingId);
            var descriptionExist = description != null;
            if (descriptionExist)
            {
                StringDescriptionText.text = "   " + description;
            }
            StringDescriptionText.gameObject.SetActive(descriptionExist);
        }

        // Rows never taken in this pass are hidden, including every row when AddedParams is null.
        SetActive(_characterParamRows, usedParamFields);
        
    }

    /// <summary>
    /// Only non-null, non-zero values take a row. addValue goes to the row as its additional value.
    /// </summary>
    private void SetParameter(ECharacterParamType paramType, ref bool[] usedFields, ref int index, int? value, int? addValue = null)
    {
        if (value != null && value != 0)
        {
            var characterParamRow = Unity3DHelper.GetUnusedComponent<CharacterParamRow>(_characterParamRows, ref usedFields);
            if (characterParamRow != null)
            {
                characterParamRow.Initialize(ECharacterParamRowType.ColoredParamWithoutSign, paramType, (int)value, index, additionalValue: addValue);
                index++;
                // The index cycles 0,1,2,3,4,0, so the sixth shown parameter receives 0 again.
                if (index > 4)
                {
                    index = 0;
                }
            }
        }
    }

    private void UpdateGeneralInfo(IThingTradeItem thingTradeItem)
    {
        //Иконка
        var thingInfo = thingTradeItem.ThingInfo;
        // CanUse goes to the icon as well, along with image, subtype, rarity and level.
        Icon.DisplayThing(thingInfo.Image, (EThingSubType)thingInfo.SubType, (EThingRarity)thingInfo.Rarity, thingInfo.Level, thingTradeItem.CanUse, null);

        if (thingTradeItem.Quantity > 0)
        {
            Icon.SetCounter(thingTradeItem.Quantity, false);
        }

        //Имя
        NameLabel.text = _namesTextAssetBundleManager.GetThingName(thingInfo.ThingId);
        NameLabel.color = ThingsHelper.GetTextColorByRarity((EThingRarity)thingInfo.Rarity);

        //Текст под именем...
        var usedDescriptionTextFields = new bool[DescriptionTextControls.Count];
        //...одной или двух руками
        var handType = ThingsHelper.GetHandType((EThingSubType)thingInfo.SubType);
        // Only one-handed and two-handed weapons add a line. Other hand types add none.
        switch (handType)
        {
            case EHandType.ONE_HAND_WEAPON:
                ShowText(true, ref usedDescriptionTextFields, ResourceStrings.GetString("things.weapontype.one_hand"), false);
                break;
            case EHandType.TWO_HAND_WEAPON:
                ShowText(true, ref usedDescriptionTextFields, ResourceStrings.GetString("things.weapontype.two_hand"), false);
                break;
        }
        //...уровеь
        ShowText(thingInfo.Level != null, ref usedDescriptionTextFields, thingInfo.Level + " " + ResourceStrings.GetString("character.params.level").ToLower(), ThingsHelper.IsLevelRequired(thingTradeItem.CanUse));
        //...класс
        if (thingInfo.PreferableClassMask != null)
        {
            // The mask is decoded into classes, which are joined with ", " after the localized
            // class label.
            var classesList = ERPGClassExtension.DecodeClassMask(thingInfo.PreferableClassMask);
            var classText = ResourceStrings.GetString("character.params.class_label") + ": " + StringUtils.ListToString(classesList, item => ResourceStrings.GetString("character.params.class." + (byte)item), ", ");
            ShowText(true, ref usedDescriptionTextFields, classText, ThingsHelper.IsClassRequired(thingTradeItem.CanUse));
        }
        //...профессия
        if (thingInfo.RecipeLootabilitygroup != null)
        {
            // The profession line needs both the recipe group and the minimum profession value.
            if (thingInfo.RecipeMinProfValue != null)
            {
                ShowText(true, ref usedDescriptionTextFields, ResourceStrings.GetString("professions.craft.id_" + thingInfo.RecipeLootabilitygroup) + ": " + thingInfo.RecipeMinProfValue, ThingsHelper.IsProfessionRequired(thingTradeItem.CanUse));
            }
        }
        
        // Up to four lines can be requested for three controls. When ShowText gets no free
        // control, the extra line is dropped.
        SetActive(DescriptionTextControls, usedDescriptionTextFields);
    }
}
