/*
 * Fills a hint dialog for an ordinary thing: header, level, preferred classes, description text,
 * bonus parameters split over two columns, weapon damage and range, and durability with an
 * optional repair button. InitializeDialog branches on the type of the context message. An
 * inventory thing uses its inventory id, binding, clan and wear data, while an outer thing uses
 * its thing id and, unless a proposal list is shown, full durability. Parameter deltas from either
 * context feed both the bonus and the weapon sections. After a repair, RepairSuccess hides the
 * button, may replace Id, and redraws durability at the saved maximum.
 */
using System.Collections.Generic;
using Transport.Messages.Common.List;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using UnityEngine;
using UnityEngine.UI;

public class ThingHintDialog : ThingHintDialogBase<ThingHintDialogParams>
{
	/// <summary>
	/// Held quantity; it caps sell and box transfers, and a null value means a cap of 1.
	/// </summary>
	private int? _currentQuantity;
	private UserCashMessage _price;

	/// <summary>
	/// Instantiated once for every bonus parameter, damage and range row.
	/// </summary>
	[SerializeField] protected GameObject ThingHintExtendedCharacterParamRowPrefab;

	[SerializeField] protected Transform ThingLevelWrapper;
	[SerializeField] protected Text ThingLevelLabelText;
	[SerializeField] protected Text ThingLevelValueText;
	[SerializeField] protected Transform ThingClassesWrapper;
	[SerializeField] protected Text ThingClassesLabelText;
	[SerializeField] protected Text ThingClassesValueText;
	[SerializeField] protected Transform WeaponInfoWrapper;
	[SerializeField] protected Transform AddedParamsWrapper;
	[SerializeField] protected Transform ParamColumn1Block;
	[SerializeField] protected Transform ParamColumn2Block;
	[SerializeField] protected ThingDurabilityIndicator ThingDurabilityIndicator;
	[SerializeField] protected Button RepairButton;
	/// <summary>
	/// The maximum durability, saved when the repair button is offered; RepairSuccess fills the bar
	/// to it.
	/// </summary>
	private int? _durability;

	protected override void InitializeDialog(ThingHintDialogParams dialogParams)
	{
		GeneralThingInfoDescription generalThing = dialogParams.Description;
		_currentQuantity = dialogParams.CurrentQuantity;
		GeneralThingInfoParamsMessage deltasMessage = null;
		// An inventory context supplies the inventory id, wear, binding and clan flags; an outer
		// context has none of these.
		if (dialogParams.ContextMessage is ContextInventoryThingHintResponseMessage)
		{
			var inventoryThing = (ContextInventoryThingHintResponseMessage)dialogParams.ContextMessage;
			FillInventoryThingFields(dialogParams, inventoryThing, generalThing);
			CanUse = inventoryThing.CanUseMask;
			_price = dialogParams.Price;
			CreateActionPanel(inventoryThing.ActionMask);
			SetRemoveTime(inventoryThing.RemoveTime);
			SetMysticalLink(inventoryThing.Bound);
			SetClanThing(inventoryThing.ClanThing);
			// Repair is offered only when the dialog was opened from the inventory window.
			SetWear(inventoryThing.Wear, generalThing.MaxDurability, (dialogParams.ContextWindow == EThingContextWindow.WINDOW_INVENTORY));
			deltasMessage = inventoryThing.ParamDeltas;
		}
		else if (dialogParams.ContextMessage is ContextThingHintResponseMessage)
		{
			var outerThing = (ContextThingHintResponseMessage)dialogParams.ContextMessage;
			FillThingFields(dialogParams);
			CanUse = outerThing.CanUseMask;
			_price = dialogParams.Price;
			// Outer things take their remove time from the general description instead.
			SetRemoveTime(generalThing.RemoveTime);
			var actionMaskParser = CreateActionPanel(outerThing.ActionMask);
			// Unless the action panel shows a proposal list, an outer thing is drawn at full
			// durability (max / max) with no repair button.
			if (!actionMaskParser.IsShowProposalList)
				SetWear(generalThing.MaxDurability, generalThing.MaxDurability, false);
			deltasMessage = outerThing.ParamDeltas;
		}

		PrepareHeaderSection(generalThing);
		PrepareGeneralInfoSection(generalThing);
		var textAssetsManager = DependencyContainer.GetContainer().Resolve<ThingNamesTextAssetBundleManager>();
		SetThingDescription(textAssetsManager.GetThingDescription(generalThing.ThingId));
		// Both sections read the same optional deltas, and null deltas mean no change.
		PrepareAddedParamsSection(generalThing, deltasMessage);
		PrepareWeaponSection(generalThing, deltasMessage);
	}

	private void SetWear(int? wear, int? durability, bool needRepairButton)
	{
		// The indicator hides itself when either value is null.
		ThingDurabilityIndicator.SetThingDurability(wear, durability);
		if (wear != null && durability != null && needRepairButton)
		{
			// Example: a wear of 40 against a durability of 100 offers repair, while 100 of 100
			// does not.
			if (wear != null & durability != null && wear.GetValueOrDefault() < durability.GetValueOrDefault())
			{
				_durability = durability;
				RepairButton.onClick.AddListener(() => FireActionButtonClick(EThingActionType.REPAIR_INVENTORY));
				Unity3DHelper.SetActive(RepairButton, true);
			}
		}
	}

	public void RepairSuccess(int? newInventoryId)
	{
		// A repair may return a new inventory id, which replaces Id for later actions.
		if (newInventoryId != null)
			Id = (int)newInventoryId;
		Unity3DHelper.SetActive(RepairButton, false);
		// Passing the saved maximum as both values draws a full bar; if no repair was offered, it
		// is null and the indicator hides.
		ThingDurabilityIndicator.SetThingDurability(_durability, _durability);
	}

	private void PrepareGeneralInfoSection(GeneralThingInfoDescription generalThingInfo)
	{
		PrepareBaseThingInfoSection(generalThingInfo.ThingSubType, generalThingInfo.Rarity);

		// The level row is activated only when the description has a level.
		if (generalThingInfo.Level != null)
		{
			ThingLevelLabelText.text = ResourceStrings.GetString("things.level") + ":";
			ThingLevelValueText.text = generalThingInfo.Level.ToString();
			if (ThingsHelper.IsLevelRequired(CanUse))
			{
				ThingLevelLabelText.color = ColorConsts.IndicateAsCantUseColor;
				ThingLevelValueText.color = ColorConsts.IndicateAsCantUseColor;
				ThingLevelLabelText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
				ThingLevelValueText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
			}
			ThingLevelWrapper.gameObject.SetActive(true);
		}

		if (generalThingInfo.PreferableClassMask != null)
		{
			// Classes are decoded from the mask and their names joined with ", "; each name key is
			// built from the class's byte value.
			IList<ERPGClass> rpgClasses = ERPGClassExtension.DecodeClassMask(generalThingInfo.PreferableClassMask);
			ThingClassesLabelText.text = ResourceStrings.GetString("character.params.class_label") + ": ";
			ThingClassesValueText.text = StringUtils.ListToString(rpgClasses,
				item => ResourceStrings.GetString("character.params.class." + (byte)item), ", ");
			if (ThingsHelper.IsClassRequired(CanUse))
			{
				ThingClassesLabelText.color = ColorConsts.IndicateAsCantUseColor;
				ThingClassesValueText.color = ColorConsts.IndicateAsCantUseColor;
				ThingClassesLabelText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
				ThingClassesValueText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
			}
			ThingClassesWrapper.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// One row to draw: the thing's bonus value plus an optional delta from the context message.
	/// </summary>
	private class UserParamInfo
	{
		public UserParamInfo(ECharacterParamType paramType, int paramValue, int? paramDelta)
		{ ParamType = paramType; ParamValue = paramValue; ParamDelta = paramDelta; }

		public ECharacterParamType ParamType { get; private set; }
		public int ParamValue { get; private set; }
		public int? ParamDelta { get; private set; }
	}

	private void AddParam(ICollection<UserParamInfo> paramList, ECharacterParamType paramType, int? paramValue, int? paramDelta)
	{
		// A parameter is listed when either its value or its delta exists, and a missing value
		// shows as 0. For example, Strength null with a delta of 2 gives a row with value 0 and
		// delta 2.
		if (paramValue != null || paramDelta != null)
			paramList.Add(new UserParamInfo(paramType, paramValue.GetValueOrDefault(), paramDelta));
	}

	private void PrepareAddedParamsSection(GeneralThingInfoDescription description, GeneralThingInfoParamsMessage deltasMessage)
	{
		GeneralThingInfoParamsMessage addedParams = description.AddedParams;
		if (addedParams != null)
		{
			IList<UserParamInfo> paramList = new List<UserParamInfo>();
			// The twelve parameters are added in a fixed order, and this order decides row and
			// column placement.
			AddParam(paramList, ECharacterParamType.STRENGTH, addedParams.Strength, deltasMessage == null ? null : deltasMessage.Strength);
			AddParam(paramList, ECharacterParamType.REACTION, addedParams.Reaction, deltasMessage == null ? null : deltasMessage.Reaction);
			AddParam(paramList, ECharacterParamType.CONSTITUTION, addedParams.Constitution, deltasMessage == null ? null : deltasMessage.Constitution);
			AddParam(paramList, ECharacterParamType.DEXTERITY, addedParams.Dexterity, deltasMessage == null ? null : deltasMessage.Dexterity);
			AddParam(paramList, ECharacterParamType.INTELLIGENCE, addedParams.Intelligence, deltasMessage == null ? null : deltasMessage.Intelligence);
			AddParam(paramList, ECharacterParamType.WISDOM, addedParams.Wisdom, deltasMessage == null ? null : deltasMessage.Wisdom);
			AddParam(paramList, ECharacterParamType.LUCK, addedParams.Luck, deltasMessage == null ? null : deltasMessage.Luck);
			AddParam(paramList, ECharacterParamType.STAMINA, addedParams.AddStamina, deltasMessage == null ? null : deltasMessage.AddStamina);
			AddParam(paramList, ECharacterParamType.ARMOR, addedParams.Armor, deltasMessage == null ? null : deltasMessage.Armor);
			AddParam(paramList, ECharacterParamType.ASTRAL_MAGIC_PROTECTION, addedParams.AstralMagicProtection, deltasMessage == null ? null : deltasMessage.AstralMagicProtection);
			AddParam(paramList, ECharacterParamType.BLACK_MAGIC_PROTECTION, addedParams.BlackMagicProtection, deltasMessage == null ? null : deltasMessage.BlackMagicProtection);
			AddParam(paramList, ECharacterParamType.WHITE_MAGIC_PROTECTION, addedParams.WhiteMagicProtection, deltasMessage == null ? null : deltasMessage.WhiteMagicProtection);
			var paramsCount = paramList.Count;
			switch (paramsCount)
			{
				// With no rows, the section wrapper is left untouched.
				case 0:
					return;
				case 1:
					FillParamRows(0, paramsCount, paramList, ParamColumn1Block);
					break;
				default:
					// Two or more rows are split so the first column takes the extra one: 5 rows
					// give a half of 3, so rows 0 to 2 go left and rows 3 to 4 go right.
					var half = Mathf.CeilToInt(paramsCount/2f);
					FillParamRows(0, half, paramList, ParamColumn1Block);
					FillParamRows(half, paramsCount, paramList, ParamColumn2Block);
					ParamColumn2Block.gameObject.SetActive(true);
					break;
			}
			// This line is reached only with at least one row, so it activates the wrapper.
			AddedParamsWrapper.gameObject.SetActive(paramList.Count > 0);
		}
	}

	private void FillParamRows(int beginIndex, int endIndex, IList<UserParamInfo> paramList, Transform parent)
	{
		// showIndex restarts at 1 in each column and is passed to the row.
		var showIndex = 0;
		for (var i = beginIndex; i < endIndex; i++)
		{
			var userParam = paramList[i];
			++showIndex;
			var paramRow = Unity3DHelper.InstantiateChild<ExtendedCharacterParamRow>(parent, ThingHintExtendedCharacterParamRowPrefab);
			//для защиты выводится короткое имя параметра
			string customParamName = null;
			if (userParam.ParamType == ECharacterParamType.ASTRAL_MAGIC_PROTECTION)
				customParamName = "character.params.name.protection.astral";
			else if (userParam.ParamType == ECharacterParamType.WHITE_MAGIC_PROTECTION)
				customParamName = "character.params.name.protection.white";
			else if (userParam.ParamType == ECharacterParamType.BLACK_MAGIC_PROTECTION)
				customParamName = "character.params.name.protection.black";
			// A null delta is drawn as 0.
			paramRow.InitializeExtended(ECharacterParamRowType.ColoredParamWithoutSign, 
				userParam.ParamType, userParam.ParamValue, showIndex, 0, userParam.ParamDelta.GetValueOrDefault(), false, customParamName);
		}
	}

	private void PrepareWeaponSection(GeneralThingInfoDescription description, GeneralThingInfoParamsMessage deltasMessage)
	{
		// Weapon rows appear only when minimum damage, maximum damage and range are all present.
		if (description.AddedParams != null && description.AddedParams.MinDamage != null && description.AddedParams.MaxDamage != null && description.AddedParams.Range != null)
		{
			var damageRow = Unity3DHelper.InstantiateChild<ExtendedCharacterParamRow>(WeaponInfoWrapper, ThingHintExtendedCharacterParamRowPrefab);
			// The damage row shows the minimum damage and receives the maximum as an extra
			// argument; its delta is 0 when there is no deltas message.
			damageRow.InitializeExtended(ECharacterParamRowType.ColoredParamWithoutSign, ECharacterParamType.DAMAGE,
				description.AddedParams.MinDamage.GetValueOrDefault(), 1, 0, deltasMessage == null ? 0 : deltasMessage.DeltaDamage.GetValueOrDefault(), false, null, description.AddedParams.MaxDamage);
			var rangeRow = Unity3DHelper.InstantiateChild<ExtendedCharacterParamRow>(WeaponInfoWrapper, ThingHintExtendedCharacterParamRowPrefab);
			rangeRow.InitializeExtended(ECharacterParamRowType.ColoredParamWithoutSign, ECharacterParamType.RANGE,
				description.AddedParams.Range.GetValueOrDefault(), 1, 0, deltasMessage == null ? 0 : deltasMessage.DeltaRange.GetValueOrDefault(), false, null);
			WeaponInfoWrapper.gameObject.SetActive(true);
		}
	}

	private void FillThingFields(ThingHintDialogParams initializeParams)
	{
		// Outer things are identified by thing id and leave Subtype unchanged.
		Id = initializeParams.Description.ThingId;
		ContextWindow = initializeParams.ContextWindow;
	}

	private void FillInventoryThingFields(ThingHintDialogParams initializeParams, ContextInventoryThingHintResponseMessage contextInventoryThingInfo, IGeneralThingInfoDescription generalThingInfo)
	{
		ContextWindow = initializeParams.ContextWindow;
		// This is called only with a non-null inventory message, so Id becomes the inventory id.
		Id = contextInventoryThingInfo != null ? contextInventoryThingInfo.InventoryId : generalThingInfo.ThingId;
		Subtype = generalThingInfo.ThingSubType;
	}

	protected override int GetMaxQuantity(EThingActionType actionType)
	{
		switch (actionType)
		{
			case EThingActionType.SELL:
			case EThingActionType.GET_FROM_BOX:
			case EThingActionType.PUT_TO_BOX:
				// An unknown held quantity allows only one.
				return _currentQuantity ?? 1;
		}
		// All other actions are capped at 999.
		return 999;
	}

	protected override UserCashMessage GetActionPrice(EThingActionType actionType)
	{
		// Every action uses the same params price.
		return _price;
	}
}
