/*
 * An immutable entry for a context menu: an id passed back through the resolver's callback, a
 * display name and an icon, all fixed at construction.
 */
using UnityEngine;

public class ContextMenuItemDto
{
    private readonly int _menuItemId;
    private readonly string _name;
    private readonly Sprite _icon;

    public ContextMenuItemDto(int menuItemId, string name, Sprite icon)
    {
        _menuItemId = menuItemId;
        _name = name;
        _icon = icon;
    }

    public int MenuItemId
    {
        get { return _menuItemId; }
    }

    public string Name
    {
        get { return _name; }
    }

    public Sprite Icon
    {
        get { return _icon; }
    }
}
