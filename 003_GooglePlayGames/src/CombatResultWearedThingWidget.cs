/*
 * A widget for a worn item in the battle result. Its icon id comes from the message Id, and its
 * widget id from InventoryId, or 0 when that is null. Clicks open an inventory hint through the
 * assigned HintResolverContext, which must be set before any click. Initialize hides the counter
 * and shows durability as Value out of 100; for example, a Value of 35 shows 35 of 100.
 */
using Transport.Messages.Common.Descriptions.Dialogs;
using UnityEngine;

public class CombatResultWearedThingWidget : DialogDescriptionItemWidget
{
	[SerializeField]
	protected ThreeStateBarIndicator DurabilityIndicator;

	[SerializeField]
	protected GameObject DurabilityIndicatorWrapper;

	public HintResolverContext HintResolverContext { get; set; }

	protected override int GetInteractiveIconId(DialogDescriptionItemMessage message)
	{
		return message.Id;
	}

	protected override int GetWidgetId(DialogDescriptionItemMessage message)
	{
		return message.InventoryId.GetValueOrDefault();
	}

	protected override void InteractiveIconClickHandle(EDialogDescriptionItemType itemType, int widgetId, int interactiveIconId)
	{
		HintResolverContext.ShowInventoryHint(interactiveIconId, widgetId, null, null);
	}

	public override void Initialize(DialogDescriptionItemMessage message)
	{
		base.Initialize(message);
		InteractiveIcon.SetCounter(0);
		DurabilityIndicator.SetProgress(100L, message.Value);
	}
}
