/*
 * Sets up the quest wait scene after the base logged-in controllers: location loading, leader
 * handling and the shared WaitCombatController, which receives the serialized character label
 * prefab.
 */
using UnityDI;
using UnityEngine;

public class QuestWaitCombatControllerInitializer : BasePlayerLoggedControllerInitializer {
	
	[SerializeField]
	protected GameObject CharacterLabelPrefab;

	protected override void Init(Container container) {
		base.Init(container);
		AddController(container.Resolve<StaticLocationLoadController>());
        AddController(container.Resolve<QuestWaitCombatController>());
		var waitCombatController = container.Resolve<WaitCombatController>();
		AddController(waitCombatController);
		waitCombatController.LabelPrefab = CharacterLabelPrefab;
	}
}
