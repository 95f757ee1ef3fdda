/*
 * Abstract base for item hint dialogs, adding header, type and rarity, description,
 * quantity-and-cost and extra-info sections on top of ActionHintBase. Subclasses fill the id
 * fields and call the Prepare and Set helpers; the SetActionButtons override opens the quantity
 * panel for buy, get-from-box and put-to-box, and the entered quantity drives the shown price
 * through OnThingQuantityChange. A first Sell click in General mode fires no event but switches to
 * WithQuantityPricePanel mode and rebuilds the buttons; the next Sell click sends the chosen
 * quantity through OnThingHintDialogButtonClick. The image loader is made in Awake and disposed in
 * OnDestroy.
 */
using System;
using Transport.Messages.Common.User;
using UnityEngine;
using UnityEngine.UI;

public abstract class ThingHintDialogBase<TParams> : ActionHintBase<TParams> {

    /// <summary>
    /// Bound to ThingImage in Awake, so header images can load only after Awake has run.
    /// </summary>
    private SingleImageLoader _singleImageLoader;

    #region Fields

    [SerializeField] protected GameObject DynamicTextLabelPrefab;

    [SerializeField] protected Image ThingImage;

    [SerializeField] protected Text ThingNameText;

    [SerializeField] protected Image ThingBackgroungImage;

    [SerializeField] protected Text ThingTypeLabelText;

    [SerializeField] protected Text ThingTypeValueText;

    [SerializeField] protected Text ThingRarityLabelText;

    [SerializeField] protected Text ThingRarityValueText;

    [SerializeField] protected Transform AdditionalInfoWrapper;
    
    [SerializeField] public Transform DescriptionWrapper;

    [SerializeField] protected Text ThingDescriptionText;

    [SerializeField] protected Transform QuantityAndCostWrapper;

    [SerializeField] protected IntegerInputField QuantityInputField;

    [SerializeField] protected Transform CostPanel;

    [SerializeField] protected Text CostLabelText;

    [SerializeField] protected PricePanel PricePanel;

    //params
    protected Int32 Id;

    protected EThingSubType Subtype;

    protected Int32 CanUse;

    /// <summary>
    /// Starts as General (0) and changes only in SwitchToQuantityPriceMode.
    /// </summary>
    protected EThingDialogType ThingDialogType;
    #endregion

    public event OnHintDialogButtonClick OnThingHintDialogButtonClick;

    public EThingContextWindow ContextWindow { get; set; }

    protected override void Awake() {
        base.Awake();
        this._singleImageLoader = new SingleImageLoader(this.ThingImage);
    }

    public override void OnDestroy() {
        this._singleImageLoader.Dispose();
        base.OnDestroy();
    }

    protected override void SetActionButtons(ActionMaskParser actionMask) {
        base.SetActionButtons(actionMask);

        if (actionMask.IsBuy) {
            // The buy panel needs a price; box actions need none because they hide the cost panel.
            if (GetActionPrice(EThingActionType.BUY) != null) {
                ShowQuantityPanel(EThingActionType.BUY, false);
            }
        }
        if (actionMask.IsGetFromBox) {
            ShowQuantityPanel(EThingActionType.GET_FROM_BOX, true);
        }
        if (actionMask.IsPutToBox) {
            ShowQuantityPanel(EThingActionType.PUT_TO_BOX, true);
        }
    }

    /// <summary>
    /// Upper bound for the quantity input; a value of 1 or less hides the input altogether.
    /// </summary>
    protected abstract Int32 GetMaxQuantity(EThingActionType actionType);
    

    /// <summary>
    /// For example, buying with a maximum of 5 gives an input from 1 to 5 starting at 1 with the
    /// price for one item, while putting to a box with a maximum of 5 starts at 5 and hides the
    /// cost. With a maximum of 1 the input is hidden and the wrapper stays visible only if a price
    /// is shown.
    /// </summary>
    protected void ShowQuantityPanel(EThingActionType actionType, Boolean showMaxValueAsDefault) {
        Int32 maxQuantity = GetMaxQuantity(actionType);

        Boolean showPrice = true;
        Boolean showQuantity = true;


        switch (actionType) {
            case EThingActionType.BUY:
                CostLabelText.text = ResourceStrings.GetString("messages.shop.cost_buy") + ":";
                break;
            case EThingActionType.SELL:
                CostLabelText.text = ResourceStrings.GetString("messages.shop.cost_sell") + ":";
                break;
            case EThingActionType.CRAFT:
                CostLabelText.text = ResourceStrings.GetString("messages.shop.cost_craft") + ":";
                break;
            case EThingActionType.GET_FROM_BOX:
            case EThingActionType.PUT_TO_BOX:
                showPrice = false;
                break;
            default:
                CostLabelText.text = ResourceStrings.GetString("messages.shop.cost") + ":";
                break;
        }

        Int32 initalQuantity = showMaxValueAsDefault ? maxQuantity : 1;
        if (maxQuantity > 1) {
            // Old listeners are removed so repeated calls, such as the switch to sell mode, do not
            // leave handlers bound to an earlier action type.
            QuantityInputField.OnValueChanged.RemoveAllListeners();
            QuantityInputField.OnValueChanged.AddListener(value => OnThingQuantityChange(actionType, value));
            QuantityInputField.Initialize("messages.shop.quantity", 1, maxQuantity, initalQuantity);
            Unity3DHelper.SetActive(QuantityInputField, true);
        } else {
            showQuantity = false;
            Unity3DHelper.SetActive(QuantityInputField, false);
        }

        Unity3DHelper.SetActive(CostPanel, showPrice);
        Unity3DHelper.SetActive(QuantityAndCostWrapper, showPrice || showQuantity);

        if (showPrice) {
            // Sets the price for the starting quantity right away, before the user changes the
            // input.
            OnThingQuantityChange(actionType, initalQuantity);
        }
    }

    protected virtual void OnThingQuantityChange(EThingActionType actionType, Int32 quantity) {
        UserCashMessage price = GetActionPrice(actionType);
        if (price != null) {
            // The panel shows the action price scaled by the chosen quantity; with no price it is
            // left unchanged.
            PricePanel.UpdatePrice(price.MultiplyQuantity(quantity));
        }
    }

    protected void SetThingDescription(String description) {
        // A null description or an unassigned wrapper leaves the description section as it was.
        if (description != null && DescriptionWrapper != null) {
            DescriptionWrapper.gameObject.SetActive(true);
            ThingDescriptionText.text = description;
        }
    }

    protected void PrepareHeaderSection(EThingRarity rarity, String image, String localizedName) {
        this.ThingBackgroungImage.color = ThingsHelper.GetFrameColorByRarity(rarity);
        this.LoadThingImage(image);
        this.ThingNameText.text = localizedName;
    }

    protected void PrepareHeaderSection(GeneralThingInfoDescription description) {
        // The displayed name is looked up by thing id in the name bundle resolved from the
        // dependency container.
        ThingNamesTextAssetBundleManager bundle = DependencyContainer.GetContainer().Resolve<ThingNamesTextAssetBundleManager>();
        this.PrepareHeaderSection(description.Rarity, description.Image, bundle.GetThingName(description.ThingId));
    }

    private void LoadThingImage(String imageName) {
        this._singleImageLoader.LoadThingImage(imageName, null);
    }

    protected void PrepareBaseThingInfoSection(EThingSubType subtype, EThingRarity rarity) {
        ThingTypeLabelText.text = ResourceStrings.GetString("things.subtype_label") + ":";
        // Keys use the enums' numeric values, e.g. subtype 4 reads
        // "thingsubtypes.thingsubtype4.name".
        ResourceStrings.LocalizeText(ThingTypeValueText, "thingsubtypes.thingsubtype" + (Int32)subtype + ".name");

        ThingRarityLabelText.text = ResourceStrings.GetString("things.rarity_label") + ":";
        ResourceStrings.LocalizeText(ThingRarityValueText, "rarities.rarity" + (Int32)rarity + ".name");
    }

    protected override void FireActionButtonClick(EThingActionType buttonId) {
        Int32? quantity = null;
        // In General mode, Sell first switches the dialog to quantity-and-price mode, starting at
        // the maximum quantity, instead of firing the event.
        if (buttonId == EThingActionType.SELL && ThingDialogType == EThingDialogType.General) {
            this.SwitchToQuantityPriceMode(EThingActionType.SELL, true);
            return;
        }

        if (buttonId == EThingActionType.BUY || buttonId == EThingActionType.SELL || buttonId == EThingActionType.CRAFT
            || buttonId == EThingActionType.GET_FROM_BOX || buttonId == EThingActionType.PUT_TO_BOX) {
            // The quantity comes from the input only while it is visible, otherwise it is 1; a
            // null from GetValue shows an error and cancels the click.
            quantity = this.QuantityInputField.gameObject.activeSelf ? this.QuantityInputField.GetValue() : 1;
            if (quantity == null) {
                AirMessageScript.ShowErrorNotification("messages.errors.things.invalid_quantity");
                return;
            }
        }

        if (OnThingHintDialogButtonClick != null) {
            OnThingHintDialogButtonClick(Id, buttonId, Subtype, CanUse, quantity);
        }
    }

    protected void SwitchToQuantityPriceMode(EThingActionType actionType, Boolean showMaxValueAsDefault) {
        ThingDialogType = EThingDialogType.WithQuantityPricePanel;

        switch (actionType) {
            case EThingActionType.SELL:
                ThingNameText.text = ResourceStrings.GetString("things.sell_prefix") + ": " + this.ThingNameText.text;
                break;
        }

        ShowQuantityPanel(actionType, showMaxValueAsDefault);
        // Old buttons are removed before the panel is rebuilt from the action type's numeric
        // value, followed by a cancel button.
        Unity3DHelper.RemoveChildren(ActionButtonsParent);
        CreateActionPanel((int)actionType);
        CreateCancelButton();
    }

    protected void SetMysticalLink(Boolean? present) {
        if (present.GetValueOrDefault()) {
            // Each call adds a new label to AdditionalInfoWrapper, and only when the flag is true;
            // the same holds for the expiry and clan labels below.
            Text label = Unity3DHelper.InstantiateChild<Text>(AdditionalInfoWrapper, DynamicTextLabelPrefab);
            label.text = ResourceStrings.GetString("things.mysticbinding");
            label.color = ColorConsts.MysticalLinkColor;
            label.font = VisualPrefabsHolder.Instance.BoldStandardFont;
            label.alignment = TextAnchor.MiddleCenter;
            AdditionalInfoWrapper.gameObject.SetActive(true);
        }
    }

    protected void SetRemoveTime(Int64? removeTime) {
        if (removeTime != null) {
            Text label = Unity3DHelper.InstantiateChild<Text>(AdditionalInfoWrapper, DynamicTextLabelPrefab);
            // The remaining time is turned into text by StringUtils.GetTimeSpanMessage and shown
            // after the localized prefix.
            label.text = ResourceStrings.GetString("things.expiringtimespan") + " " + StringUtils.GetTimeSpanMessage(removeTime.GetValueOrDefault());
            label.color = ColorConsts.ExpiresTimeColor;
            label.font = VisualPrefabsHolder.Instance.BoldStandardFont;
            label.alignment = TextAnchor.MiddleCenter;
            AdditionalInfoWrapper.gameObject.SetActive(true);
        }
    }

    protected void SetClanThing(Boolean? clanThing) {
        if (clanThing.GetValueOrDefault()) {
            Text label = Unity3DHelper.InstantiateChild<Text>(AdditionalInfoWrapper, DynamicTextLabelPrefab);
            label.text = ResourceStrings.GetString("things.clanthing");
            label.color = ColorConsts.ClanThingColor;
            label.font = VisualPrefabsHolder.Instance.BoldStandardFont;
            label.alignment = TextAnchor.MiddleCenter;
            AdditionalInfoWrapper.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// General is the normal view; WithQuantityPricePanel is the view after switching to a
    /// quantity-and-price action.
    /// </summary>
    protected enum EThingDialogType {

        General = 0,
        WithQuantityPricePanel = 1
    }
}
