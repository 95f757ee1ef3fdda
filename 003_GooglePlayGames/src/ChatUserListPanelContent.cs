/*
 * Fills a user-row list from a wrapped player list. A click on a row converts its data through the
 * resolver and sends the result as context-menu data.
 */
using Transport.Messages.Common.User;
using UnityEngine;

public class ChatUserListPanelContent : BaseContentPanel
{
    [SerializeField] protected UserRowWidgetManager UserRowWidgetManager;

    public void Initialize(ListWrapper<UserRowInfoMessage> playersOnLocation, UserContextMenuResolver contextMenuResolver)
    {
        UserRowWidgetManager.DataProvider = playersOnLocation;
        // Every call to Initialize adds another handler.
        UserRowWidgetManager.OnItemClick += (IItemRenderer<UserRowInfoMessage> itemRenderer) =>
        {
            var data = (UserContextMenuData)contextMenuResolver.Convert(itemRenderer.Data);
            contextMenuResolver.SendMessageCallback(data);
        };
    }
}
