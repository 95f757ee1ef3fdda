/*
 * One context-menu row that shows a DTO's icon and name and raises OnItemClick with that DTO when
 * its button is pressed. Each Initialize call adds another listener, so calling it twice makes one
 * press raise the event twice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ContextMenuItem : MonoBehaviour
{
    [SerializeField]
    protected Image MenuIcon;
    [SerializeField]
    protected Text MenuName;
    [SerializeField]
    protected Button MenuButton;
    private ContextMenuItemDto _item;

    public void Initialize(ContextMenuItemDto item)
    {
        _item = item;
        MenuIcon.sprite = item.Icon;
        MenuName.text = item.Name;
        MenuButton.onClick.AddListener(() => FireOnItemClick(_item));
    }

    public event Action<ContextMenuItemDto> OnItemClick;
    protected virtual void FireOnItemClick(ContextMenuItemDto obj)
    {
        // Copied to a local so the null test and the call use the same delegate list.
        var handler = OnItemClick;
        if (handler != null) handler(obj);
    }
}
