/*
 * Runs the dodge lesson, but only in the UNDERGROUND_COMBAT map. In a combat round with an
 * underground skeleton warrior within the player's strike range, it points to the dodges button;
 * clicking that hooks every dodge button, a dodge click points to the confirm button, and
 * confirming completes the step while cancelling retries the hint. _roundType, updated by each new
 * round response, gates these handlers, and ending the phase, the phase timer or a non-combat
 * round hides the hints. The step leads to LAST_STATE and always sorts at high priority.
 */
using DarkTonic.MasterAudio;

public class TutorialState14 : TutorialStateBase {
	private IUserData _userData;
	private ICombatData _combatData;
	private EndPhaseButton _endPhaseButton;
	/// <summary>
	/// Round type from the latest new round response; it stays at its default until the first one
	/// arrives.
	/// </summary>
	private RoundType _roundType;
	private UnityEngine.GameObject _goDodgesButton;
	private PhaseTimerScript _phaseTimerScript;

	public override void Show() {
		if (_userData.MapId == ECombatLocation.UNDERGROUND_COMBAT) { // подземелье 1'
			base.Show();

			NetworkConnection.Instance.AddAfterMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, newRoundResponseHandler);

			// Controls are resolved and hooked only on the first Show in this map, but the new
			// round listener is added on every Show.
			if (_combatData == null) {
				_combatData = DependencyContainer.GetContainer().Resolve<IUserData>().CombatData;
				_endPhaseButton = TutorialManager.GetPhaseCompleteButton();
				
				if (_endPhaseButton != null) {
					_endPhaseButton.EndPhasePressedCallback += EndPhaseButtonOnEndPhasePressedCallback;
				}
				
				_goDodgesButton = TutorialManager.GetDodgesButton();
				
				if(_goDodgesButton != null) {
					_goDodgesButton.GetComponent<SimpleSectorButtonSelector>().OnBaseStateButtonClose += OnBaseStateButtonCloseHandler;
					_goDodgesButton.transform.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnDodgesClickHandler);
				}

				_phaseTimerScript = DependencyContainer.GetContainer().Resolve<PhaseTimerScript>("PhaseTimer");
				_phaseTimerScript.EndPhaseEvent += PhaseTimerScriptOnEndPhaseEvent;
			}
		} else {
			NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, newRoundResponseHandler);
		}
	}

	private void PhaseTimerScriptOnEndPhaseEvent() {
		Hide();
	}

	private void TryHighlightDodgeButton() {
		if (CheckSceletWarriorIsNear()) {
			HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_14_1")));
			HelperArrow.Show(EHelperArrowType.DodgesButton);
		}
	}

	private void OnBaseStateButtonCloseHandler(BaseStateButton btn) {
		if (_roundType == RoundType.COMBAT_ROUND) {
			TryHighlightDodgeButton();
		}
	}

	/// <summary>
	/// Each dodges click in a combat round subscribes to every dodge button returned at that
	/// moment.
	/// </summary>
	private void OnDodgesClickHandler() {
		if (_roundType == RoundType.COMBAT_ROUND) {
			HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_14_2")));
			HelperArrow.Show(EHelperArrowType.BreakDodge);

			var buttons = TutorialManager.GetDodgeButtons();
			foreach (var button in buttons) {
				button.View.ClickCallback += ViewOnClickCallback;
			}
		}
	}

	/// <summary>
	/// The dodge id is not used; any dodge choice leads to the confirm dialog.
	/// </summary>
	private void ViewOnClickCallback(int buttonId) {
		HelperFactory.Hide();
		HelperArrow.Show(EHelperArrowType.ConfirmDialogButtonConfirm);
		var confirmButton = TutorialManager.GetConfirmActionDialogConfirmButton();
		
		confirmButton.onClick.AddListener(ConfirmButtonClickHandler);
		var cancelButton = TutorialManager.GetConfirmActionDialogCancelButton();
		cancelButton.onClick.AddListener(CancelButtonClickHandler);
	}

	private void ConfirmButtonClickHandler() {
		if (!IsComplete) {
			FireOncompleteEvent();
		}
	}

	/// <summary>
	/// Passes null because the close handler ignores its argument and only retries the warrior
	/// check.
	/// </summary>
	private void CancelButtonClickHandler() {
		if(!IsComplete) {
			OnBaseStateButtonCloseHandler(null);
		}
	}

	private void EndPhaseButtonOnEndPhasePressedCallback() {
		if (_roundType == RoundType.COMBAT_ROUND) {
			Hide();
		}
	}

	public override short GetNextStateIndex() {
		return ETutorialStateType.LAST_STATE;
	}

	private void newRoundResponseHandler(object msg) {
		var response = (Transport.Messages.Responses.Combat.NewRoundResponseMessage)msg;
		// The response's round type goes through byte to become the local RoundType enum.
		_roundType = (RoundType)((byte)response.RoundType);
		if (_roundType == RoundType.COMBAT_ROUND) {
			TryHighlightDodgeButton();
		} else {
			Hide();
		}
	}

	/// <summary>
	/// Checks every combat character for the skeleton warrior race and compares hex distance with
	/// the player's strike range; e.g. strike range 1 is true at distance 1 and false at distance
	/// 2.
	/// </summary>
	private bool CheckSceletWarriorIsNear() {
		foreach (AbstractCharacter character in _combatData.Characters.Values) {
			if (character.Race == (int)EMob.UNDERGROUND_SKELETON_WARRIOR) {
				var strikeRange = _combatData.MyCharacter.StrikeRange;
				if (HexUtils.range(character.HexGridPosition, _combatData.MyCharacter.HexGridPosition) <= strikeRange) {
					return true;
				}
			}
		}
		return false;
	}

	public override void Destroy() {
		base.Destroy();
		NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, newRoundResponseHandler);

		if (_endPhaseButton != null) {
			_endPhaseButton.EndPhasePressedCallback -= EndPhaseButtonOnEndPhasePressedCallback;
		}
		if(_goDodgesButton != null) {
			_goDodgesButton.GetComponent<SimpleSectorButtonSelector>().OnBaseStateButtonClose -= OnBaseStateButtonCloseHandler;
			_goDodgesButton.transform.GetComponent<UnityEngine.UI.Button>().onClick.RemoveListener(OnDodgesClickHandler);
		}
	}

	public override void Init() {
		base.Init();
		_userData = DependencyContainer.GetContainer().Resolve<IUserData>();
	}

	public override bool IsPersistent {
		get {
			return true;
		}
	}

	protected override ETutorialSortOrderPriority? SortPriority {
		get {
			return ETutorialSortOrderPriority.High;
		}
	}
}
