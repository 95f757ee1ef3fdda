/*
 * Configures the shared inventory-thing tab resolver for the user menu's item grid. It is active
 * on both the Inventory and Stats tabs, uses the inventory context window, allows at most 5 tabs
 * and supplies no success notification text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelInventoryGridContentResolver : BaseInventoryThingTabPanelResolver<UserMenuController.ETabs> {
	public PanelInventoryGridContentResolver(HintResolverContext hintResolverContext) : base(hintResolverContext) {
	}
	
	protected override bool IsCanPanelActivate(UserMenuController.ETabs activateSelector) {
		return activateSelector == UserMenuController.ETabs.Inventory || activateSelector == UserMenuController.ETabs.Stats;
	}

	/// <summary>
	/// This is the exact negation of IsCanPanelActivate, so switching between Inventory and Stats
	/// keeps the grid in place.
	/// </summary>
	protected override bool IsCanPanelDeactivate(UserMenuController.ETabs deactivateSelector) {
		return deactivateSelector != UserMenuController.ETabs.Inventory && deactivateSelector != UserMenuController.ETabs.Stats;
	}

	protected override int? GetAdditionalPanelIdentificator() {
		return 2;
	}

	protected override EThingContextWindow ContextWindow {
		get { return EThingContextWindow.WINDOW_INVENTORY; }
	}

	protected override int MaxTabCount {
		get { return 5; }
	}

	protected override string GetActionSuccessNotificationString() {
		return null;
	}
}
