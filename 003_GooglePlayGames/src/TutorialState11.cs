/**
 * Нажми лицо торвальда и продолжи диалог
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reuses TutorialState8's flow for quest 1000 with its own text and an arrow to the Torvald face,
/// but overrides Show to wait until the user menu window is closed.
/// </summary>
public class TutorialState11 : TutorialState8 {
	private BasePanelContentWindow userMenuWindow;

	protected override int GetQuestId() {
		return 1000;
	}

	protected override string GetText() {
		return ResourceStrings.GetString("tutorial.tutorial_state_11");
	}

	protected override EHelperArrowType GetArrowType() {
		return EHelperArrowType.TorvaldFace;
	}

	/// <summary>
	/// base.Show is not called here. With the user menu window open it only waits for it to close;
	/// otherwise it shows the helper and arrow and hides them once the quest face button is
	/// clicked.
	/// </summary>
	public override void Show() {
		if (HideByDialogOpenning) {
			BaseLocationView.ExecuteCoroutine(AddInventoryButtonListener());
		}
		userMenuWindow = TutorialManager.GetUserMenuWindow();
		if (userMenuWindow != null) {
			userMenuWindow.CloseButtonClicked += UserMenuWindowOnOnButtonCloseClickHandler;
		} else {
			HelperFactory.ShowSmallHelper(new HelperData(GetText()));
			HelperArrow.Show(GetArrowType());
			var face = TutorialManager.GetFace(GetQuestId());
			if (face != null) {
				face.GetComponent<Button>().onClick.AddListener(Hide);			
			}
		}
	}

	/// <summary>
	/// Unsubscribes itself first so each close triggers one re-show; the re-show runs one frame
	/// later so Show can take its no-window branch.
	/// </summary>
	private void UserMenuWindowOnOnButtonCloseClickHandler() {
		userMenuWindow.CloseButtonClicked -= UserMenuWindowOnOnButtonCloseClickHandler;
		BaseLocationView.ExecuteCoroutine(AfterInventoryClosing());
	}

	private IEnumerator AfterInventoryClosing() {
		yield return null;
		Show();
	}
}
