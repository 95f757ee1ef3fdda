using UnityEngine;

/// <summary>
/// Invisible step that completes on the next level-up message.
/// </summary>
public class TutorialState5 : TutorialStateBase {
			
	public override void Show() {	
	}

	public override void Destroy() {
		NetworkConnection.Instance.RemoveMessageListener(ServerAction.USER_LEVEL_UP, userLevelUpResponseHandler);
		base.Destroy();
	}

	public override void Init() {
		base.Init();
		NetworkConnection.Instance.AddMessageListener(ServerAction.USER_LEVEL_UP, userLevelUpResponseHandler);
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
