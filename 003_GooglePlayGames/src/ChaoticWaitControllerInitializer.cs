/*
 * Sets up the chaotic wait scene after the base logged-in controllers: location loading, the
 * countdown and return button controller, and the shared WaitCombatController, which receives the
 * serialized character label prefab.
 */
using UnityDI;
using UnityEngine;

public class ChaoticWaitControllerInitializer : BasePlayerLoggedControllerInitializer
{
	[SerializeField]
	protected GameObject CharacterLabelPrefab;

	protected override void Init(Container container) {
		base.Init(container);
		AddController(container.Resolve<StaticLocationLoadController>());
		AddController(container.Resolve<ChaoticWaitController>());
		var waitCombatController = container.Resolve<WaitCombatController>();
		AddController(waitCombatController);
		waitCombatController.LabelPrefab = CharacterLabelPrefab;
	}
}
