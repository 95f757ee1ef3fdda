/*
 * Keeps the chaotic wait screen in step with fight announcements. Each announcement (message 17)
 * sets the countdown and schedules removal of the return button. While that button exists, it
 * sends the player away with ChangeMapRequest(0). The listener is added in OnInjected and removed
 * in OnDestroy.
 */
using System.Collections;
using Transport.Messages.Responses.Locations.Arena;
using UnityDI;
using UnityEngine;

public class ChaoticWaitController : IDependent, IController {
    [Dependency]
    public GameTime time { private get; set; }
    [Dependency]
	public CountdownTimer View { private get; set; }

	private BottomPanelButton _returnButton;
	private float _waitTime;

	public void OnInjected() {
		NetworkConnection.Instance.AddMessageListener(17, OnUpdateAnnounce);
		
		_returnButton = DependencyContainer.GetContainer().Resolve<BottomPanelButton>();
		_returnButton.button.onClick.AddListener(OnReturnButtonClick);
	}

	void OnReturnButtonClick() {
		// Listeners are dropped first, so repeated taps send only one request.
		_returnButton.button.onClick.RemoveAllListeners();
		NetworkConnection.Instance.SendRequest(new ChangeMapRequest(0));
	}

	void OnUpdateAnnounce(object resp) {
		var castedResp = (FightAnnounce)resp;
		
		long millisecondsToFight = castedResp.Timeout;
		
		View.SetTime(millisecondsToFight);

        // Example: a timeout of 300000 ms gives 300 s, so the coroutine removes the button after
        // 120 s; at 2 s or less it is removed at once.
        _waitTime = millisecondsToFight / 1000f;

        if (_waitTime <= 2.0f) {
            Object.Destroy(_returnButton.gameObject);
        } else {
		    _returnButton.StartCoroutine(DestroyReturnButton());
        }
		
		_returnButton.image.sprite = AtlasUtils.GetBottomPanelSprite(EBottomPanelAtlas.BottomPanel, "backward");
	}

	IEnumerator DestroyReturnButton() {
		yield return new WaitForSeconds(_waitTime - 180.0f);
		Object.Destroy(_returnButton.gameObject);
	}

	public void OnDestroy() {
		NetworkConnection.Instance.RemoveMessageListener(17, OnUpdateAnnounce);
	}
}
