using Transport.Messages.Responses.Chat;
using UnityDI;

/// <summary>
/// Shows each administrator's chat message (MSG_ADMIN) in a message box as well, so it is read
/// even with the chat closed.
/// </summary>
public class AdminMessagesController : IDependent
{
    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener(ResponseConsts.CHAT_RESPONCE, OnChatResponse);
    }

    private void OnChatResponse(object msg)
    {
        var message = (ChatResponseMessage)msg;
        if (message.Type == (int)EChatMessageType.MSG_ADMIN)
        {
            DialogFactory.ShowMessageBox("messages.admin.caption", null, null, message.Text);
        }
    }
}
