/*
 * Repeats the attack lesson with its own texts, re-disables combat buttons after every new round,
 * disables the combat timer again in Show and stays persistent.
 */
using UnityEngine;

public class TutorialState4 : TutorialState2 {
	
    public override void Destroy() {
		NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, OnNewRoundResponse);
		base.Destroy();
	}

	public override void Init() {
		base.Init();
		NetworkConnection.Instance.AddAfterMessageListener(ResponseConsts.NEW_ROUND_RESPONCE, OnNewRoundResponse);
	}

	private void OnNewRoundResponse(object msg) {
		TutorialManager.DisableCombatButtons(true);
	}

	public override void Show() {
		base.Show();
		TutorialManager.DisableCombatTimer();
	}

	protected override string NeedClickAttackButtonText {
		get { return ResourceStrings.GetString("tutorial.tutorial_state_4_1"); }
	}

	protected override string NeedSelectCharacterText {
		get { return ResourceStrings.GetString("tutorial.tutorial_state_4_2"); }
	}

	public override bool IsPersistent {
		get {
			return true;
		}
	}
}
