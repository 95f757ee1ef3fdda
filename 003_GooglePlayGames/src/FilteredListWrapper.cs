/*
 * Adds an optional filter to ListWrapper. Content returns a cached list of the source items that
 * pass the filter, or the source list itself when filtering is off. The add and remove methods
 * change the source list first and then update that view. OnChange is raised only when the item
 * passes the filter or filtering is off.
 */
using System.Collections.Generic;

public class FilteredListWrapper<T> : ListWrapper<T>
{
    public FilteredListWrapper(IList<T> content) : base(content)
    {
    }

    /// <summary>
    /// Rebuilds the view from the source list and raises no change event itself.
    /// </summary>
    public void ApplyFilter()
    {
        // base.Content is the source list, because Content is overridden in this class.
        IList<T> content = base.Content;
        if (_isFiltered)
        {
            _filteredContent = new List<T>();
            foreach (T item in content)
            {
                if (_filter.IsItemValid(item))
                {
                    _filteredContent.Add(item);
                }
            }
        }
        else
        {
            // With filtering off the view is the source list, so changes to one show in the other.
            _filteredContent = content;
        }
    }

    public override IList<T> Content
    {
        get
        {
            // The view is built lazily on first read when no setter has built it yet.
            if (_filteredContent == null)
            {
                ApplyFilter();
            }
            return _filteredContent;
        }
    }

    public bool IsFiltered
    {
        get { return _isFiltered; }
        set
        {
            _isFiltered = value;
            ApplyFilter();
        }
    }

    public IItemFilter<T> Filter
    {
        get { return _filter; }
        set
        {
            _filter = value;
            // Assigning null turns filtering off; either way the view is rebuilt without an
            // OnChange event.
            _isFiltered = (_filter != null);
            ApplyFilter();
        }
    }

    public override void AddItem(T item)
    {
        base.Content.Add(item);
        if (_isFiltered)
        {
            // _filteredContent is non-null here because every path that sets _isFiltered also
            // calls ApplyFilter. Appending keeps the view's order, so no rebuild is needed.
            if (_filter.IsItemValid(item))
            {
                _filteredContent.Add(item);
                ContentChanged();
            }
        }
        else
        {
            ContentChanged();
        }
    }

    public override void AddItem(T item, int index)
    {
        base.Content.Insert(index, item);
        if (_isFiltered)
        {
            // The index is a source-list position, so the view is rebuilt to place a passing item
            // in the right order.
            if (_filter.IsItemValid(item))
            {
                ApplyFilter();
                ContentChanged();
            }
        }
        else
        {
            ContentChanged();
        }
    }

    public override void RemoveItem(T item)
    {
        bool result = base.Content.Remove(item);
        if (result)
        {
            if (_isFiltered)
            {
                // An item that fails the filter was never in the view, so removing it raises no
                // event.
                if (_filter.IsItemValid(item))
                {
                    result = _filteredContent.Remove(item);
                    if (result)
                    {
                        ContentChanged();
                    }
                }
            }
            else
            {
                ContentChanged();
            }
        }
    }

    public override void RemoveItemAt(int index)
    {
        // The item is read before removal so it can be tested against the filter.
        T item = base.Content[index];
        base.Content.RemoveAt(index);
        if (_isFiltered)
        {
            if (_filter.IsItemValid(item))
            {
                ApplyFilter();
                ContentChanged();
            }
        }
        else
        {
            ContentChanged();
        }
    }

    /// <summary>
    /// When unfiltered, _filteredContent is the source list, so only base.Clear empties it and
    /// sends the event; a separate filtered list is cleared here first.
    /// </summary>
    public override void Clear()
    {
        if (_isFiltered && _filteredContent != null)
        {
            _filteredContent.Clear();
        }
        base.Clear();
    }

    private IItemFilter<T> _filter;
    private IList<T> _filteredContent;
    private bool _isFiltered;
}
