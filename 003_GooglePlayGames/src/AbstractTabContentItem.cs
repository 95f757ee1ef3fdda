/*
 * Base for tab items whose subclasses supply CanUse and Quantity; Refresh raises OnRefresh and
 * does nothing when no handler is subscribed.
 */
using System;

public abstract class AbstractTabContentItem : ITabContentItem
{
    protected AbstractTabContentItem()
    {
    }

    public abstract int CanUse { get; set; }
    public abstract int Quantity { get; set; }

    public event Action OnRefresh;

    public void Refresh()
    {
        var handler = OnRefresh;
        if (handler != null)
            handler();
    }
}
