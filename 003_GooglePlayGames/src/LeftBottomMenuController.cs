/*
 * Wires the left bottom menu's buttons to the chat, inventory, setup and daily-tasks screens.
 * While the chat window is closed, incoming chat messages start the chat button animation. The
 * chosen tab is remembered and applied when chat next opens. The chat window's destroy event
 * clears the open flag and the tab. Listeners added in OnInjected are removed in OnDestroy, and
 * the menu is wired only when the location view and its menu exist.
 */
using System;
using Transport.Messages.Responses.Chat;
using UnityDI;
using UnityEngine;

public class LeftBottomMenuController : IDependent, IController
{
    private LeftBottomMenuScript LeftBottomMenu;

    /// <summary>
    /// True while the chat window is open; chat messages then change neither the button nor the
    /// tab.
    /// </summary>
    private bool ChatWindowActive;

    /// <summary>
    /// Tab that chat opens on. It is set from incoming messages and reset to 0 when the window is
    /// destroyed.
    /// </summary>
    private EChatTab Tab;

    private ChatWindowController Controller;

    [Dependency]
    public SetupDialogController SetupDialogController { private get; set; }

    [Dependency]
    public IUserData UserData { get; set; }

    // обработчики нажатий на кнопки левого шита
    // добавление обработчика сообщений из чата
    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener((short)ResponseConsts.CHAT_RESPONCE, ChatMessageReceived);

        BaseLocationView view = BaseLocationView.GetInstance();
        if (view != null)
        {
            LeftBottomMenu = view.LeftBottomMenuScript;
            if (LeftBottomMenu != null)
            {
                LeftBottomMenu.ChatButtonClickedEvent += OnChatButtonClicked;
                LeftBottomMenu.InventoryButtonClickedEvent += OnInventoryButtonClicked;
                LeftBottomMenu.SetupButtonClickedEvent += OnSetupButtonClicked;
                LeftBottomMenu.DailyQuestsButtonClickedEvent += OnDailyQuestsButtonClicked;
            }
        }
    }

    // удаление обработчиков
    public void OnDestroy()
    {
        NetworkConnection.Instance.RemoveMessageListener((short) ResponseConsts.CHAT_RESPONCE, ChatMessageReceived);

        BaseLocationView view = BaseLocationView.GetInstance();
        if (view != null)
        {
            if (LeftBottomMenu != null)
            {
                LeftBottomMenu.ChatButtonClickedEvent -= OnChatButtonClicked;
                LeftBottomMenu.InventoryButtonClickedEvent -= OnInventoryButtonClicked;
                LeftBottomMenu.SetupButtonClickedEvent -= OnSetupButtonClicked;
                LeftBottomMenu.DailyQuestsButtonClickedEvent -= OnDailyQuestsButtonClicked;
            }
        }
    }

    private void OnSetupButtonClicked()
    {
        SetupDialogController.ShowSetupDialog();
    }

    // открытие окна инвентаря
    private void OnInventoryButtonClicked()
    {
        DependencyContainer.ResolveController<UserMenuController>().Open(UserMenuController.ETabs.Inventory);
    }

    private void OnChatButtonClicked()
    {
        Controller = DependencyContainer.GetContainer().Resolve<ChatWindowController>();
        Controller.Open(null);
        ChatWindowActive = true;
        if (LeftBottomMenu != null)
        {
            // The remembered tab is applied and the animation stopped only when the menu exists.
            Controller.ActiveTab = Tab;
            LeftBottomMenu.SetAnimatorActive(false);
        }
        // When the window is destroyed, the handler clears the open flag and the remembered tab.
        Controller.DestroyEvent += OnChatWindowDestroyed;
    }

    private void OnChatWindowDestroyed()
    {
        ChatWindowActive = false;
        Tab = 0;
    }


    // обработчик сообщений чата
    private void ChatMessageReceived(object msg)
    {
        ChatResponseMessage chatResponseMsg = (ChatResponseMessage)msg;
        if (!ChatWindowActive)
        {
            if (LeftBottomMenu != null)
            {
                // A private message always animates the button and selects the private tab.
                if (chatResponseMsg.Type == (int)EChatMessageType.MSG_PRIVATE)
                {
                    LeftBottomMenu.SetAnimatorActive(true);
                    Tab = EChatTab.PRIVATE;
                }
                else
                {
                    int? receiverId = chatResponseMsg.ReceiverId;
                    // Other messages count only when addressed to this user. A null receiver is
                    // excluded. Once the private tab is chosen, later messages do not replace it
                    // until the window closes.
                    if (receiverId == UserData.UserInfo.UserId && receiverId != null)
                    {
                        LeftBottomMenu.SetAnimatorActive(true);
                        if (Tab != EChatTab.PRIVATE)
                        {
                            Tab = ChatController.GetMessageTab((EChatMessageType)chatResponseMsg.Type);
                        }
                    }
                }
            }
        }
    }

    private void OnDailyQuestsButtonClicked()
    {
        // Only sends the daily-tasks request; the window itself appears when the server answers.
        DependencyContainer.GetContainer().Resolve<DailyTasksWindowController>().OpenByButton();
    }
}
