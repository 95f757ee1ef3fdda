/*
 * Shows a chat holder's lines in a TextScroller. SetChatContent points the scroller at the
 * holder's content and relays added lines, removed lines and link clicks. The previous holder is
 * detached first, so only the newest holder drives the view, and OnDestroy detaches it again.
 */
using UnityEngine;

public class ChatPanelContent : BaseContentPanel
{
	private ChatContentHolder _chatContentHolder;
	[SerializeField] protected TextScroller TextScroller;

	public event System.Action<IChatLinkData> OnContentLinkClick;

	public void SetChatContent(ChatContentHolder chatContentHolder)
	{
		// Detaching the old holder first stops it from pushing lines into a scroller that now
		// shows other content.
		if(_chatContentHolder != null)
		{
			_chatContentHolder.MessageAddedEvent -= TextScroller.OnLastLineAdded;
			_chatContentHolder.MessageRemovedEvent -= TextScroller.OnFirstLineDeleted;
            _chatContentHolder.OnContentLinkClick -= FireContentLinkClick;
        }

		_chatContentHolder = chatContentHolder;
		// The argument must not be null, since it is dereferenced here.
		TextScroller.strings = _chatContentHolder.Content;

		_chatContentHolder.MessageAddedEvent += TextScroller.OnLastLineAdded;
		_chatContentHolder.MessageRemovedEvent += TextScroller.OnFirstLineDeleted;
        _chatContentHolder.OnContentLinkClick += FireContentLinkClick;
    }

	/// <summary>
	/// Without this, the holder would keep calling into a destroyed scroller.
	/// </summary>
	public void OnDestroy()
	{
		if(_chatContentHolder != null)
		{
			_chatContentHolder.MessageAddedEvent -= TextScroller.OnLastLineAdded;
			_chatContentHolder.MessageRemovedEvent -= TextScroller.OnFirstLineDeleted;
            _chatContentHolder.OnContentLinkClick -= FireContentLinkClick;
		}
	}

    protected virtual void FireContentLinkClick(IChatLinkData obj)
    {
        OnContentLinkClick?.Invoke(obj);
    }
}
