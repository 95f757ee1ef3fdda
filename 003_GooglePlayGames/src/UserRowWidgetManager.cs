/*
 * Grid of user row messages; adds nothing to the Grid base.
 */
using Transport.Messages.Common.User;

using UnityEngine;

public class UserRowWidgetManager : Grid<UserRowInfoMessage>
{
    public UserRowWidgetManager()
    {
    }
}
