/*
 * Drives the Stats tab: activation registers the stats listener, creates the stats panel at a
 * fixed width and requests the user's stats. Each stats response initializes the panel together
 * with the previous stats message. Any successful action in the shared hint context triggers a new
 * stats request while the tab is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserMenuStatsPanelContentResolver : BasePanelContentResolver<UserMenuController.ETabs>
{
    readonly HintResolverContext _hintResolverContext;
    private UserMenuStatsPanelContent _panelContent;
    /// <summary>
    /// Previous stats message; it is not reset on deactivation, so after the tab is reopened Init
    /// gets the last stats seen before closing.
    /// </summary>
    private Transport.Messages.Common.User.UserStatsMessage _oldStatsMessage;

    public UserMenuStatsPanelContentResolver(HintResolverContext hintResolverContext)
    {
        _hintResolverContext = hintResolverContext;
        _hintResolverContext.OnThingHintActionSuccess += OnAction;
    }

    private void OnAction(Transport.Messages.Responses.Things.Actions.ThingContextActionResponseMessage thingcontextactionresponse) {
        // Refreshes stats after a successful thing context action, but only while the stats panel
        // is active.
        if (PanelActive && _panelContent != null) {
            NetworkConnection.Instance.SendRequest(new UserStatsRequest());
        }
    }

    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, UserMenuController.ETabs activateSelector) {
        if (activateSelector == UserMenuController.ETabs.Stats) {
            NetworkConnection.Instance.AddMessageListener(ResponseConsts.USER_STATS_RESPONSE, OnUserStatsResponse);

            GameObject panelObject = Object.Instantiate(VisualPrefabsHolder.Instance.UserMenuStatsPanelContentPrefab);
            _panelContent = panelObject.GetComponent<UserMenuStatsPanelContent>();
            mainPanel.AddPanelContent(_panelContent);
            LayoutElement layoutElement = mainPanel.GetComponent<LayoutElement>();
            // Fixed width of 560 with flexibleWidth 0, unlike the skill and spell book tabs, which
            // stretch.
            layoutElement.preferredWidth = 560;
            layoutElement.flexibleWidth = 0;
            NetworkConnection.Instance.SendRequest(new UserStatsRequest());
            return true;
        }
        return false;
    }

    private void OnUserStatsResponse(object msg) {
        if (PanelActive && _panelContent != null) {
            Transport.Messages.Common.User.UserStatsMessage message =
                (Transport.Messages.Common.User.UserStatsMessage) msg;
            _panelContent.Init(message, _oldStatsMessage);
            // Stored after Init so the next response sees this one as previous; the very first
            // Init gets null.
            _oldStatsMessage = message;
        }
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, UserMenuController.ETabs deactivateSelector, bool panelWillBeDestroyed) {
        // Runs on destruction or when another tab is selected; a repeated Stats selection returns
        // false and keeps the panel.
        if (panelWillBeDestroyed || deactivateSelector != UserMenuController.ETabs.Stats) {
            NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.USER_STATS_RESPONSE, OnUserStatsResponse);

            mainPanel.ClearContent();
            _panelContent = null;
            return true;
        }
        return false;
    }

    public override void InitializeAfterFirstActivatePanel()
    {
    }

    public override void DestroyPanel()
    {
        // Undoes the constructor's subscription to the shared hint context.
        _hintResolverContext.OnThingHintActionSuccess -= OnAction;
    }
}
