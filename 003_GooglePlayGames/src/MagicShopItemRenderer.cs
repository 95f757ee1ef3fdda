/*
 * Draws one magic shop spell. It shows the icon, a localized name coloured by rarity and a mana
 * cost coloured by the MANA_REQUIRED flag. Up to three description lines follow: phase, class and
 * subclass. Last come the spell's action description and its price.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagicShopItemRenderer : AbstractShopItemRenderer<ShopMagicContentResponseItemDTO>
{
    [SerializeField] protected Sprite StandardSprite;
    [SerializeField] protected Sprite WhiteMagicSprite;
    [SerializeField] protected Sprite BlackMagicSprite;
    [SerializeField] protected Sprite AstralMagicSprite;

    [SerializeField] protected Text ManaCostLabel;
    [SerializeField] protected DialogPrice ManaCostValue;

    protected override void UpdateView(ShopMagicContentResponseItemDTO data)
    {
        UpdateGeneralInfo(data);
        
        ShowThingPrice(data.Price);
    }

    private void UpdateGeneralInfo(ShopMagicContentResponseItemDTO data)
    {
        // Rarity is cast once and reused for both the icon and the name colour.
        var rarity = (EThingRarity)data.Rarity;

        InteractiveIconUtils.LoadSpellIcon(Icon, data.SpellId, rarity, (ESpellSide)data.Side, data.CanUse, StandardSprite, WhiteMagicSprite, BlackMagicSprite, AstralMagicSprite);

        NameLabel.text = ResourceStrings.GetString("spells.spell" + data.SpellId + ".name");
        NameLabel.color = ThingsHelper.GetTextColorByRarity(rarity);

        ManaCostLabel.text = ResourceStrings.GetString("messages.shop.manacost") + ":";
        // CanUse flags mark which requirements fail, so a failing mana check turns the label and
        // the value red together.
        if (ThingsHelper.IsRequired(data.CanUse, ERequiredUseThingConditions.MANA_REQUIRED))
        {
            ManaCostLabel.color = ColorConsts.IndicateAsCantUseColor;
            ManaCostValue.InitializeAsManaCost(data.ManaCost, ColorConsts.IndicateAsCantUseColor);
        }
        else
        {
            ManaCostLabel.color = DefaultTextColor;
            ManaCostValue.InitializeAsManaCost(data.ManaCost, DefaultTextColor);
        }

        // Phase 1, 2 and 3 choose move, combat or any phase. Any other value leaves the id as
        // string.Empty.
        var phaseResourceId = string.Empty;
        switch (data.Phase)
        {
            case 1:
                phaseResourceId = "magic.required_phase.move_phase";
                break;
            case 2:
                phaseResourceId = "magic.required_phase.combat_phase";
                break;
            case 3:
                phaseResourceId = "magic.required_phase.any_phase";
                break;
        }
        var usedDescriptionTextFields = new bool[DescriptionTextControls.Count];
        // The phase line is always requested first, so it takes its place before the class lines.
        ShowText(true, ref usedDescriptionTextFields, ResourceStrings.GetString(phaseResourceId), false);

        if (data.RequiredClass != null)
        {
            ShowText(true, ref usedDescriptionTextFields,
                    ResourceStrings.GetString("character.params.class_label") +
                    ": " + ResourceStrings.GetString("character.params.class." + data.RequiredClass),
                    ThingsHelper.IsRequired(data.CanUse, ERequiredUseThingConditions.CLASS_REQUIRED));                    
        }

        // The subclass key combines class and level, for example class 3 at level 2 gives
        // "character.params.class.subclass.3.2".
        if (data.RequiredClass != null && data.RequiredMinClassLevel != null)
        {
            ShowText(true, ref usedDescriptionTextFields,
                    ResourceStrings.GetString("character.params.subclass_label") + ": " +
                    ResourceStrings.GetString("character.params.class.subclass." + data.RequiredClass + "." + data.RequiredMinClassLevel),
                    ThingsHelper.IsRequired(data.CanUse, ERequiredUseThingConditions.SUBCLASS_REQUIRED));
        }

        // With at most three lines requested here, unused description controls are hidden.
        SetActive(DescriptionTextControls, usedDescriptionTextFields);

        // Three leading spaces indent the first line of the description.
        StringDescriptionText.text = "   " + DynamicHintHelper.PrepareActionDescription(ResourceStrings.GetString("spells.spell" + data.SpellId + ".description"), data.ActionEffect);
    }
}
