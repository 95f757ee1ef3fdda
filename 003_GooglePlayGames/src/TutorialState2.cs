/*
 * Teaches a combat attack: the player must select the target character and then press the attack
 * button, which completes the step. Init hooks character selection, resolves the attack button and
 * listens for new rounds; Destroy undoes both. Show applies the current selection at once and
 * disables the timer, end-phase button and combat buttons, and each new round disables the
 * end-phase button again. The helper texts are virtual so subclasses can replace them.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

/// Не двигаться. Выделить страшилку. Атаковать страшилку
public class TutorialState2 : TutorialStateBase {
	private ICombatData _combatData;
	private AttackButton _attackButton;

    /// <summary>
    /// The attack click is hooked only while the tutorial target is selected; remove-then-add keeps
    /// one subscription, and selecting anyone else unhooks it and points back at the target.
    /// </summary>
    private void CharacterSelectionEventHandler(AbstractCharacter character) {
		if (character.Equals(TutorialManager.GetTargetCharacter())) {
			HelperFactory.ShowSmallHelper(new HelperData(NeedClickAttackButtonText));
			HelperArrow.Show(EHelperArrowType.AttackButton);
			_attackButton.ClickCallback -= AttackButtonOnClickCallback;
			_attackButton.ClickCallback += AttackButtonOnClickCallback;
		} else {
			HelperFactory.ShowSmallHelper(new HelperData(NeedSelectCharacterText));
			HelperArrow.Show(EHelperArrowType.TargetFighter);
			_attackButton.ClickCallback -= AttackButtonOnClickCallback;
		}
    }

	protected virtual string NeedClickAttackButtonText {
		get { return ResourceStrings.GetString("tutorial.tutorial_state_2_2"); }
	}

	protected virtual string NeedSelectCharacterText {
		get { return ResourceStrings.GetString("tutorial.tutorial_state_2_1"); }
	}

	/// <summary>
	/// Unsubscribes before completing so a second click does not fire completion again.
	/// </summary>
	protected virtual void AttackButtonOnClickCallback() {
		_attackButton.ClickCallback -= AttackButtonOnClickCallback;
		FireOncompleteEvent();
	}

	public override void Show() {
		base.Show();
		// Replays the current selection so the right hint appears without waiting for a selection
		// event.
		CharacterSelectionEventHandler(_combatData.SelectedCharacter);
		TutorialManager.DisableCombatTimer();
		// выключаем кнопку конца раунда
		TutorialManager.GetPhaseCompleteButton().Disable();
		// выключим кнопки на ближний бой и прочее
		TutorialManager.DisableCombatButtons(true);
	}

    public override void Destroy() {
		_combatData.CharacterSelectionEvent -= CharacterSelectionEventHandler;
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, OnNewRoundResponse);
		base.Destroy();
    }

    public override void Init() {
        base.Init();
        
        _combatData = DependencyContainer.GetContainer().Resolve<IUserData>().CombatData;
		_combatData.CharacterSelectionEvent += CharacterSelectionEventHandler;
		_attackButton = DependencyContainer.GetContainer().Resolve<AttackButton>("AttackButton");
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, OnNewRoundResponse) ;
	}

    private void OnNewRoundResponse(object msg) {
		// выключаем кнопку конца раунда
		TutorialManager.GetPhaseCompleteButton().Disable();
    }

	protected override ETutorialSortOrderPriority? SortPriority {
		get {
			return ETutorialSortOrderPriority.High;
		}
	}
}
