/*
 * Drives the equipment-slot panel on the user menu's Inventory tab. It keeps two views of the worn
 * items, one keyed by slot and one by inventory id. These are filled from the wear response
 * (message 412) and patched by successful hint actions, and the slot map is pushed to the panel
 * view. The constructor subscribes to both sources and DestroyPanel unsubscribes. The first
 * activation sends the wear request. The 3D character is shown only once both the panel exists and
 * the main window has been shown, whichever happens last.
 */
using System.Collections;
using System.Collections.Generic;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.User.Inventory;
using UnityEngine;
using UnityEngine.UI;

public class PanelCharacterSlotsContentResolver : BasePanelContentResolver<UserMenuController.ETabs> {
	private readonly HintResolverContext _hintResolverContext;
	/// <summary>
	/// Stays null until the first wear response for the current user; UpdateView draws nothing
	/// while it is null.
	/// </summary>
	private IDictionary<ESlots.SlotType, InventoryWearResponseMessageItem> _slots;
	/// <summary>
	/// Lets a slot click, which reports only an inventory id, find the worn item.
	/// </summary>
	private IDictionary<int, InventoryWearResponseMessageItem> _wearedItems;
	private UserMenuCharacterSlotsPanelContent _panelContent;

	/// <summary>
	/// Together with _mainPanel, this handles activation happening before the window is shown: the
	/// panel is stored and its background fix is applied in OnShowMainWindow.
	/// </summary>
	private bool _windowShowed = false;
	private StandardContentWindowPanel _mainPanel;
	
	public PanelCharacterSlotsContentResolver(HintResolverContext hintResolverContext) {
		_hintResolverContext = hintResolverContext;
		_hintResolverContext.OnThingHintActionSuccess += OnHintResolverActionSuccess;

		NetworkConnection.Instance.AddMessageListener(412, OnInventoryWearResponse);
	}

	/// <summary>
	/// Calls into _panelContent without a null check, so an Inventory activation must have happened
	/// first.
	/// </summary>
	public override void OnShowMainWindow() {
		base.OnShowMainWindow();
		
		_panelContent.Show3DCharacterPanel();

		// Applies the setting deferred by InternalActivatePanel once, then forgets the panel.
		if (_mainPanel != null) {
			_mainPanel.FillPanelContentBackgroundCenter = false;
			_mainPanel = null;
		}

		_windowShowed = true;
	}

	/// <summary>
	/// Expects both maps to exist, which means a wear response has already arrived. Each slot
	/// change either replaces the slot's entry or removes it from both maps.
	/// </summary>
	private void OnHintResolverActionSuccess(ThingContextActionResponseMessage thingContextActionResponse) {
		if (thingContextActionResponse.ChangesInSlots != null) {
			foreach (var changesInSlotsMessage in thingContextActionResponse.ChangesInSlots) {
				ESlots.SlotType slotType = (ESlots.SlotType) changesInSlotsMessage.SlotId;
				if (changesInSlotsMessage.IsDressed) {
					// Null fields in the change become 0.
					var message = new InventoryWearResponseMessageItem(
						changesInSlotsMessage.InventoryId ?? 0,
						changesInSlotsMessage.ThingId ?? 0, 
						changesInSlotsMessage.SlotId, 
						changesInSlotsMessage.SubType ?? 0, 
						changesInSlotsMessage.Rarity ?? 0,
						changesInSlotsMessage.Image, 
						changesInSlotsMessage.Skin, 
						changesInSlotsMessage.Level ?? 0);
						
					// A slot with an existing item is overwritten. The previous item's entry in
					// _wearedItems is kept unless its own change removes it.
					_slots[slotType] = message;
					_wearedItems[message.InventoryId] = message;
				} else {
					_slots.Remove(slotType);
					// A missing inventory id removes key 0.
					_wearedItems.Remove(changesInSlotsMessage.InventoryId ?? 0);
				}
			}
			
			UpdateView(PanelActive);
		}
	}

	public override void DestroyPanel() {
		_hintResolverContext.OnThingHintActionSuccess -= OnHintResolverActionSuccess;
		
		NetworkConnection.Instance.RemoveMessageListener(412, OnInventoryWearResponse);
	}

	public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, UserMenuController.ETabs activateSelector) {
		if (activateSelector == UserMenuController.ETabs.Inventory) {
			_panelContent = Object.Instantiate(VisualPrefabsHolder.Instance.UserMenuCharacterSlotsPanelContentPrefab).GetComponent<UserMenuCharacterSlotsPanelContent>();

			LayoutElement element = mainPanel.GetComponent<LayoutElement>();
			// Fixes the panel at 560 width with no flexible growth; the professions resolver sets
			// flexibleWidth back to 1 when it activates.
			element.preferredWidth = 560;
			element.flexibleWidth = 0;

			_panelContent.OnSlotClick += OnSlotClick;
			mainPanel.AddPanelContent(_panelContent);
			// If the window is already visible, the 3D character is shown now; otherwise the work
			// waits for OnShowMainWindow.
			if (_windowShowed) {
				mainPanel.FillPanelContentBackgroundCenter = false;
				_panelContent.Show3DCharacterPanel();
			} else {
				_mainPanel = mainPanel;
			}
			
			// The redraw waits until the end of the frame, driven by a coroutine on the prefabs
			// holder. It has no effect until _slots exists.
			VisualPrefabsHolder.Instance.StartCoroutine(C_UpdateView(true));

			return true;
		}
		
		return false;
	}
	
	private void OnSlotClick(int inventoryId) {
		InventoryWearResponseMessageItem wearedItem;
		// Clicks on ids that are not currently worn are ignored.
		if (_wearedItems.TryGetValue(inventoryId, out wearedItem)) {
			_hintResolverContext.ShowInventoryHint(wearedItem.ThingId, wearedItem.InventoryId, null, null);
		}
	}

	/// <summary>
	/// Redraws only when slot data exists and the panel is active.
	/// </summary>
	private void UpdateView(bool panelActive) {
		if (_slots != null && panelActive) {
			_panelContent.UpdateView(_slots);
		}
	}
	
	private IEnumerator C_UpdateView(bool panelActive) {
		yield return new WaitForEndOfFrame();
		UpdateView(panelActive);
	}

	public override bool InternalDeactivatePanel(
		IPanelContentWindowController parentController, 
		StandardContentWindowPanel mainPanel, 
		UserMenuController.ETabs deactivateSelector, 
		bool panelWillBeDestroyed) {
		
		// Tears down when the panel is destroyed or the menu leaves the Inventory tab, restoring
		// the background fill that activation turned off.
		if (panelWillBeDestroyed || deactivateSelector != UserMenuController.ETabs.Inventory) {
			mainPanel.FillPanelContentBackgroundCenter = true;
			mainPanel.ClearContent();
			_panelContent.OnSlotClick -= OnSlotClick;
			_panelContent = null;
			return true;
		}

		return false;
	}

	public override void InitializeAfterFirstActivatePanel() {
		// The answer arrives asynchronously through the 412 listener registered in the
		// constructor.
		NetworkConnection.Instance.SendRequest(new InventoryWearRequest());
	}
	
	private void OnInventoryWearResponse(object msg) {
		InventoryWearResponseMessage responseMessage = (InventoryWearResponseMessage)msg;
		
		IUserData userData = DependencyContainer.GetContainer().Resolve<IUserData>();
		var userId = userData.UserInfo.UserId;
		
		// Responses for other users are ignored.
		if (responseMessage.UserId == userId) {
			if (_slots == null) {
				_slots = new Dictionary<ESlots.SlotType, InventoryWearResponseMessageItem>();
			} else {
				// The maps are cleared and refilled, not replaced, so the response is a full
				// snapshot of what is worn.
				_slots.Clear();
			}
			
			if (_wearedItems == null) {
				_wearedItems = new Dictionary<int, InventoryWearResponseMessageItem>();
			} else {
				_wearedItems.Clear();
			}

			if (responseMessage != null) {
				foreach (var item in responseMessage.Items) {
					// If two items report the same slot, the later one wins in _slots.
					_slots[(ESlots.SlotType) item.SlotId] = item;
					_wearedItems[item.InventoryId] = item;
				}
			}

			UpdateView(PanelActive);
		}
	}
}
