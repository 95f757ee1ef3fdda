/*
 * Sets up a static-location scene, then adds the quest enter-fight controller.
 */
using UnityDI;

public class QuestEnterFightControllerInitializer : StaticLocationControllerInitializer {
	protected override void Init(Container container) {
		base.Init(container);
		AddController(container.Resolve<QuestEnterFightController>());
	}
}
