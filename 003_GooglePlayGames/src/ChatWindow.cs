/*
 * Chat input panel. The two send buttons pass a public or private flag to SendChatMessage, which
 * trims the text, takes the recipient from a RecipientPanel child of ChatInputGroup and raises
 * OnSendChatMessage. SetMessageRecipient creates or reuses that single panel, so a chosen
 * recipient stays until the next send consumes it.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public delegate void SendChatMessageAction(int? recipientId, string message, bool isprivate);

public class ChatWindow : BasePanelContentWindow
{
    #region serialize fields

    [SerializeField]
    protected Transform ChatInputGroup;

    [SerializeField]
    protected InputField ChatInputField;

    [SerializeField]
    protected Button SendMessageButton;

    [SerializeField]
    protected Button SendPrivateMessageButton;

    [SerializeField]
    protected GameObject RecipientPanelPrefab;

    #endregion

    #region interface

    #region mono

    public override void Start()
    {
        base.Start();

        SendMessageButton.onClick.AddListener(
            () =>
                {
                    SendChatMessage(false);
                });

        SendPrivateMessageButton.onClick.AddListener(
            () =>
            {
                SendChatMessage(true);
            });

        ActivateChatInputFieldForStandAlone();
    }

    #endregion

    /// <summary>
    /// Поиск и удаление панели получателя. Используется при отправке сообщения.
    /// </summary>
    private int? GetRecipientId()
    {
        var recipientPanel = ChatInputGroup.GetComponentInChildren<RecipientPanel>();
        if (recipientPanel != null)
        {
            int recipientId = recipientPanel.ContextMenuData.Id;
            Destroy(recipientPanel.gameObject);
            return recipientId;
        }

        return null;
    }

    /// <summary>
    /// Requests a screenshot backdrop, and GetBackgroundScreenshotMaker below supplies the maker
    /// component on this same GameObject.
    /// </summary>
    protected override bool IsNeedBackgroundScreenshotMaker()
    {
        return true;
    }

    protected override BackgroundScreenshotMaker GetBackgroundScreenshotMaker()
    {
        return GetComponent<BackgroundScreenshotMaker>();
    }

    private void SendChatMessage(bool isPrivate)
    {
        string message = ChatInputField.text.Trim();
        if (message != string.Empty)
        {
            // Every non-empty send consumes the recipient panel, public or private, so a public
            // message also carries and clears a chosen recipient.
            var recipientId = GetRecipientId();
            // A private send without a recipient stops here with a notice, and the typed text
            // stays in the field.
            if (isPrivate && recipientId == null)
            {
                AirMessageScript.ShowInformationNotification("gui.chat.errors.recipient_needed");
                return;
            }

            FireSendChatMessage(recipientId, message, isPrivate);

            ChatInputField.text = string.Empty;
            ActivateChatInputFieldForStandAlone();
        }
    }

    private void ActivateChatInputFieldForStandAlone()
    {
    }

    protected virtual void FireSendChatMessage(int? recipientId, string message, bool isprivate)
    {
        var handler = OnSendChatMessage;
        if (handler != null)
        {
            handler(recipientId, message, isprivate);
        }
    }

    #endregion

    #region publics

    public void SetMessageRecipient(UserContextMenuData contextMenuData, UserContextMenuResolver userContextMenuResolver)
    {
        var userPanel = ChatInputGroup.GetComponentInChildren<RecipientPanel>();
        // Only one recipient panel exists at a time; a second call just retargets the existing
        // one.
        if (userPanel == null)
        {
            var go = Instantiate(RecipientPanelPrefab);
            // Parenting without keeping the world position lets the prefab's layout values apply
            // inside the input group. The panel is then moved to the first sibling slot.
            go.transform.SetParent(ChatInputGroup.transform, false);

            userPanel = go.GetComponent<RecipientPanel>();

            go.transform.SetAsFirstSibling();
        }

        userPanel.SetRecipient(contextMenuData, userContextMenuResolver);

        ActivateChatInputFieldForStandAlone();
    }

    public event SendChatMessageAction OnSendChatMessage;

    #endregion
}
