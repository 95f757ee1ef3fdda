/*
 * Drives the Skills tab: on activation it listens for mastery, hint list and standard responses,
 * creates the skill panel and requests the mastery data the panel is initialized from. Panel
 * events become upgrade, reset and skill-hint requests. A successful standard response triggers a
 * fresh mastery request, and a failed one shows an error notification. Deactivating for another
 * tab, or destroying the panel, clears the content and removes all three listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserMenuSkillPanelContentResolver : BasePanelContentResolver<UserMenuController.ETabs> {
    private UserMenuSkillPanelContent _panelContent;

    public UserMenuSkillPanelContentResolver() {
    }

    /// <summary>
    /// Returns true only for the Skills tab; for any other selector it does nothing and returns
    /// false.
    /// </summary>
    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, UserMenuController.ETabs activateSelector) {
        if (activateSelector == UserMenuController.ETabs.Skills) {
            // Listeners are registered before Refresh sends its request, so they are in place when
            // the mastery response comes back.
            NetworkConnection.Instance.AddMessageListener(ResponseConsts.USER_MASTERY_RESPONCE, OnUserMasteryResponse);
            NetworkConnection.Instance.AddMessageListener(ResponseConsts.DYNAMIC_HINT_LIST_RESPONSE, OnSkillDetails);
            NetworkConnection.Instance.AddMessageListener(ResponseConsts.STANDARD_RESPONCE, OnStandardResponse);
            GameObject skillPanelObject = Object.Instantiate(VisualPrefabsHolder.Instance.UserMenuSkillPanelContentPrefab);
            _panelContent = skillPanelObject.GetComponent<UserMenuSkillPanelContent>();
            _panelContent.ResetSkillsEvent += OnResetSkills;
            _panelContent.UpgradeSkillEvent += OnUpgradeSkill;
            // Skill detail clicks ask for a skill hint list; the reply arrives through
            // OnSkillDetails.
            _panelContent.SkillDetailsRequestEvent += delegate(int skillId) {
                NetworkConnection.Instance.SendRequest(
                    new DynamicHintListRequest(EHintType.SKILL, skillId, null));
            };
            mainPanel.AddPanelContent(_panelContent);
            LayoutElement layoutElement = mainPanel.GetComponent<LayoutElement>();
            // flexibleWidth 1 lets the skills panel stretch to fill the free width.
            layoutElement.flexibleWidth = 1;

            Refresh();
            return true;
        }

        return false;
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, UserMenuController.ETabs deactivateSelector, bool panelWillBeDestroyed) {
        // Runs when the panel is being destroyed or another tab is selected; a repeated Skills
        // selection returns false and keeps the content.
        if (panelWillBeDestroyed || deactivateSelector != UserMenuController.ETabs.Skills) {
            mainPanel.ClearContent();
            _panelContent = null;
            NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.USER_MASTERY_RESPONCE, OnUserMasteryResponse);
            NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.DYNAMIC_HINT_LIST_RESPONSE, OnSkillDetails);
            NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.STANDARD_RESPONCE, OnStandardResponse);
            return true;
        }
        return false;
    }

    private void OnUserMasteryResponse(object msg) {
        // The message must be a UserAvailableMasteryResponseMessage, or the cast throws
        // InvalidCastException.
        Transport.Messages.Responses.User.UserAvailableMasteryResponseMessage message =
            (Transport.Messages.Responses.User.UserAvailableMasteryResponseMessage) msg;
        // Responses arriving while the tab is inactive or after the panel was cleared are ignored.
        if (PanelActive && _panelContent != null) {
            _panelContent.Init(message);
        }
    }

    private void OnUpgradeSkill(int skillId) {
        NetworkConnection.Instance.SendRequest(new UpdateSkillsRequest(skillId));
    }

    private void OnSkillDetails(object msg) {
        Transport.Messages.Responses.Hints.DynamicHintListResponseMessage message =
            (Transport.Messages.Responses.Hints.DynamicHintListResponseMessage) msg;
        if (PanelActive && _panelContent != null) {
            _panelContent.SetSkillDetails(message);
        }
    }

    private void Refresh() {
        NetworkConnection.Instance.SendRequest(new UserMasteryRequest());
    }

    private void OnResetSkills() {
        // Asks for confirmation in a price dialog priced by EPriceKey.RepartitionClassMastery; the
        // reset request is sent from OnResetSkillsConfirmed.
        DialogFactory.ShowPriceConfirmMessageBox("messages.usermenu.skills.resetdialog.caption", null,
            OnResetSkillsConfirmed, EPriceKey.RepartitionClassMastery, "messages.usermenu.skills.resetdialog.text",
            null);
    }

    private void OnResetSkillsConfirmed(EMessageBoxResult result) {
        // Only an OK result sends the reset; any other result does nothing.
        if (result == EMessageBoxResult.MB_OK)
            NetworkConnection.Instance.SendRequest(new RepartitionClassMasteriesRequest());
    }

    /// <summary>
    /// Handles any standard response that arrives while this listener is registered, so success
    /// after an upgrade or reset re-requests the mastery list.
    /// </summary>
    private void OnStandardResponse(object msg) {
        Transport.Messages.Common.BooleanStringMessage message =
            (Transport.Messages.Common.BooleanStringMessage) msg;
        if (message.Success) {
            Refresh();
        } else {
            AirMessageScript.ShowErrorNotification(message.Message);
        }
    }

    /// <summary>
    /// Nothing to set up or tear down here, because this resolver subscribes to no shared context.
    /// </summary>
    public override void InitializeAfterFirstActivatePanel() {
    }

    public override void DestroyPanel() {
    }
}
