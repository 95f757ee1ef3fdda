/*
 * Fills a hint dialog for a quick-button action, either a spell or a dodge, from a server hint
 * response, and builds the action buttons from the response's action mask. InitializeDialog copies
 * the ids, can-use mask, context window, tab and caller-supplied price into fields, then branches
 * on the hint type to one of two view builders before creating the action panel. Each builder
 * switches on only the sections the message has data for, numbering parameter rows with a local
 * Row counter. The SetActionButtons override adds a learn-magic cost panel when a price is
 * present. Button clicks are forwarded through OnSpellHintDialogButtonClick with the spell id and
 * a quantity of 1.
 */
using System;
using DarkTonic.MasterAudio;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Hints;
using UnityEngine;
using UnityEngine.UI;

public class ContextQuickButtonHintDialog : ActionHintBase<ContextQuickButtonHintDialogParams> {

    #region Fields

    [SerializeField] protected Image IconImage;

    [SerializeField] protected Text NameText;

    [SerializeField] protected Text PhaseLabelText;

    [SerializeField] protected Text UseCostLabelText;

    [SerializeField] protected PricePanel UseCostPricePanel;
    
    [SerializeField] protected Transform RequiredClassWrapper;

    [SerializeField] protected Text RequiredClassLabelText;

    [SerializeField] protected Text RequiredClassValueText;

    [SerializeField] protected Transform RequiredSubClassWrapper;

    [SerializeField] protected Text RequiredSubClassLabelText;

    [SerializeField] protected Text RequiredSubClassValueText;

    [SerializeField] protected CharacterParamRow SchoolMagic;

    [SerializeField] protected CharacterParamRow CastChance;

    [SerializeField] protected CharacterParamRow EffectDuration;

    [SerializeField] protected CharacterParamRow RechargeDuration;

    [SerializeField] protected CharacterParamRow Rating;

    [SerializeField] protected Text DescriptionText;

    [SerializeField] protected Transform CanCastSpellByMovementPointsWrapper;

    [SerializeField] protected Image CanCastSpellByMovementPointsImage;

    [SerializeField] protected Text CanCastSpellByMovementPointsText;

    [SerializeField] protected Transform QuantityAndCostWrapper;

    [SerializeField] protected Text CostLabelText;

    [SerializeField] protected PricePanel PricePanel;

    [SerializeField] protected Transform QuickButtonCharacteristisWrapper;

    //params
    protected EHintType HintType;

    protected Int32 Id;

    protected Int32? SubId;

    protected Int32? TabId;

    /// <summary>
    /// Requirement flags from the server, tested with ThingsHelper.IsRequired; a set flag draws the
    /// matching cost or class row in the can't-use colour and is passed back unchanged with every
    /// button click.
    /// </summary>
    protected Int32 CanUse;

    /// <summary>
    /// Comes from the dialog params, not from the message, and may be null; it is used for every
    /// action type by GetActionPrice.
    /// </summary>
    private UserCashMessage _price;

    #endregion

    public event OnHintDialogButtonClick OnSpellHintDialogButtonClick;

    public EThingContextWindow ContextWindow { get; set; }

    protected override void InitializeDialog(ContextQuickButtonHintDialogParams dialogParams) {
        ContextQuickButtonHintResponseMessage message = dialogParams.Message;

        // Hint types other than SPELL and DODGE skip both view builders and get only the action
        // panel.
        HintType = (EHintType)message.HintType;
        Id = message.Id;
        // Dodge variant id used for the dodge icon and resource keys; a null value is read as 0
        // there.
        SubId = message.SubId;
        ContextWindow = dialogParams.ContextWindow;
        TabId = dialogParams.TabId;
        CanUse = message.CanUseMask;
        _price = dialogParams.Price;

        switch (HintType) {
            case EHintType.SPELL:
                UpdateSpellView(message);
                break;
            case EHintType.DODGE:
                UpdateDodgeView(message);
                break;
        }
        
        // Runs for every hint type, after the view has been filled.
        CreateActionPanel(message.ActionsMask);
    }

    /// <summary>
    /// Resource keys are built from SubId, e.g. SubId 3 reads "dodges.dodge3.name" and
    /// "dodges.dodge3.description".
    /// </summary>
    private void UpdateDodgeView(ContextQuickButtonHintResponseMessage message) {

        //icon
        IconImage.sprite = AtlasUtils.GetQuickButtonSprite(EQuickButtonType.DODGE, SubId.GetValueOrDefault(), 0);

        //name
        NameText.text = ResourceStrings.GetString("dodges.dodge" + SubId.GetValueOrDefault() + ".name");

        //description
        DescriptionText.text = DynamicHintHelper.PrepareActionDescription(ResourceStrings.GetString("dodges.dodge" + SubId.GetValueOrDefault() + ".description"), message.ActionEffectMessage);

        //dodge phase
        String phaseKey = String.Empty;
        // Phases 1, 2 and 3 map to move, combat and any phase; any other value leaves phaseKey
        // empty, and that empty key is still passed to LocalizeText at the end.
        switch (message.Phase) {
            case 1:
                phaseKey = "dodges.required_phase.move_phase";
                break;
            case 2:
                phaseKey = "dodges.required_phase.combat_phase";
                break;
            case 3:
                phaseKey = "dodges.required_phase.any_phase";
                break;
        }

        // dodge use cost
        UseCostLabelText.text = ResourceStrings.GetString("dodges.use_cost") + ": ";
        UseCostPricePanel.InitializeAsActionCost(message.Manacost, message.Staminacost, message.Expowercost);

        // Row starts at 1 and is incremented after each row that is shown, e.g. with both duration
        // and recharge present they get rows 1 and 2 and Row ends at 3.
        Int32 Row = 1;

        //effect duration
        if (message.ActionEffectMessage.Duration != null) {
            EffectDuration.Initialize(ECharacterParamType.EFFECT_DURATION, DynamicHintHelper.DurationToLongString(message.ActionEffectMessage.Duration), Row++);
            EffectDuration.gameObject.SetActive(true);
        }

        //effect recharge
        if (message.Recharge != null) {
            String rechargeValue = DynamicHintHelper.RechargeToLongString(message.Recharge);
            // RechargeToLongString can return null, in which case no recharge row is activated.
            if (rechargeValue != null) {
                RechargeDuration.Initialize(ECharacterParamType.RECHARGE, rechargeValue, Row++);
                RechargeDuration.gameObject.SetActive(true);
            }
        }

       
        // The characteristics section is activated only if at least one row was added above.
        if (Row > 1) {
            QuickButtonCharacteristisWrapper.gameObject.SetActive(true);
        }

        ResourceStrings.LocalizeText(PhaseLabelText, phaseKey);
    }

    /// <summary>
    /// Resource keys are built from the spell Id, e.g. Id 12 reads "spells.spell12.name"; the phase
    /// mapping matches the dodge view but uses the "magic" keys.
    /// </summary>
    private void UpdateSpellView(ContextQuickButtonHintResponseMessage message) {

        //icon
        IconImage.sprite = AtlasUtils.GetQuickButtonSprite(EQuickButtonType.SPELL, Id, 0);

        //name
        NameText.text = ResourceStrings.GetString("spells.spell" + Id + ".name");

        //description
        DescriptionText.text = DynamicHintHelper.PrepareActionDescription(ResourceStrings.GetString("spells.spell" + Id + ".description"), message.ActionEffectMessage);

        //spell phase
        String phaseKey = String.Empty;
        switch (message.Phase) {
            case 1:
                phaseKey = "magic.required_phase.move_phase";
                break;
            case 2:
                phaseKey = "magic.required_phase.combat_phase";
                break;
            case 3:
                phaseKey = "magic.required_phase.any_phase";
                break;
        }
        ResourceStrings.LocalizeText(PhaseLabelText, phaseKey);

        
        Int32 Row = 1;

        //section with dynamic content so set it as active unconditionally
        this.QuickButtonCharacteristisWrapper.gameObject.SetActive(true);

        // A null Side is read as 0; SchoolMagic is initialized, and Row advanced, only for the
        // three known schools, yet the row is activated below in every case.
        switch ((ESpellSide)message.Side.GetValueOrDefault()) {
            case ESpellSide.SPELL_SCHOOL_WHITE:
                SchoolMagic.Initialize(ECharacterParamType.SCHOOL_MAGIC_WHITE, ResourceStrings.GetString("magic.name.white"), Row++);
                break;
            case ESpellSide.SPELL_SCHOOL_BLACK:
                SchoolMagic.Initialize(ECharacterParamType.SCHOOL_MAGIC_BLACK, ResourceStrings.GetString("magic.name.black"), Row++);
                break;
            case ESpellSide.SPELL_SCHOOL_ASTRAL:
                SchoolMagic.Initialize(ECharacterParamType.SCHOOL_MAGIC_ASTRAL, ResourceStrings.GetString("magic.name.astral"), Row++);
                break;
        }
        SchoolMagic.gameObject.SetActive(true);

        // magic use cost
        UseCostLabelText.text = ResourceStrings.GetString("messages.shop.manacost") + ": ";
        
        // When the mana requirement flag is set, the whole use cost is drawn in the can't-use
        // colour.
        Boolean showAsCantUse = ThingsHelper.IsRequired(CanUse, ERequiredUseThingConditions.MANA_REQUIRED);

        if (!showAsCantUse) {
            UseCostPricePanel.InitializeAsActionCost(message.Manacost, message.Staminacost, message.Expowercost);
        } else {
            UseCostPricePanel.InitializeAsActionCost(message.Manacost, message.Staminacost, message.Expowercost, ColorConsts.IndicateAsCantUseColor);
        }
        
        //cast chance
        CastChance.Initialize(ECharacterParamType.CAST_PROBABILITY, message.Probability + "%", Row++);
        CastChance.gameObject.SetActive(true);

        //effect duration
        if (message.ActionEffectMessage.Duration != null) {
            EffectDuration.Initialize(ECharacterParamType.EFFECT_DURATION, DynamicHintHelper.DurationToLongString(message.ActionEffectMessage.Duration), Row++);
            EffectDuration.gameObject.SetActive(true);
        }
        
        //rating
        Rating.Initialize(ECharacterParamRowType.ColoredParamWithSign, ECharacterParamType.RANK, message.AddRank.GetValueOrDefault(), Row);
        Rating.gameObject.SetActive(true);
        
        //required class
        if (message.RequiredClass != null) {
            RequiredClassLabelText.text = ResourceStrings.GetString("character.params.class_label") + ":";
            RequiredClassValueText.text = ResourceStrings.GetString("character.params.class." + message.RequiredClass.GetValueOrDefault());
            if (ThingsHelper.IsRequired(CanUse, ERequiredUseThingConditions.CLASS_REQUIRED)) {
                RequiredClassLabelText.color = ColorConsts.IndicateAsCantUseColor;
                RequiredClassValueText.color = ColorConsts.IndicateAsCantUseColor;
            }
            RequiredClassWrapper.gameObject.SetActive(true);

            //required subclass
            if (message.RequiredMinClassLevel != null) {
                RequiredSubClassLabelText.text = ResourceStrings.GetString("character.params.subclass_label") + ":";
                // The subclass key combines class and level, e.g. class 2 with minimum level 1
                // reads "character.params.class.subclass.2.1".
                RequiredSubClassValueText.text = ResourceStrings.GetString("character.params.class.subclass." + message.RequiredClass.GetValueOrDefault() + "." + message.RequiredMinClassLevel.GetValueOrDefault());

                if (ThingsHelper.IsRequired(CanUse, ERequiredUseThingConditions.SUBCLASS_REQUIRED)) {
                    RequiredSubClassLabelText.color = ColorConsts.IndicateAsCantUseColor;
                    RequiredSubClassValueText.color = ColorConsts.IndicateAsCantUseColor;
                }

                RequiredSubClassWrapper.gameObject.SetActive(true);
            }
        }

        // Only an explicit true shows the movement-points note; null or false leave that wrapper
        // untouched.
        if (message.CanCastByMovementPoints != null) {
            if (message.CanCastByMovementPoints.GetValueOrDefault()) {
                this.CanCastSpellByMovementPointsImage.sprite = AtlasUtils.GetMovementTimeUnitsIcon();
                ResourceStrings.LocalizeText(CanCastSpellByMovementPointsText, "magic.can_cast_spell_by_movement_points");
                CanCastSpellByMovementPointsWrapper.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Adds the cost panel for learning magic, but only when a price was supplied with the dialog
    /// params.
    /// </summary>
    protected override void SetActionButtons(ActionMaskParser actionMask) {
        base.SetActionButtons(actionMask);
        if (actionMask.IsLearnMagic) {
            if (this._price != null) {
                this.ShowQuantityPanel(actionMask);
            }
        }
    }

    /// <summary>
    /// Chooses the cost label by the learn-magic flag and fills PricePanel with the six currency
    /// amounts from _price; there is no quantity input in this dialog.
    /// </summary>
    private void ShowQuantityPanel(ActionMaskParser actionMask) {
        if (actionMask.IsLearnMagic) {
            CostLabelText.text = ResourceStrings.GetString("messages.shop.cost_learn_magic") + ":";
        } else {
            CostLabelText.text = ResourceStrings.GetString("messages.shop.cost") + ":";
        }
        PricePanel.UpdatePrice(this._price.Talls, this._price.Gold, this._price.ArtCrystals, this._price.Warrior, this._price.Trophy, this._price.Relicts);
        QuantityAndCostWrapper.gameObject.SetActive(true);
    }

    /// <summary>
    /// Every button sends the spell Id with subtype 0 and quantity 1; SubId is not passed on.
    /// </summary>
    protected override void FireActionButtonClick(EThingActionType buttonId) {
        FireSpellHintDialogButtonClick(Id, buttonId, 0, CanUse, 1);
    }

    protected override UserCashMessage GetActionPrice(EThingActionType actionType) {
        return this._price;
    }
    
    /// <summary>
    /// The delegate is copied to a local first, so a handler removed between the null check and the
    /// call cannot cause a call on null.
    /// </summary>
    protected virtual void FireSpellHintDialogButtonClick(Int32 id, EThingActionType buttonId, EThingSubType subType, Int32 canUse, Int32? quantity) {
        OnHintDialogButtonClick triggerFunction = OnSpellHintDialogButtonClick;
        if (triggerFunction != null) {
            triggerFunction(id, buttonId, subType, canUse, quantity);
        }
    }

}
