/*
 * Wraps a list and raises OnChange after each add, insert or removal, and after clearing a
 * non-empty list. Between BeginUpdate and EndUpdate the event is held back, and EndUpdate raises
 * it once if anything changed, so a batch of edits gives one notification.
 */
using System;
using System.Collections.Generic;

public class ListWrapper<T>
{
    public enum EListChangeTypes { ADD, REMOVE, CLEAR }

    public ListWrapper(IList<T> content)
    {
        _content = content;
        _contentChanged = false;
        _updatingContent = false;
    }

    public event Action OnChange;

	public void BeginUpdate()
	{
		// Calls do not nest: the first EndUpdate ends batching.
		_updatingContent = true;
	}

	public void EndUpdate()
	{
		_updatingContent = false;
		if (_contentChanged)
		{
            FireOnChange();
			_contentChanged = false;
		}
	}

	public virtual void AddItem(T item)
	{
		_content.Add(item);
		ContentChanged();
	}

	public virtual void AddItem(T item, int index)
	{
		_content.Insert(index, item);
		ContentChanged();
	}

    public virtual void RemoveItem(T item)
	{
		bool result = _content.Remove(item);
		if (result)
		{
			ContentChanged();
		}
	}

    public virtual void RemoveItemAt(int index)
    {
        _content.RemoveAt(index);
        ContentChanged();
    }

    public virtual void Clear()
    {
        // Reads the possibly overridden Content but empties the wrapped list; an empty list raises
        // nothing.
        if (Content.Count > 0)
        {
            _content.Clear();
            ContentChanged();
        }
    }

    public virtual IList<T> Content
    {
        get { return _content; }
    }

	protected void FireOnChange()
	{
        // The local copy keeps a handler removed between the null check and the call from causing
        // a null call.
        Action handler = OnChange;
        if (handler != null)
        {
            handler();
        }
	}

	protected void ContentChanged() 
	{
		if (_updatingContent) 
		{
			_contentChanged=true;
		} else 
		{
            FireOnChange();
		}
	}

    public int Count
    {
        get { return _content.Count; }
    }
    
    private readonly IList<T> _content;
    private bool _contentChanged;
    private bool _updatingContent;
}
