/*
 * Guides the player from the blacksmith through the underground gate onto the underground map, to
 * the skeleton, through the scouting dialog's attack, and back to the exit. _combatCompleted is
 * the single switch: before it is set, only map moves to target 1 are allowed and the skeleton is
 * shown; after it is set, only target 0 is allowed and reaching it completes the step. Network
 * listeners live from Init to Destroy. Show re-subscribes validation handlers with
 * remove-then-add, so repeated Show calls never stack them.
 */
using System.Collections;
using UnityEngine;

/**
 * После слоя кузнецюа
 */
public class TutorialState13 : TutorialStateBase {

	private IUserData _userData;
	private GlobalMapController _globalMapController;
	/// <summary>
	/// Set once the attack is chosen in the scouting dialog; it switches the hint text, the allowed
	/// move target and what completes the step.
	/// </summary>
	private bool _combatCompleted;
	/// <summary>
	/// True once the camera has been reset for the current map; a map response clears it.
	/// </summary>
	private bool _mapInitialized;
	
	public override void Init() {
		base.Init();
		_userData = DependencyContainer.GetContainer().Resolve<IUserData>();
		
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.BEGIN_MOVE_RESPONSE, OnBeginMoveResponse);
		NetworkConnection.Instance.AddAfterMessageListener(ResponseConsts.SCOUTING_RESPONSE, OnScoutingResponse);
		NetworkConnection.Instance.AddAfterMessageListener(ResponseConsts.GLOBAL_POSITION_RESPONSE, OnGlobalPositionResponse);
		NetworkConnection.Instance.AddAfterMessageListener(ResponseConsts.MAP_RESPONCE, OnMapResponse);
	}

	public override void Destroy() {
		base.Destroy();
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.BEGIN_MOVE_RESPONSE, OnBeginMoveResponse);
		NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.SCOUTING_RESPONSE, OnScoutingResponse);
		NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.GLOBAL_POSITION_RESPONSE, OnGlobalPositionResponse);
		NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.MAP_RESPONCE, OnMapResponse);

		var globalMapController = GetGlobalMapController;
		if (globalMapController != null) {
			globalMapController.MoveValidationEvent -= GlobalMapControllerOnMoveValidationEvent;
		}
		var staticLocationLoadController = DependencyContainer.ResolveController<StaticLocationLoadController>();
		if (staticLocationLoadController != null) {
			staticLocationLoadController.ChangeLocationEvent -= ChangeLocationEventHandler;
		}
	}
	
	/// <summary>
	/// A new map means the cached controller may be stale, so both the cache and the camera-reset
	/// flag are cleared.
	/// </summary>
	private void OnMapResponse(object msg) {
		_mapInitialized = false;
		_globalMapController = null;
	}
	
	/// <summary>
	/// Only the first global position after a map response snaps the camera to the controller's
	/// default position; later positions leave the camera alone.
	/// </summary>
	private void OnGlobalPositionResponse (object msg) {
		if (!_mapInitialized) {
			_mapInitialized = true;
			var globalMapController = GetGlobalMapController;
			if (globalMapController != null) {
				Camera.main.transform.position = new Vector3(globalMapController.DefaultCameraPos.x, globalMapController.DefaultCameraPos.y, globalMapController.DefaultCameraPos.z);
			}
		}
	}

	/// <summary>
	/// Lazily resolves and caches the controller. A null result is stored as null, so resolution is
	/// retried on the next access.
	/// </summary>
	private GlobalMapController GetGlobalMapController {
		get { return _globalMapController ?? (_globalMapController = DependencyContainer.ResolveController<GlobalMapController>()); }
	}

	/// <summary>
	/// The scouting dialog is hooked one frame later in ShowAttackButton.
	/// </summary>
	private void OnScoutingResponse(object msg) {
		HelperFactory.Hide();
		BaseLocationView.ExecuteCoroutine(ShowAttackButton());
	}

	private IEnumerator ShowAttackButton() {
		yield return null;
		var scoutingDialog = TutorialManager.GetScoutingDialog();
		if (scoutingDialog != null) {
			scoutingDialog.AttackEvent += ScoutingDialogOnAttackEvent;
			SortPriority = ETutorialSortOrderPriority.High;
			scoutingDialog.CloseButton.onClick.AddListener(ScoutingDialogOnCloseButtonClicked);
		}
		// The arrow is shown even when no scouting dialog was found.
		HelperArrow.Show(EHelperArrowType.ScoutingDialogAttackButton);
	}
	
	/// <summary>
	/// Closing the scouting dialog without attacking drops priority and re-runs Show, which brings
	/// the skeleton hint back.
	/// </summary>
	private void ScoutingDialogOnCloseButtonClicked() {
		SortPriority = ETutorialSortOrderPriority.Low;
		Show();
	}
	
	private void ScoutingDialogOnAttackEvent() {
		HelperArrow.Hide();
		_combatCompleted = true;
	}

	/// <summary>
	/// Only the first transition is checked and an empty list is ignored; e.g. a first target of 1
	/// before combat hides the hints, and 0 after combat completes the step.
	/// </summary>
	private void OnBeginMoveResponse (object msg) {

		var transitions = ((Transport.Messages.Responses.Newmap.BeginMoveResponseMessage) msg).Transitions;
		if (transitions.Count > 0) {
			if (!_combatCompleted) {
				if (transitions[0].Target == 1) {
					HelperFactory.Hide();
					HelperArrow.Hide();
				}
			} else if (transitions[0].Target == 0) {
				FireOncompleteEvent();
			}
		} 
	}

	public override void Show() {
		base.Show();
		if (_userData.CurrentLocationId == ELocation.BLACK_SMITH) {
			HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_13_1")));
			HelperArrow.Show(EHelperArrowType.UndergroundGate_3D);

			var staticLocationLoadController = DependencyContainer.ResolveController<StaticLocationLoadController>();
			// Removing before adding keeps one subscription however often Show runs.
			staticLocationLoadController.ChangeLocationEvent -= ChangeLocationEventHandler;
			staticLocationLoadController.ChangeLocationEvent += ChangeLocationEventHandler;
		} else {
			var globalMapController = GetGlobalMapController;
			if (globalMapController != null) {
				globalMapController.MoveValidationEvent -= GlobalMapControllerOnMoveValidationEvent;
				globalMapController.MoveValidationEvent += GlobalMapControllerOnMoveValidationEvent;
				if (!_combatCompleted) {
					HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_13_2")));
					HelperArrow.Show(EHelperArrowType.UndergroundSkeleton_3D);
				} else {
					HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_13_3")));
					HelperArrow.Show(EHelperArrowType.UndergroundExit_3D);
				}
			} else {
				// With no map controller the player is somewhere else, so only the exit-button
				// arrow is shown, and not in the combat scene.
				HelperFactory.Hide();
				if (!SceneWorkFlow.IsCurrentScene(EUnityScene.CombatLocation)) {
					HelperArrow.Show(EHelperArrowType.LocationExitButton);
				}
			}
		}
	}

	/// <summary>
	/// Only a change to UNDERGROUND_MAP is allowed.
	/// </summary>
	private void ChangeLocationEventHandler(ChangeLocationValidationData changeLocationValidationData) {
		changeLocationValidationData.IsValid = changeLocationValidationData.LocationId == ELocation.UNDERGROUND_MAP;
	}

	/// <summary>
	/// Before combat, only moves to target 1 pass; after combat, only moves to target 0 pass.
	/// </summary>
	private void GlobalMapControllerOnMoveValidationEvent(MoveValidationData moveValidationData) {
		if (!_combatCompleted) {
			moveValidationData.IsValid = moveValidationData.Target == 1;
		} else {
			moveValidationData.IsValid = moveValidationData.Target == 0;
		}
	}
	
	public override bool IsPersistent {
		get {
			return true;
		}
	}
}
