/*
 * Runs the base menu-opening behavior, then notifies any ClickCallback subscribers.
 */
using System;

public class AttackButton : BaseCommandButton
{
    public override void OpenMenu()
    {
        base.OpenMenu();
        
        if(ClickCallback != null)
        {
            ClickCallback();
        }
    }

    public event Action ClickCallback;
}
