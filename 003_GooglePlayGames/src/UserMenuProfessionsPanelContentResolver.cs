/*
 * Runs the user menu's Professions tab. Activation creates a fresh model, listens for the
 * profession list (440) and study results (441), creates the panel and requests the list. The list
 * response fills the model and recreates the detail builder. Selecting a profession shows its
 * detail. Learn and Upgrade ask for a price confirmation before sending StudyAbilityRequest.
 * Dissmiss asks for a price confirmation and then a second confirmation before sending
 * CancelAbilityRequest. Deactivation removes the listeners and drops the panel and the model.
 */
using System.Collections.Generic;
using Transport.Messages.Responses.User.Professions;
using UnityEngine;
using UnityEngine.UI;

public class UserMenuProfessionsPanelContentResolver : BasePanelContentResolver<UserMenuController.ETabs> {
	private UserMenuProfessionsPanelContent _panelContent;
	private ProfessionDetailBuilder _professionDetailBuilder;
	/// <summary>
	/// Replaced on every Professions activation and set to null on deactivation.
	/// </summary>
	private UserMenuProfessionsModel _professions = new UserMenuProfessionsModel();

	override public bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, 
	                                           UserMenuController.ETabs activateSelector) {
		if (activateSelector == UserMenuController.ETabs.Professions) {
			_professions = new UserMenuProfessionsModel();

			NetworkConnection.Instance.AddMessageListener(440, OnUserProfessionListResponse);
			NetworkConnection.Instance.AddMessageListener(441, OnStudyProfessionResponse);

			_panelContent = Object.Instantiate(VisualPrefabsHolder.Instance.UserMenuProfessionsPanelContentPrefab).GetComponent<UserMenuProfessionsPanelContent>();
			_panelContent.OnSelectedGroupSelectorButton += PanelContentOnSelectedGroupSelectorButton;
			_panelContent.OnProfessionSelected += PanelContentOnProfessionSelected;
			_panelContent.OnProfessionActionButtonClick += PanelContentOnProfessionActionButtonClick;
			// Each activation starts on the SURVIVAL group.
			_panelContent.CurrentButton = EUserMenuProfessionSelectionButton.SURVIVAL;
			mainPanel.AddPanelContent(_panelContent);
			
			LayoutElement element = mainPanel.GetComponent<LayoutElement>();
			element.flexibleWidth = 1;
			
			// The list arrives later through the 440 listener; until then selections are ignored
			// because no builder exists.
			NetworkConnection.Instance.SendRequest(new UserProfessionListRequest());
			return true;
		}
		return false;
	}

	override public bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel,
	                                             UserMenuController.ETabs deactivateSelector, bool panelWillBeDestroyed) {
		// Runs when the panel is destroyed or another tab is chosen.
		if (panelWillBeDestroyed || deactivateSelector != UserMenuController.ETabs.Professions) {
			_panelContent.OnSelectedGroupSelectorButton -= PanelContentOnSelectedGroupSelectorButton;
			_panelContent.OnProfessionActionButtonClick -= PanelContentOnProfessionActionButtonClick;

			mainPanel.ClearContent();
			_panelContent = null;
			// Handlers that read the model depend on the 440/441 listeners being removed right
			// after this.
			_professions = null;

			NetworkConnection.Instance.RemoveMessageListener(441, OnStudyProfessionResponse);
			NetworkConnection.Instance.RemoveMessageListener(440, OnUserProfessionListResponse);

			return true;
		}
		return false;
	}

	private void OnUserProfessionListResponse(object msg) {
		UserProfessionListResponseMessage responseMessage = (UserProfessionListResponseMessage) msg;
		_professions.Initialize(responseMessage);
		// The builder is recreated on every list so it always wraps the current model instance.
		_professionDetailBuilder = new ProfessionDetailBuilder(_professions);
		RefreshContentView();
	}

	private void OnStudyProfessionResponse(object msg) {
		var response = (UserStudyProfessionResponseMessage)msg;
		if (response.Success) {
			// A missing new level is passed as 0. The panel is updated only when it exists and the
			// model returned data.
			var descriptionData = _professions.UpdateProfessionLevel((EAbility)response.AbilityId, response.NewLevel ?? 0);
			if (_panelContent != null && descriptionData != null) {
				_panelContent.UpdateSingleProfessionView(descriptionData);
			}
			// A level of 0 or less means dismissed, above 1 means upgraded, and anything else
			// means learned. For example, NewLevel 3 gives upgradesuccess, while null fails both
			// tests and gives learnsuccess.
			string messageId = (response.NewLevel != null) && (response.NewLevel  <= 0) ? "messages.professions.study.dissmisssuccess"
			                 : response.NewLevel > 1 ? "messages.professions.study.upgradesuccess" : "messages.professions.study.learnsuccess";

			AirMessageScript.ShowSuccessNotification(messageId);
		} else {
			// The server's message is used as a resource key.
			AirMessageScript.ShowErrorNotification(ResourceStrings.GetString(response.Message));
		}
	}

	private void PanelContentOnProfessionSelected(int professionId) {
		if (_panelContent != null && _professionDetailBuilder != null) {
			// Build can return null for abilities it does not handle, and that null is passed to
			// the panel.
			_panelContent.ShowProfessionDetail(_professionDetailBuilder.Build((EAbility)professionId));
		}
	}

	private void PanelContentOnProfessionActionButtonClick(EAbility ability, EProfessionDetailViewButton button) {
		if (_panelContent != null) {
			string caption = null;
			string message = null;
			// Only Learn, Upgrade and Dissmiss get dialog texts. The disabled variants leave
			// caption null and do nothing.
			switch (button) {
				case EProfessionDetailViewButton.Learn:
					caption = "messages.confirmsprice.professions.study.caption";
					message = "messages.confirmsprice.professions.study.message";
					break;
				case EProfessionDetailViewButton.Upgrade:
					caption = "messages.confirmsprice.professions.upgrade.caption";
					message = "messages.confirmsprice.professions.upgrade.message";
					break;
				case EProfessionDetailViewButton.Dissmiss:
					caption = "messages.confirmsprice.professions.dissmiss.caption";
					message = "messages.confirmsprice.professions.dissmiss.message";
					break;
			}
			if (caption != null) {
				if (button != EProfessionDetailViewButton.Dissmiss) {
					HandleAbilityStudy(caption, message, ability);
				} else {
					HandleAbilityDissmiss(caption, message, ability);
				}
			}		
		}
	}

	/// <summary>
	/// Dismissal needs two OKs: first the price confirmation, then a plain confirmation. Only then
	/// is the cancel request sent.
	/// </summary>
	private void HandleAbilityDissmiss(string caption, string message, EAbility ability) {
		DialogFactory.ShowPriceConfirmMessageBox(caption, null, delegate(EMessageBoxResult result) {
			if (result == EMessageBoxResult.MB_OK) {
				DialogFactory.ShowConfirmMessageBox("messages.confirmsprice.professions.dissmiss.again.caption", null, delegate(EMessageBoxResult res) {
					if (res == EMessageBoxResult.MB_OK) {
						NetworkConnection.Instance.SendRequest(new CancelAbilityRequest(ability));
					}	
				}, "messages.confirmsprice.professions.dissmiss.again.message");
			}
		}, EPriceKey.ExtendedAbilityRemove, message, ResourceStrings.GetProfessionName(ability));
	}

	private void HandleAbilityStudy(string caption, string message, EAbility ability) {
		// The price is looked up for the ability id and the level it would reach. For example, at
		// level 2 the parameters are [id, 3].
		var additionalPriceKeyParams = new List<int> {(int) ability, _professions.GetProfessionInfo(ability).CurrentLevel + 1};
		DialogFactory.ShowPriceConfirmMessageBox(caption, null, delegate(EMessageBoxResult result) {
			if (result == EMessageBoxResult.MB_OK) {
				NetworkConnection.Instance.SendRequest(new StudyAbilityRequest(ability));
			}
		}, EPriceKey.ExtendedAbilityStudy, additionalPriceKeyParams, message, ResourceStrings.GetProfessionName(ability));		
	}

	private void RefreshContentView() {
		if (_panelContent != null) {
			// Only professions of the currently selected group button are shown.
			var descriptions = _professions.GetList(_panelContent.CurrentButton);
			_panelContent.UpdateView(descriptions);
		}
	}

	private void PanelContentOnSelectedGroupSelectorButton(EUserMenuProfessionSelectionButton userMenuProfessionSelectionButton) {
		RefreshContentView();
	}

	/// <summary>
	/// Nothing to prepare here; listeners and the request are handled on every activation.
	/// </summary>
	override public void InitializeAfterFirstActivatePanel() {
	}

	override public void DestroyPanel() {
	}
}
