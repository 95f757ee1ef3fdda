/*
 * Waits for a level-up message and completes on the first one, whatever it contains; Show displays
 * nothing.
 */
using UnityEngine;

public class TutorialState5 : TutorialStateBase {
			
	public override void Show() {	
	}

	public override void Destroy() {
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.LEVELUP_MESSAGE, userLevelUpResponseHandler);
		base.Destroy();
	}

	public override void Init() {
		base.Init();
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.LEVELUP_MESSAGE, userLevelUpResponseHandler);
	}

	private void userLevelUpResponseHandler(object msg) {
		FireOncompleteEvent();
	}

	public override bool IsPersistent {
		get {
			return true;
		}
	}
}
