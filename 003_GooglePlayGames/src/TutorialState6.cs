/*
 * At the blacksmith, shows the helper and an arrow to the blacksmith and allows only changing
 * location to the tavern; in the tavern the step completes at once, and elsewhere nothing happens.
 * Destroy turns the bottom panel buttons back on.
 */
using UnityEngine;

public class TutorialState6 : TutorialStateBase {

	private IUserData _userData;
	
	public override void Init() {
		base.Init();
		_userData = DependencyContainer.GetContainer().Resolve<IUserData>();
	}

	public override short GetNextStateIndex () {
		// 15 номер состояния после которого сразу идет 1006 квест, чтобы передать слою кузнеца
		return ETutorialStateType.PRE_BLACKSMITH_SIDE_END;
	}

	public override void Destroy() {
		TutorialManager.EnableBottomPanelButtons(true);
		base.Destroy();
	}

	public override void Show() {
		base.Show();
		if (_userData.CurrentLocationId == ELocation.BLACK_SMITH) {
			if (_userData.CurrentLocationId == ELocation.BLACK_SMITH) {
				var staticLocationLoadController = DependencyContainer.ResolveController<StaticLocationLoadController>();
				// This handler is added on every Show at the blacksmith.
				staticLocationLoadController.ChangeLocationEvent += ChangeLocationEventHandler;
			}

			HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_5_1")));
			HelperArrow.Show(EHelperArrowType.BlackSmith_3D);
		} else if (_userData.CurrentLocationId == ELocation.TAVERN) {
			FireOncompleteEvent();
		}
	}

	private void ChangeLocationEventHandler(ChangeLocationValidationData changeLocationValidationData) {
		// Only a change to TAVERN is allowed.
		changeLocationValidationData.IsValid = changeLocationValidationData.LocationId == ELocation.TAVERN;
	}

	public override bool IsPersistent {
		get {
			return true;
		}
	}
}
