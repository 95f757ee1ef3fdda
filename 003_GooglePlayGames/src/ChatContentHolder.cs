using System;
using System.Collections.Generic;

/// <summary>
/// The lines of one chat tab, oldest first. Only the last MAX_LINES lines are kept; the events tell
/// a bound TextScroller which end of the list changed.
/// </summary>
public class ChatContentHolder
{
    private const int MAX_LINES = 100;

    private readonly List<ITextScrollerContent> _content = new List<ITextScrollerContent>();

    public event Action MessageAddedEvent;
    public event Action MessageRemovedEvent;
    public event Action<IChatLinkData> OnContentLinkClick;

    public IList<ITextScrollerContent> Content
    {
        get { return _content; }
    }

    public void AddMessage(ITextScrollerContent line)
    {
        _content.Add(line);
        Fire(MessageAddedEvent);
        if (_content.Count > MAX_LINES)
        {
            RemoveFirst();
        }
    }

    public void Clear()
    {
        while (_content.Count > 0)
        {
            RemoveFirst();
        }
    }

    /// <summary>
    /// Called by the links of this tab's lines when clicked.
    /// </summary>
    public void LinkClicked(IChatLinkData linkData)
    {
        Action<IChatLinkData> handler = OnContentLinkClick;
        if (handler != null)
        {
            handler(linkData);
        }
    }

    private void RemoveFirst()
    {
        _content.RemoveAt(0);
        Fire(MessageRemovedEvent);
    }

    private static void Fire(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
