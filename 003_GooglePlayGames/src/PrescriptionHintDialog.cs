/*
 * Fills a hint dialog for a recipe thing: the header, the profession level and success chance, the
 * crafted result, and up to six component icons with held and needed counts. InitializeDialog
 * picks a branch by the type of the context message, and only the inventory context brings
 * component counts and a craft price. PrepareComponentsSection derives _canCraftQuantity, the
 * fewest full crafts that any shown component allows. That value then enables the craft button and
 * caps the craft quantity. OnThingQuantityChange rescales every counter to the chosen quantity,
 * and clicks on the result or component icons are raised again through OnItemClick with the icon's
 * Id.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Common.List;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using UnityEngine;
using UnityEngine.UI;

public class PrescriptionHintDialog : ThingHintDialogBase<PrescriptionHintDialogParams>
{
	[SerializeField] protected Text ProfessionLevelLabelText;
	[SerializeField] protected Text ProfessionLevelValueText;
	[SerializeField] protected Text ProbabilityLabelText;
	[SerializeField] protected Text ProbabilityValueText;
	/// <summary>
	/// Its sprite is assigned in Start, not in the prefab.
	/// </summary>
	[SerializeField] protected Image CraftBackImage;
	[SerializeField] protected InteractiveIcon CraftResultInteractiveIcon;
	/// <summary>
	/// These are the six component slots, filled in this order by PrepareComponentsSection; slots
	/// left empty are dimmed.
	/// </summary>
	[SerializeField] protected InteractiveIcon CraftComponent1InteractiveIcon;
	[SerializeField] protected InteractiveIcon CraftComponent2InteractiveIcon;
	[SerializeField] protected InteractiveIcon CraftComponent3InteractiveIcon;
	[SerializeField] protected InteractiveIcon CraftComponent4InteractiveIcon;
	[SerializeField] protected InteractiveIcon CraftComponent5InteractiveIcon;
	[SerializeField] protected InteractiveIcon CraftComponent6InteractiveIcon;

	/// <summary>
	/// Held quantity from the params; it caps SELL and GET_FROM_BOX, and a null value means a cap
	/// of 1.
	/// </summary>
	private int? _currentThingQuantity;
	/// <summary>
	/// The smallest number of crafts any shown component allows. It stays null when the recipe
	/// lists no components, which keeps the craft button disabled and the craft cap at 1.
	/// </summary>
	private int? _canCraftQuantity;

	/// <summary>
	/// Holds the result entry first, then each shown component; OnThingQuantityChange rescales all
	/// of their counters.
	/// </summary>
	private readonly IList<ComponentViewDescription> _componentIcons = new List<ComponentViewDescription>();
	private UserCashMessage _price;
	/// <summary>
	/// Built from the description's Talls price, and set only in the inventory branch.
	/// </summary>
	private UserCashMessage _craftPrice;

	/// <summary>
	/// Raised with the Id of the clicked result or component icon.
	/// </summary>
	public event Action<int> OnItemClick;

	internal class ComponentViewDescription
	{
		public ComponentViewDescription(InteractiveIcon icon, int needComponentForOne, int presentComponent, bool isCraftResult)
		{
			Icon = icon;
			NeedComponentForOne = needComponentForOne;
			PresentComponent = presentComponent;
			IsCraftResult = isCraftResult;
		}

		public InteractiveIcon Icon { get; private set; }
		public int NeedComponentForOne { get; private set; }
		public int PresentComponent { get; private set; }
		public bool IsCraftResult { get; private set; }
	}

	public override void Start()
	{
		base.Start();
		CraftBackImage.sprite = AtlasUtils.GetCraftBackImage();
	}

	protected override void InitializeDialog(PrescriptionHintDialogParams dialogParams)
	{
		_currentThingQuantity = dialogParams.CurrentQuantity;

		var generalPrescription = dialogParams.Description;
		// Only the inventory context carries held component counts and a craft price; the outer
		// branch passes null counts instead.
		if (dialogParams.ContextMessage is ContextInventoryThingHintResponseMessage)
		{
			var inventoryThing = (ContextInventoryThingHintResponseMessage)dialogParams.ContextMessage;
			FillFields(dialogParams, inventoryThing, generalPrescription);
			CanUse = inventoryThing.CanUseMask;
			// Runs before CreateActionPanel, so _canCraftQuantity is already computed when the
			// panel is built.
			PrepareComponentsSection(generalPrescription, inventoryThing.PrescriptionResultThingCanUse, inventoryThing.ComponentsCount);
			_price = dialogParams.Price;
			_craftPrice = new UserCashMessage {
				Talls = dialogParams.Description.Price
			};
			CreateActionPanel(inventoryThing.ActionMask);
			SetRemoveTime(inventoryThing.RemoveTime);
		}
		else if (dialogParams.ContextMessage is ContextThingHintResponseMessage)
		{
			var outerThing = (ContextThingHintResponseMessage)dialogParams.ContextMessage;
			FillFields(dialogParams, null, generalPrescription);
			CanUse = outerThing.CanUseMask;
			PrepareComponentsSection(generalPrescription, outerThing.PrescriptionResultThingCanUse, null);
			_price = dialogParams.Price;
			CreateActionPanel(outerThing.ActionMask);
		}

		var textAssetsManager = DependencyContainer.GetContainer().Resolve<ThingNamesTextAssetBundleManager>();
		PrepareHeaderSection(generalPrescription.Rarity, generalPrescription.Image, textAssetsManager.GetThingName(generalPrescription.ThingId));
		PrepareGeneralInfoSection(generalPrescription);
	}

	protected override void PrepareActionButton(EThingActionType actionType, Button actionButton)
	{
		// Crafting needs at least one full set, so a null, zero or negative craftable quantity
		// disables the button.
		if (actionType == EThingActionType.CRAFT)
			actionButton.interactable = _canCraftQuantity != null && _canCraftQuantity > 0;
	}

	private void PrepareGeneralInfoSection(GeneralPrescriptionInfoDescription generalPrescriptionInfo)
	{
		PrepareBaseThingInfoSection(generalPrescriptionInfo.ThingSubType, generalPrescriptionInfo.Rarity);

		// The label key is built from the profession value, so Profession 3 reads the key
		// professions.craft.id_3.
		ProfessionLevelLabelText.text = ResourceStrings.GetString("professions.craft.id_" + generalPrescriptionInfo.Profession) + ":";
		ProfessionLevelValueText.text = generalPrescriptionInfo.ProfessionValue.ToString();
		// When CanUse flags the profession level as unmet, both texts switch to the can't-use
		// color and the bold font.
		if (ThingsHelper.IsProfessionRequired(CanUse))
		{
			ProfessionLevelLabelText.color = ColorConsts.IndicateAsCantUseColor;
			ProfessionLevelValueText.color = ColorConsts.IndicateAsCantUseColor;
			ProfessionLevelLabelText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
			ProfessionLevelValueText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
		}

		ProbabilityLabelText.text = ResourceStrings.GetString("things.prescriptions.success_probability") + ":";
		ProbabilityValueText.text = generalPrescriptionInfo.SuccessPercent + "%";
	}

	private void FillFields(PrescriptionHintDialogParams initializeParams, ContextInventoryThingHintResponseMessage contextInventoryThingInfo, IGeneralThingInfoDescription generalThingInfo)
	{
		ContextWindow = initializeParams.ContextWindow;
		// An inventory context identifies the item by its inventory id; otherwise the thing id is
		// used.
		Id = contextInventoryThingInfo != null ? contextInventoryThingInfo.InventoryId : generalThingInfo.ThingId;
		Subtype = generalThingInfo.ThingSubType;
	}

	private void DisplayComponent(ComponentViewDescription description, int id, string image, EThingSubType thingSubtype, EThingRarity rarity, int? level, int? canUse)
	{
		description.Icon.Id = id;
		// A null canUse is shown as 0.
		description.Icon.DisplayThing(image, thingSubtype, rarity, level, canUse ?? 0, null);
		// The counter starts at one craft's worth.
		DisplayCounterValue(description, 1);
		// Each shown icon forwards its clicks through FireItemClick to OnItemClick.
		description.Icon.ButtonClickEvent += FireItemClick;
	}

	private static void DisplayCounterValue(ComponentViewDescription description, int quantityMultiply)
	{
		// A quantity below 1 counts as one craft, so counters never show zero or negative needs.
		if (quantityMultiply < 1)
			quantityMultiply = 1;
		// The result, and components whose holdings are unknown, show only the needed total.
		if (description.IsCraftResult || description.PresentComponent < 0)
			description.Icon.SetCounter(description.NeedComponentForOne*quantityMultiply, true);
		else
		{
			var needCount = description.NeedComponentForOne*quantityMultiply;
			// Example: 2 needed per craft, 3 held, quantity 2. needCount is 4, so the text is
			// "<color=red>3</color>/4"; holding 5 instead gives "5/4".
			var countString = description.PresentComponent < needCount ?
				string.Format("<color={0}>{1}</color>/{2}", "red", description.PresentComponent, needCount) :
				string.Format("{0}/{1}", description.PresentComponent, needCount);
			description.Icon.SetCounterAsText(countString);
		}
	}

	private int GetPresentCount(List<TwoIntMessage> componentsCount, int thingId)
	{
		// Returns -1 when no counts were supplied (the outer context), 0 when the list lacks the
		// thing, and otherwise the first matching Value2.
		if (componentsCount != null)
		{
			foreach (var count in componentsCount)
			{
				if (count.Value1 == thingId)
					return count.Value2;
			}
			return 0;
		}
		return -1;
	}

	private void PrepareComponentsSection(GeneralPrescriptionInfoDescription prescriptionInfo, int? prescriptionResultThingCanUse, List<TwoIntMessage> componentsCount)
	{
		// The craft result is given -1 as its present count, so it never shows a held/needed
		// fraction.
		var resultViewDescription = new ComponentViewDescription(CraftResultInteractiveIcon, prescriptionInfo.ResultThingCount, -1, true);
		DisplayComponent(resultViewDescription, prescriptionInfo.ResultThingId, prescriptionInfo.ResultThingImage, 
			prescriptionInfo.ResultThingSubtype, prescriptionInfo.ResultThingRarity, prescriptionInfo.ResultThingLevel, prescriptionResultThingCanUse);
		_componentIcons.Add(resultViewDescription);

		IList<InteractiveIcon> availableIcons = new List<InteractiveIcon> {
			CraftComponent1InteractiveIcon, CraftComponent2InteractiveIcon, CraftComponent3InteractiveIcon, 
			CraftComponent4InteractiveIcon, CraftComponent5InteractiveIcon, CraftComponent6InteractiveIcon
		};
		// Runs parallel to availableIcons; GetUnusedComponent receives it by ref and marks the
		// slots it hands out.
		var iconsUsage = new bool[6];

		foreach (var componentMessage in prescriptionInfo.Components)
		{
			var unusedIcon = Unity3DHelper.GetUnusedComponent(availableIcons, ref iconsUsage);
			// Components beyond the available slots are skipped and do not limit
			// _canCraftQuantity.
			if (unusedIcon != null)
			{
				var presentCount = GetPresentCount(componentsCount, componentMessage.ThingId);
				// Integer division counts full crafts: 7 held of 3 needed gives 2, and the minimum
				// over all components becomes the craftable total. With unknown holdings, -1
				// divided by a positive count is at most 0, which keeps craft disabled.
				var canCraftWith = presentCount/componentMessage.Count;
				if (_canCraftQuantity == null || _canCraftQuantity > canCraftWith)
					_canCraftQuantity = canCraftWith;

				var viewDescription = new ComponentViewDescription(unusedIcon, componentMessage.Count, presentCount, false);
				DisplayComponent(viewDescription, componentMessage.ThingId, componentMessage.Image,
					(EThingSubType)componentMessage.Thingsubtype, (EThingRarity)componentMessage.Rarity, componentMessage.Level, 0);
				_componentIcons.Add(viewDescription);
			}
		}

		var iconsCount = iconsUsage.Length;
		// Taken slots are fully opaque (255) and empty ones are faded (50).
		for (var i = 1; i <= iconsCount; ++i)
		{
			var componentIcon = availableIcons[i - 1];
			componentIcon.SetBackgroundAlpha(iconsUsage[i - 1] ? 255 : 50);
		}
	}

	protected override void OnThingQuantityChange(EThingActionType actionType, int quantity)
	{
		base.OnThingQuantityChange(actionType, quantity);
		// A change in craft quantity rescales the needed amounts on every counter.
		if (actionType == EThingActionType.CRAFT)
		{
			foreach (var componentDescription in _componentIcons)
				DisplayCounterValue(componentDescription, quantity);
		}
	}

	protected override void FireActionButtonClick(EThingActionType buttonId)
	{
		// In the General dialog type, Craft first opens quantity and price selection instead of
		// running the base action.
		if (buttonId == EThingActionType.CRAFT && ThingDialogType == EThingDialogType.General)
		{
			SwitchToQuantityPriceMode(EThingActionType.CRAFT, false);
			return;
		}

		base.FireActionButtonClick(buttonId);
	}

	protected override UserCashMessage GetActionPrice(EThingActionType actionType)
	{
		// Crafting is charged the recipe price; every other action uses the params price.
		return actionType == EThingActionType.CRAFT ? _craftPrice : _price;
	}

	protected virtual void FireItemClick(int obj)
	{
		var handler = OnItemClick;
		if (handler != null) handler(obj);
	}

	protected override int GetMaxQuantity(EThingActionType actionType)
	{
		switch (actionType)
		{
			case EThingActionType.SELL:
			case EThingActionType.GET_FROM_BOX:
				// An unknown held quantity allows only one.
				return _currentThingQuantity ?? 1;
			case EThingActionType.CRAFT:
				return _canCraftQuantity ?? 1;
		}
		// Any other action is limited to one.
		return 1;
	}
}
