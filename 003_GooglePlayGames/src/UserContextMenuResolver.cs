/*
 * Supplies the user context menu: a caption taken from the login, a fixed item list, and action
 * dispatch. Convert turns either a UserContextMenuData or a UserRowInfoMessage into menu data, and
 * any other type throws ApplicationException. Sending a message is delegated to
 * SendMessageCallback, which may be left unset.
 */
using System;
using System.Collections.Generic;
using Transport.Messages.Common.User;

public class UserContextMenuResolver : ISyncContextMenuResolver
{
    /// <summary>
    /// Static, so the localized items are built once and shared by every resolver instance; later
    /// string changes are not picked up.
    /// </summary>
    private static IList<ContextMenuItemDto> _items;

    public Action<UserContextMenuData> SendMessageCallback { get; set; }

    public string GetMenuCaption(IContextMenuData contextData)
    {
        // The cast throws if the data is not UserContextMenuData, so only data produced by Convert
        // should reach here.
        UserContextMenuData userContextMenuData = (UserContextMenuData) contextData;
        return userContextMenuData.Login;
    }

    public void DoContextMenuActionCallback(IContextMenuData contextData, ContextMenuItemDto menuItemDto)
    {
        UserContextMenuData userContextMenuData = (UserContextMenuData) contextData;

        switch ((EUserContextMenuAction)menuItemDto.MenuItemId) {
            case EUserContextMenuAction.SendMessage:
                // With no callback set, choosing Send message does nothing.
                if (SendMessageCallback != null) {
                    SendMessageCallback(userContextMenuData);
                }
                break;
            case EUserContextMenuAction.UserInfo:
                break;
        }
    }

    public IContextMenuData Convert(object obj)
    {
        if (obj is UserContextMenuData) {
            return (UserContextMenuData)obj;
        }
        if (obj is UserRowInfoMessage)
        {
            UserRowInfoMessage msg = (UserRowInfoMessage) obj;
            return new UserContextMenuData(msg.UserId, msg.Login);
        }
        
        throw new ApplicationException("Can't convert " + obj.GetType().Name + " to IContextMenuData");
    }

    public IList<ContextMenuItemDto> GetItems(IContextMenuData contextData)
    {
        // Reading the field into a local first means the list returned is the one that was
        // checked, even if another call sets the field in the meantime.
        IList<ContextMenuItemDto> cachedItems = _items;

        if (cachedItems == null)
        {
            cachedItems = new List<ContextMenuItemDto>()
            {
                new ContextMenuItemDto((int)EUserContextMenuAction.SendMessage, ResourceStrings.GetString("gui.contextmenu.usercontextmenu.send_message"), AtlasUtils.GetUserContextMenuSprite(EUserContextMenuAction.SendMessage)),
                new ContextMenuItemDto((int)EUserContextMenuAction.UserInfo, ResourceStrings.GetString("gui.contextmenu.usercontextmenu.user_info"), AtlasUtils.GetUserContextMenuSprite(EUserContextMenuAction.UserInfo)),
            };
            _items = cachedItems;
        }

        return cachedItems;
    }
}
