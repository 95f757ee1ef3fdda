/*
 * Runs the tutorial step in which the player opens the inventory and puts on a necklace. Init
 * hooks the inventory button and hint-dialog creation and locks the bottom panel and return
 * button; Destroy releases them. Show has two modes: with no user menu window it points at the
 * inventory button, and with the window open it listens for inventory tab responses, restricts
 * grid clicks to necklaces and points at the amulet. The last tab response is cached in
 * _tabContentMessage so closing a hint dialog, or dressing a non-necklace, can replay it and point
 * back at the amulet. Dressing a necklace from a hint dialog completes the step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/**
 * После Хомлина
 */
public class TutorialState10 : TutorialStateBase {
	private ThingHintController _thingHintController;

	/// <summary>
	/// Subscriptions made here live for the whole step and are undone in Destroy; Destroy turns the
	/// bottom panel and return button back on.
	/// </summary>
	public override void Init() {
		base.Init();
		var inventoryButton = TutorialManager.GetInventoryMenuButton();
		if (inventoryButton != null) {
			inventoryButton.onClick.AddListener(OnInventoryOpen);
		}

		_thingHintController = DependencyContainer.GetContainer().Resolve<ThingHintController>();
		_thingHintController.OnCreateHintDialog += HintHintControllerOnOnCreateHintDialog;

		TutorialManager.EnableBottomPanelButtons(false);
		TutorialManager.EnableReturnButton(false);
	}

	/// <summary>
	/// Before completion, hides and then re-runs Show one frame later, by which time the user menu
	/// window can be found, so Show takes its inventory branch. After completion the click only
	/// removes this listener.
	/// </summary>
	private void OnInventoryOpen() {
		if (!IsComplete) {
			Hide();
			BaseLocationView.ExecuteCoroutine(ShowInventoryState());
		} else {
			var inventoryButton = TutorialManager.GetInventoryMenuButton();
			if (inventoryButton != null) {
				inventoryButton.onClick.RemoveListener(OnInventoryOpen);
			}
		}
	}

	/// <summary>
	/// Last non-null inventory tab response, kept so handlers can replay OnReceiveTabContent; it
	/// stays null until the first tab response arrives, and replaying null does nothing.
	/// </summary>
	private object _tabContentMessage;

	/// <summary>
	/// Only ThingHintDialog instances are handled. Closing any of them replays the cached tab
	/// response to restore the amulet hint; for an inventory-context dialog it also raises sort
	/// priority and watches for the dress action.
	/// </summary>
	private void HintHintControllerOnOnCreateHintDialog(IDialog dialog) {
		var dlg = dialog as ThingHintDialog;
		if (dlg != null) {
			dlg.CloseButton.onClick.AddListener(() => {
				if (dlg.ContextWindow == EThingContextWindow.WINDOW_INVENTORY) {
					SortPriority = ETutorialSortOrderPriority.High;
				}
				OnReceiveTabContent(_tabContentMessage);
			});

			if (dlg.ContextWindow == EThingContextWindow.WINDOW_INVENTORY) {
				dlg.OnThingHintDialogButtonClick += OnThingHintDialogButtonClick;
				HelperArrow.Show(EHelperArrowType.PutOnThingButton);
				SortPriority = ETutorialSortOrderPriority.High;
				// Deactivates the scene object with this exact name if one exists; if it is not
				// found, nothing happens.
				var redButton = GameObject.Find("RedDefaultButton(Clone)");
				if (redButton != null) {
					redButton.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Only DRESS and DRESS_ADDITIONAL_SLOT matter: a necklace completes the step, while dressing
	/// anything else replays the cached tab response so the arrow returns to the amulet. Other
	/// actions are ignored.
	/// </summary>
	private void OnThingHintDialogButtonClick(int id, EThingActionType buttonId, EThingSubType subType, int canUse, int? quantity) {
		if (buttonId == EThingActionType.DRESS || buttonId == EThingActionType.DRESS_ADDITIONAL_SLOT) {
			if (subType == EThingSubType.NECKLACE) {
				FireOncompleteEvent();
			} else {
				OnReceiveTabContent(_tabContentMessage);
			}
		}
	}

	public override void Destroy() {
		if (_thingHintController != null) {
			_thingHintController.OnCreateHintDialog -= HintHintControllerOnOnCreateHintDialog;
		}

		NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.THING_TAB_INVENTORY_RESPONSE, OnReceiveTabContent);
		TutorialManager.EnableBottomPanelButtons(true);
		TutorialManager.EnableReturnButton(true);
		base.Destroy();
	}

	/// <summary>
	/// Show is re-entered after the inventory opens or closes, so it first checks whether the user
	/// menu window exists to pick which hint to show.
	/// </summary>
	public override void Show() {
		base.Show();
		var userMenuWindow = TutorialManager.GetUserMenuWindow();
		
		if (userMenuWindow == null) {
			// Outside the inventory no tab responses are expected, so the listener is dropped
			// before pointing at the inventory button.
			NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.THING_TAB_INVENTORY_RESPONSE, OnReceiveTabContent);
			HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_10_1")));
			HelperArrow.Show(EHelperArrowType.Inventory);
		} else {
			
            NetworkConnection.Instance.AddAfterMessageListener(ResponseConsts.THING_TAB_INVENTORY_RESPONSE, OnReceiveTabContent);
			ShowPointToAmuletStateHelper();
            SortPriority = ETutorialSortOrderPriority.High;
			
            // While the inventory is open, grid clicks are validated so only necklaces can be
            // selected; the close handler removes this validation again.
            var grid = TutorialManager.GetInventoryGrid();
			if (grid != null) {
				grid.ItemClickValidationEvent += ItemClickValidationEvent;
			}			
            // On close, the step hides, drops to low priority and, if not yet complete, re-shows
            // one frame later so it returns to the no-window branch.
            userMenuWindow.CloseButtonClicked += () => {
	            if (grid != null) {
		            grid.ItemClickValidationEvent -= ItemClickValidationEvent;
	            }
	            Hide();
	            SortPriority = ETutorialSortOrderPriority.Low;

	            if (!IsComplete) {
		            BaseLocationView.ExecuteCoroutine(ShowInventoryState());
	            }
            };
		}
	}

	protected override bool HideByDialogOpenning {
		get {
			return false;
		}
	}

	/// <summary>
	/// Cells with no data are rejected, as is any item whose SubType is not NECKLACE.
	/// </summary>
	private void ItemClickValidationEvent(ItemClickValidationData<InventoryThingTabContentDto> itemClickValidationData) {
		itemClickValidationData.IsValid = itemClickValidationData.ItemRenderer.Data != null && itemClickValidationData.ItemRenderer.Data.SubType == EThingSubType.NECKLACE;
	}

	/// <summary>
	/// Moves the helper's pivot to Screen.height minus its rect height scaled by the parent's lossy
	/// Y scale, keeping x and z; e.g. a 1080-pixel screen, 200-unit rect and 0.5 scale give y =
	/// 1080 - 100 = 980.
	/// </summary>
	private void ShowPointToAmuletStateHelper () {
		var helper = HelperFactory.ShowSmallHelper(new HelperData(ResourceStrings.GetString("tutorial.tutorial_state_10_2")));
		helper.transform.position = new Vector3(helper.transform.position.x, Screen.height - ((RectTransform)helper.transform).rect.height * helper.transform.parent.transform.lossyScale.y, helper.transform.position.z);
	}

	private void OnReceiveTabContent(object msg) {
		if (msg == null) {
			return;
		}
		
		_tabContentMessage = msg;

		// The cast assumes only inventory tab responses arrive here; any other message type would
		// throw.
		var response = (Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage)msg;
		// Only tabs 1 and 18 get the amulet hint; switching to any other tab hides the arrow.
		if (response.TabNumber == 1 || response.TabNumber == 18) {
			var grid = TutorialManager.GetInventoryGrid();
			grid.OnItemClick += AmuletItemRendererOnOnItemClickEvent;

			// When GetAmulet returns null, the arrow is shown 1.5 seconds later without the helper
			// text; otherwise helper and arrow appear at once.
			if (TutorialManager.GetAmulet() == null) {
				BaseLocationView.ExecuteCoroutine(PointToAmulet());
			} else {
				ShowPointToAmuletStateHelper();
				HelperArrow.Show(EHelperArrowType.Amulet);
			}
		} else {
			HelperArrow.Hide();
		}
	}

	private IEnumerator PointToAmulet() {
		yield return new WaitForSeconds(1.5f);
		HelperArrow.Show(EHelperArrowType.Amulet);
	}

	/// <summary>
	/// Clicking a grid item clears both the arrow and the helper.
	/// </summary>
	private void AmuletItemRendererOnOnItemClickEvent(IItemRenderer<InventoryThingTabContentDto> itemRenderer) {
		HelperArrow.Hide();
		HelperFactory.Hide();
	}

	/// <summary>
	/// Waits a single frame before calling Show.
	/// </summary>
	private IEnumerator ShowInventoryState() {
		yield return null;
		Show();
	}

	/// <summary>
	/// Besides the base hide, stops reacting to inventory tab responses until the next Show in the
	/// inventory branch.
	/// </summary>
	public override void Hide() {
		base.Hide();
		NetworkConnection.Instance.RemoveAfterMessageListener(ResponseConsts.THING_TAB_INVENTORY_RESPONSE, OnReceiveTabContent);
	}

	public override bool IsPersistent {
		get {
			return true;
		}
	}
}
