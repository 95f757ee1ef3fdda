using System;
using System.Collections.Generic;

/// <summary>
/// One line of chat text with the links inside it.
/// </summary>
public class ChatLine : ITextScrollerContent
{
    private readonly string _text;
    private readonly IList<BaseChatLink> _links;

    public ChatLine(string text, IList<BaseChatLink> links)
    {
        _text = text;
        _links = links;
    }

    public String GetText()
    {
        return _text;
    }

    public IList<BaseChatLink> GetLinks()
    {
        return _links;
    }
}
