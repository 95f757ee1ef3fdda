/*
 * Turns server UpdateButtonMessage data into QuickButton objects: CreateButton fills a new button
 * in full, and Refresh later updates existing buttons in place. The message's refresh type decides
 * which fields change and is checked as bit flags. Missing optional fields fall back to zero,
 * false or the button's own id. Names and descriptions come from localized strings, except
 * quick-slot names, which come from the thing-name manager resolved in the constructor.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Responses.Combat.Buttons;

public class QuickButtonStateHolder : AbstractQuickButtonStateHolder<
                                        QuickButton,
                                        UpdateButtonMessage,
                                        UpdateButtonMessage> {

	/// <summary>
	/// Has the bits of both REFRESH_RECHARGE_ONLY and REFRESH_ENABLED_ONLY set, so a full refresh
	/// also runs those two blocks.
	/// </summary>
	public const int REFRESH_ALL = 286331153;
	public const int REFRESH_DESC_ONLY = 1;
	public const int REFRESH_ENABLED_ONLY = 16;
	public const int REFRESH_RECHARGE_ONLY = 256;

	private readonly ThingNamesTextAssetBundleManager _namesTextAssetBundleManager;

	public QuickButtonStateHolder ()
	{
		_namesTextAssetBundleManager = DependencyContainer.GetContainer ().Resolve<ThingNamesTextAssetBundleManager> ();
	}

	private string GetStringTemplateByType (EQuickButtonType type)
	{
		switch (type) {
		case EQuickButtonType.DODGE:
			return "dodges.dodge";
		case EQuickButtonType.SKILL:
			return "abilities.ability";
		case EQuickButtonType.QUICK_SLOT:
			return "items.item";
		default:
			return null;
		}
	}

	private void UpdateButton (QuickButton button, UpdateButtonMessage message, int refreshType, EQuickButtonType type)
	{
		button.Id = message.Id;
		// The full block runs only on an exact match with REFRESH_ALL, not on a bit test. For a
		// skill with id 7 the name key is "abilities.ability7.name".
		if (refreshType == QuickButtonStateHolder.REFRESH_ALL) {
			button.Unity3DCombatIconAtlasId = message.Unity3DcombatIconAtlasId ?? button.Id;
			button.Name = type != EQuickButtonType.QUICK_SLOT
				? ResourceStrings.GetString (GetStringTemplateByType (type) + button.Id + ".name")
				: _namesTextAssetBundleManager.GetThingName (button.Id);
			button.Phase = message.Phase ?? 0;
			button.Target = (ETargetType)(message.Target ?? 0);

			button.TargetCondition = (ETargetCondition)(message.TargetCondition ?? 0);
			button.StaminaCost = message.StaminaCost ?? 0;
			button.ExpowerCost = message.ExpowerCost ?? 0;
			button.Count = message.Count ?? 0;
			button.Description = ResourceStrings.GetString (GetStringTemplateByType (type)
			+ (message.Unity3DDescriptionId ?? button.Id) + ".description");
			// A "$" anywhere in the description marks it as parameterized.
			button.ParameterizedDescription = button.Description.IndexOf ("$", StringComparison.Ordinal) != -1;
		}
		if ((refreshType & QuickButtonStateHolder.REFRESH_RECHARGE_ONLY) > 0) {
			button.Recharge = message.Recharge ?? 0;
			button.CanActivate = message.CanActivate ?? false;
			button.Turn = message.Turn ?? 0;
		}
		if ((refreshType & QuickButtonStateHolder.REFRESH_ENABLED_ONLY) > 0) {
			button.Enabled = message.Enabled ?? false;
			button.DisableCause = message.DisableCause;
		}
	}

	protected override QuickButton CreateButton (UpdateButtonMessage initializeMessage, EQuickButtonType type)
	{
		QuickButton result = new QuickButton ();
		UpdateButton (result, initializeMessage, QuickButtonStateHolder.REFRESH_ALL, type);
		return result;
	}

	public override void Refresh (IList<UpdateButtonMessage> items)
	{
		foreach (UpdateButtonMessage updateButtonMessage in items) {
			QuickButton button = GetButton (updateButtonMessage.Id);
			// Messages whose id has no button are skipped. The update uses the button's stored
			// type, not a type from the message.
			if (button != null) {
				UpdateButton (button, updateButtonMessage, updateButtonMessage.RefreshType, button.QuickButtonType);
			}
		}
	}

	protected override QuickButtonUsageValidator GetValidator ()
	{
		return new QuickButtonUsageValidator ();
	}
}
