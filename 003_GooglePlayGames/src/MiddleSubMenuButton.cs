/*
 * A grouped sub-menu button that opens its MiddleSubMenuButtonSelector after its own menu opens,
 * and closes it before the base close.
 */
using UnityEngine;

[RequireComponent(typeof(SubMenuButton))]
public class MiddleSubMenuButton : BaseStateButton
{
    private MiddleSubMenuButtonSelector _selector;

    public override void Start()
    {
		base.Start();
		_selector = GetComponent<MiddleSubMenuButtonSelector>();
    }

    override public void OpenMenu()
    {
        base.OpenMenu();
        _selector.OpenMenu();
    }

    override public void CloseMenu()
    {
        _selector.CloseMenu();
        base.CloseMenu();
    }
}
