/*
 * Builds a side panel listing the players in the current chat location, creating it fresh on each
 * activation and destroying it on deactivation. The context menu resolver given to the constructor
 * is handed to the panel content, so each listed player can open a user menu.
 */
using UnityDI;
using UnityEngine;
using UnityEngine.UI;

public class ChatUserListPanelResolver : BasePanelContentResolver<object> {
    private readonly UserContextMenuResolver _contextMenuResolver;

    private StandardContentWindowPanel _currentPanel;
    private ChatUserListPanelContent _panelContent;

    public ChatUserListPanelResolver(UserContextMenuResolver contextMenuResolver)
    {
        _contextMenuResolver = contextMenuResolver;
    }

    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, object activateSelector) {
        _currentPanel = Object.Instantiate(VisualPrefabsHolder.Instance.StandardContentWindowPanelPrefab).GetComponent<StandardContentWindowPanel>();

        // Width is fixed at 400 with no flexible share, so the layout cannot stretch the panel.
        LayoutElement layoutElement = _currentPanel.GetComponent<LayoutElement>();
        layoutElement.preferredWidth = 400f;
        layoutElement.flexibleWidth = 0f;

        _panelContent = Object.Instantiate(VisualPrefabsHolder.Instance.ChatUserListPanelContentPrefab).GetComponent<ChatUserListPanelContent>();

        IChat chat = DependencyContainer.GetContainer().Resolve<IChat>();
        // The player list is read from the chat service at activation time.
        _panelContent.Initialize(chat.PlayersOnLocation, _contextMenuResolver);

        _currentPanel.SetWithoutTabsPanelHeader("gui.chat.user_list.header");
        _currentPanel.AddPanelContent(_panelContent);

        parentController.AddPanel(_currentPanel, 2);

        return true;
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, object deactivateSelector, bool panelWillBeDestroyed)
    {
        // The null check makes a deactivation with no prior activation, or a second deactivation,
        // do nothing.
        if (_currentPanel != null) {
            Object.Destroy(_currentPanel.gameObject);
            _currentPanel = null;
            _panelContent = null;
        }

        return true;
    }

    public override void InitializeAfterFirstActivatePanel()
    {
    }

    public override void DestroyPanel()
    {
    }
}
