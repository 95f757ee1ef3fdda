/*
 * Holds the one BaseStateButton recorded as open in a group. Clear forgets that button without
 * closing it.
 */
using UnityEngine;
public class StateButtonGroup
{
    private BaseStateButton currentOpenedButton;

    public void Clear()
    {
        currentOpenedButton = null;
    }

    public BaseStateButton CurrentOpenedButton
    {
        get { return currentOpenedButton; }
        set { currentOpenedButton = value; }
    }
}
