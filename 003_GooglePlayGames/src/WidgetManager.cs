/*
 * Keeps a list of widgets built from WidgetPrefab, one per data item. Add instantiates, parents,
 * initialises and records a widget, and AddItems can spread many Adds over frames through a single
 * coroutine. Widgets are found and removed by Id. Clear stops pending additions, destroys every
 * widget and scrolls back to the top.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial interface IWidgetManager<TWidgetType>
{
    TWidgetType FindById(int id);

    bool RemoveWidgetById(int id);

    void Clear();

    List<TWidgetType> Widgets { get; }
}

public abstract class WidgetManager<TWidgetType, T> : MonoBehaviour, IWidgetCount, IWidgetManager<TWidgetType> where TWidgetType : MonoBehaviour, IWidget<T>
{
    #region serialize fields

    [SerializeField]
    protected GameObject WidgetPrefab;

    [SerializeField]
    protected ScrollRect ParentScrollRect;

    #endregion

    #region privates

    private readonly List<TWidgetType> _widgets = new List<TWidgetType>();
    private Coroutine _addItemsCoroutine;

    #endregion

    #region interface

    public virtual TWidgetType Construct()
    {
        var go = Instantiate(WidgetPrefab);
        return go != null ? go.GetComponent<TWidgetType>() : default(TWidgetType);
    }

    protected virtual void InitializeWidget(TWidgetType widget)
    {
    }

    public virtual GameObject Add(T data)
    {
        var widget = Construct();

        // A widget whose root has no RectTransform is never parented, initialised or recorded, and
        // Add returns null.
        var itemRect = widget.transform as RectTransform;
        if (itemRect != null)
        {
            itemRect.SetParent(GetParent(), false);
            // The widget is parented before Initialize, so it already sits under GetParent() while
            // filling itself. The InitializeWidget hook then runs on a filled widget.
            widget.Initialize(data);
            InitializeWidget(widget);

            _widgets.Add(widget);
            return widget.gameObject;
        }

        return null;
    }

    public void AddItems(IList<T> dataCollection, int addedPerFrame = 0, float delay = 0f)
    {
        // A new call abandons the rest of any earlier batch, but widgets already added stay.
        StopAddItemsCoroutine();
        // With addedPerFrame 0, everything is added now. Example: 25 items with addedPerFrame 10
        // add items 0-9 now and 10-19 next frame. Items 20-24 follow a frame later, because the
        // coroutine yields once its counter passes 10.
        int firstPartCount = (addedPerFrame > 0 && dataCollection.Count > addedPerFrame) ? addedPerFrame : dataCollection.Count;
        int i;
        for (i = 0; i < firstPartCount; i++)
        {
            Add(dataCollection[i]);
        }
        if (i < dataCollection.Count)
        {
            _addItemsCoroutine = StartCoroutine(AddItemsCoroutine(dataCollection, i, addedPerFrame, delay));
        }
    }

    private IEnumerator AddItemsCoroutine(IList<T> dataCollection, int startIndex, int addedPerFrame, float delay)
    {
        // A zero delay waits one frame, and any other delay waits that many seconds. The same wait
        // applies before the first coroutine batch and between batches.
        if (Mathf.Approximately(delay, 0))
        {
            yield return null;
        }
        else
        {
            yield return new WaitForSeconds(delay);
        }

        int counter = 0;
        int count = dataCollection.Count;
        for (int i = startIndex; i < count; i++)
        {
            counter++;
            if (counter > addedPerFrame)
            {
                counter = 0;
                if (Mathf.Approximately(delay, 0))
                {
                    yield return null;
                }
                else
                {
                    yield return new WaitForSeconds(delay);
                }
            }
            Add(dataCollection[i]);
        }
    }

    protected virtual Transform GetParent()
    {
        return transform;
    }

    public TWidgetType FindById(int id)
    {
        foreach (var widget in _widgets)
        {
            if (widget.Id == id)
            {
                return widget;
            }
        }
        return default(TWidgetType);
    }

    public virtual bool RemoveWidgetById(int id)
    {
        foreach (var widget in _widgets)
        {
            if (widget.Id == id)
            {
                Destroy(widget.gameObject);
                // Returning right after Remove ends the foreach before the changed list is
                // enumerated again.
                _widgets.Remove(widget);
                return true;
            }
        }
        return false;
    }

    public virtual void Clear()
    {
        StopAddItemsCoroutine();
        foreach (var widget in _widgets)
        {
            Destroy(widget.gameObject);
        }
        _widgets.Clear();
        if (ParentScrollRect != null)
        {
            // A value of 1 is the top of the scroll area.
            ParentScrollRect.verticalNormalizedPosition = 1;
        }
    }

    private void StopAddItemsCoroutine()
    {
        if (_addItemsCoroutine != null)
        {
            StopCoroutine(_addItemsCoroutine);
            _addItemsCoroutine = null;
        }
    }

    public int Count { get { return _widgets.Count; } }

    /// <summary>
    /// Returns the manager's own list, not a copy.
    /// </summary>
    public List<TWidgetType> Widgets { get { return _widgets; } }

    #endregion
}
