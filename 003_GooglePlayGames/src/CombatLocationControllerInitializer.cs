/*
 * Registers the combat location's controllers after the base player-logged ones: the confirm
 * dialog, combat, load, summon dialog, buttons and enchantment panels, each resolved from the
 * container in that order.
 */
using UnityDI;

public class CombatLocationControllerInitializer : BasePlayerLoggedControllerInitializer
{
	protected override void Init(Container container)
	{
		base.Init(container);
	    AddController(container.Resolve<ConfirmActionDialogController>());
        AddController(container.Resolve<CombatController>());
        AddController(container.Resolve<CombatLocationLoadController>());
        AddController(container.Resolve<SummonPlayerDialogController>());
        AddController(container.Resolve<CombatButtonsController>());
        AddController(container.Resolve<EnchantmentPanelsController>());
	}
}
