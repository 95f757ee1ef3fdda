/*
 * Drives the chat window: the controller builds a ChatWindow from a prefab and supplies two panel
 * resolvers, one for the chat tabs and one for the user list. Sending goes from the window's
 * OnSendChatMessage event into OnSendChatMessage. That method picks a request type from the
 * private flag and the selected tab, may switch tabs, and sends the request through
 * NetworkConnection. Clicking a player link in chat and choosing send-message in the user context
 * menu both end in SetMessageRecipient on the window. ChatPanelResolver builds the tab list from
 * clan, combat and chat state, restores the last tab saved through PlayerPrefsUtils, and saves it
 * again on deactivation.
 */
using System.Collections.Generic;
using Transport;
using UnityDI;
using UnityEngine;

/// <summary>
/// Контроллер окна Чата.
/// </summary>
public class ChatWindowController : BaseStaticPanelContentWindowController<object>, IDependent {
    [Dependency]
    public IUserData UserData { private get; set; }

    /// <summary>
    /// Created in OnInjected and shared by the user list panel and by SetMessageRecipient, so both
    /// paths hand the window the same resolver.
    /// </summary>
    private UserContextMenuResolver _userContextMenuResolver;

    /// <summary>
    /// BuildPanelContentResolverList reads this resolver and UserData, so it needs this to have run
    /// first; otherwise the user list panel gets null.
    /// </summary>
    public void OnInjected() {
        _userContextMenuResolver = new UserContextMenuResolver {
            SendMessageCallback = SetMessageRecipient
        };
    }

    protected override IList<IPanelContentResolver<object>> BuildPanelContentResolverList() {
        return new List<IPanelContentResolver<object>> {
            new ChatPanelResolver(UserData, data => {
                // Only player links set a recipient; a click on any other IChatLinkData is ignored
                // here.
                if (data is PlayerChatLink) {
                    var pLink = (PlayerChatLink)data;
                    SetMessageRecipient(new UserContextMenuData(pLink.PlayerId, pLink.Login));
                }
            }),
            new ChatUserListPanelResolver(_userContextMenuResolver)
        };
    }

    protected override BasePanelContentWindow BuildWindow() {
        // The window's send event is wired here, once per built window, so every message typed in
        // it goes through OnSendChatMessage.
        var chatWindow = Object.Instantiate(VisualPrefabsHolder.Instance.ChatWindowPrefab).GetComponent<ChatWindow>();
        chatWindow.OnSendChatMessage += OnSendChatMessage;
        return chatWindow;
    }

    void SetMessageRecipient(UserContextMenuData contextMenuData) {
        // Does nothing until BuildWindow has produced a window, so a context-menu or link click
        // before that is dropped.
        if (Window != null) {
            ((ChatWindow)Window).SetMessageRecipient(contextMenuData, _userContextMenuResolver);
        }
    }

    public EChatTab ActiveTab {
        // Each TabView's Id is the EChatTab value cast to int, so the enum and tab ids convert
        // directly in both directions.
        get { return (EChatTab)MainPanel.SelectedTab.Id; }
        set { MainPanel.SetSelectedTabByTabId((int)value); }
    }

    /// <summary>
    /// Nothing is sent when MainPanel or its selected tab is null, or when the selected tab matches
    /// no case below and request stays null.
    /// </summary>
    private void OnSendChatMessage(int? recipientid, string message, bool isprivate) {
        if (MainPanel != null) {
            TabView tab = MainPanel.SelectedTab;
            if (tab != null) {
                BaseRequest request = null;
                EChatTab chattab = (EChatTab) tab.Id;
                // A private message is always MSG_PRIVATE, whatever tab is open, and the view
                // moves to the PRIVATE tab so the sent message shows there.
                if (isprivate) {
                    request = new ChatRequest(recipientid, EChatMessageType.MSG_PRIVATE, message);
                    if (chattab != EChatTab.PRIVATE) {
                        MainPanel.SetSelectedTabByTabId((int) EChatTab.PRIVATE);
                    }
                } else {
                    switch (chattab)
                    {
                        case EChatTab.GENERAL:
                            request = new ChatRequest(recipientid, EChatMessageType.MSG_COMMON, message);
                            break;
                        case EChatTab.CLAN:
                            request = new ClanChatRequest(recipientid, false, message);
                            break;
                        case EChatTab.ALIANCE:
                            request = new ClanChatRequest(recipientid, true, message);
                            break;
                        // With combat data, a recipient who is not an ally turns the message into
                        // a common one shown on GENERAL, while no recipient or an ally gives a
                        // team message on TEAM. Without combat data it falls back to common chat
                        // on GENERAL. Example: recipient 42, not an ally, sends MSG_COMMON and
                        // selects GENERAL.
                        case EChatTab.COMBAT:
                            var combatData = UserData.CombatData;
                            if (combatData != null)
                            {
                                if (recipientid.HasValue && !combatData.IsAlly(recipientid.Value)) {
                                    request = new ChatRequest(recipientid, EChatMessageType.MSG_COMMON, message);
                                    MainPanel.SetSelectedTabByTabId((int) EChatTab.GENERAL);
                                } else {
                                    request = new ChatRequest(recipientid, EChatMessageType.MSG_TEAM, message);
                                    MainPanel.SetSelectedTabByTabId((int) EChatTab.TEAM);
                                }
                            }
                            else
                            {
                                request = new ChatRequest(recipientid, EChatMessageType.MSG_COMMON, message);
                                MainPanel.SetSelectedTabByTabId((int)EChatTab.GENERAL);
                            }
                            break;
                        case EChatTab.TEAM:
                            request = new ChatRequest(recipientid, EChatMessageType.MSG_TEAM, message);
                            break;
                        // A non-private message typed on the PRIVATE tab goes out as common chat,
                        // and the view moves to GENERAL.
                        case EChatTab.PRIVATE:
                            request = new ChatRequest(recipientid, EChatMessageType.MSG_COMMON, message);
                            MainPanel.SetSelectedTabByTabId((int) EChatTab.GENERAL);
                            break;
                    }
                }

                if (request != null)
                {
                    NetworkConnection.Instance.SendRequest(request);
                }
            }
        }
    }

    protected override bool NeedRebuildContentPanelsAfterOpen {
        get {
            return true;
        }
    }

    protected override ECanvasType CanvasType {
        get {
            return ECanvasType.ModalWindow;
        }
    }
}

/// <summary>
/// Резолвер панели чата
/// </summary>
public class ChatPanelResolver : BasePanelContentResolver<object> {
    readonly IUserData _userData;
    readonly System.Action<IChatLinkData> _onLinkClickedCallback;
    private ChatPanelContent _panelContent;
    /// <summary>
    /// Resolved from the container in the constructor rather than injected; it supplies the message
    /// list for each tab.
    /// </summary>
    readonly IChat _chat;

    public ChatPanelResolver(IUserData userData, System.Action<IChatLinkData> onLinkClickedCallback) {
        _userData = userData;
        _onLinkClickedCallback = onLinkClickedCallback;
        _chat = DependencyContainer.GetContainer().Resolve<IChat>();
    }

    public override bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, object activateSelector) {
        // GENERAL and PRIVATE are always present; CLAN and ALIANCE appear only in a clan, TEAM
        // only in combat, and COMBAT only when the combat chat already holds messages.
        var tabs = new List<TabView> {
            new TabView((int)EChatTab.GENERAL, "gui.chat.tabs.general", AtlasUtils.GetChatTabSprite(EChatTab.GENERAL)),
            new TabView((int)EChatTab.PRIVATE, "gui.chat.tabs.private", AtlasUtils.GetChatTabSprite(EChatTab.PRIVATE))
        };
        if (_userData.UserInfo.InClan) {
            tabs.Add(new TabView((int)EChatTab.CLAN, "gui.chat.tabs.clan", AtlasUtils.GetChatTabSprite(EChatTab.CLAN)));
            tabs.Add(new TabView((int)EChatTab.ALIANCE, "gui.chat.tabs.alianse", AtlasUtils.GetChatTabSprite(EChatTab.ALIANCE)));
        }
        if (_userData.InCombat) {
            tabs.Add(new TabView((int)EChatTab.TEAM, "gui.chat.tabs.team", AtlasUtils.GetChatTabSprite(EChatTab.TEAM)));
        }
        if (_chat.GetChatContent(EChatTab.COMBAT).Content.Count > 0) {
            tabs.Add(new TabView((int)EChatTab.COMBAT, "gui.chat.tabs.combat", AtlasUtils.GetChatTabSprite(EChatTab.COMBAT)));
        }

        var lastTab = PlayerPrefsUtils.GetLastOpenedChatTab();
        // This is the saved tab's index inside this list, not its Id. If the saved tab is no
        // longer present, for example CLAN after leaving the clan, it stays 0 and GENERAL opens.
        // Example: in a clan with ALIANCE saved, the list is GENERAL, PRIVATE, CLAN, ALIANCE,
        // which gives 3.
        int lastTabIndex = 0;
        for (int i = 0; i < tabs.Count; i++) {
            if (tabs[i].Id == lastTab) {
                lastTabIndex = i;
                break;
            }
        }

        var lo = mainPanel.gameObject.AddComponent<UnityEngine.UI.LayoutElement>();
        lo.flexibleWidth = 1;
        _panelContent = ((GameObject)Object.Instantiate(VisualPrefabsHolder.Instance.ChatPanelContentPrefab)).GetComponent<ChatPanelContent>();
        // Link clicks in the content go straight to the controller's callback; the matching
        // unsubscribe is in InternalDeactivatePanel.
        _panelContent.OnContentLinkClick += _onLinkClickedCallback;
        mainPanel.AddPanelContent(_panelContent);

        // Subscribed only after _panelContent is assigned, because OnChatTabSelected writes into
        // it.
        mainPanel.OnTabSelected += OnChatTabSelected;

        mainPanel.SetTabs(
            tabs,
            maxVisibleTabsCount: 0,
            selectedItemIndex: lastTabIndex);

		return true;
    }

    void OnChatTabSelected(TabView tabview) {
        // Replaces the shown messages with the chat content stored for the chosen tab.
        _panelContent.SetChatContent(_chat.GetChatContent((EChatTab)tabview.Id));
    }

    public override bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, object deactivateSelector, bool panelWillBeDestroyed) {
        // Saves the selected tab's Id so the next activation can reopen it; this assumes a tab is
        // selected.
        var lastTab = mainPanel.SelectedTab.Id;
        PlayerPrefsUtils.SaveLastOpenedChatTab(lastTab);

        // Undoes both subscriptions made on activation, so reactivating does not attach the
        // handlers twice.
        mainPanel.OnTabSelected -= OnChatTabSelected;

		if (_panelContent != null) {
            _panelContent.OnContentLinkClick -= _onLinkClickedCallback;
            mainPanel.ClearContent();
            _panelContent = null;
		}
		return true;
    }
    public override void InitializeAfterFirstActivatePanel() { }
    public override void DestroyPanel() { }
}
