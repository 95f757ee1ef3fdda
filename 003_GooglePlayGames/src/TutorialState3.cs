using UnityEngine;

/// <summary>
/// Teaches ending the phase during a walk round: moving is blocked and the helper points at the
/// end-phase button once a walk round is active. NewRoundAfterResponseHandler runs after each new
/// round, and on Init or Show when already in combat; on its first run it resolves the combat
/// controller and starts rejecting move cells. Pressing end phase completes the step. Destroy
/// removes every listener, including the one-shot walk-round listener in case it never fired.
/// </summary>
public class TutorialState3 : TutorialStateBase {
    private EndPhaseButton _phaseButton;
    private CombatController _combatController;
    
    public TutorialState3() {
    }

    public override void Init() {
        base.Init();
        _phaseButton = DependencyContainer.GetContainer().Resolve<EndPhaseButton>("EndPhaseButton");
        _phaseButton.EndPhasePressedCallback += PhaseButtonOnClickCallback;
		NetworkConnection.Instance.AddAfterMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, NewRoundAfterResponseHandler);
		
		if (TutorialManager.IsInCombat()) {
			NewRoundAfterResponseHandler(null);
		}
    }
    
    /// <summary>
    /// Runs once per round and can be called with null; the message itself is not read.
    /// </summary>
    private void NewRoundAfterResponseHandler(object msg) {
        // выключим расстояния
        TutorialManager.DisableCombatButtons(false);

        // запретить клик за пределами дистанции под юитом
        if (_combatController == null) {
	        _combatController = DependencyContainer.ResolveController<CombatController>();
	        _combatController.CellToMoveValidationEvent += OnCellToMoveValidationEvent;
        }
    }

	/// <summary>
	/// Every non-null target cell is rejected; validation data with a null cell is left unchanged.
	/// </summary>
	private void OnCellToMoveValidationEvent(CellToMoveValidationData cellToMoveValidationData) {
		if (cellToMoveValidationData.Cell != null) {
			cellToMoveValidationData.Valid = false;
		}
	}

    // Нажать на завершить ход при появлении уже второй фазы
    private void PhaseButtonOnClickCallback() {
        FireOncompleteEvent();
        TutorialManager.DisableEndPhaseButton();
    }

    public override void Destroy() {
        if (_phaseButton != null) {
            _phaseButton.EndPhasePressedCallback -= PhaseButtonOnClickCallback;
        }
        NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, NewRoundResponseHandler);
        NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, NewRoundAfterResponseHandler);

		// The controller is still null if no round ever ran.
		if (_combatController != null) {
			_combatController.CellToMoveValidationEvent -= OnCellToMoveValidationEvent;
		}
		_combatController = null;
        
        base.Destroy();
    }


    public override void Show() {
        base.Show();

        if (TutorialManager.IsInCombat()) {
	        NewRoundAfterResponseHandler(null);
        }
        
        // If the current round is not a walk round, the helper waits for the next new round
        // response with a walk round type.
        if (DependencyContainer.GetContainer().Resolve<IUserData>().CombatData.RoundType != RoundType.WALK_ROUND) {
            NetworkConnection.Instance.AddMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, NewRoundResponseHandler);
        } else {
            ShowHelper();
        }

		TutorialManager.DisableCombatTimer();
	}

    private void NewRoundResponseHandler(object msg) {
        var response = (Transport.Messages.Responses.Combat.NewRoundResponseMessage) msg;
        // Removes itself on the first walk round so the helper is shown once.
        if ((byte)response.RoundType == (byte)RoundType.WALK_ROUND) {
            NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, NewRoundResponseHandler);
            ShowHelper();
        }
    }

    private void ShowHelper() {
        HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_3")));
        HelperArrow.Show(EHelperArrowType.EndPhaseButton);
    }

	protected override ETutorialSortOrderPriority? SortPriority {
		get {
			return ETutorialSortOrderPriority.High;
		}
	}
}
