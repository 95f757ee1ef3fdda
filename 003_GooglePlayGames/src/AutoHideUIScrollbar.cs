using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows each scrollbar only while the content is larger than the viewport along that axis.
/// </summary>
[RequireComponent(typeof(ScrollRect))]
public class AutoHideUIScrollbar : MonoBehaviour
{
    private UnityEngine.RectTransform _container; //object that contains _content and defines container size
    private UnityEngine.RectTransform _content; //object that needs to scroll
    private Scrollbar _scrollbarHorizontal; //link to horizontal scrollbar
    private Scrollbar _scrollbarVertical; //link to vertical scrollbar

    private bool _refresh = true;

    protected void Awake()
    {
        var thisScrollRect = gameObject.GetComponent<ScrollRect>();
        _container = (UnityEngine.RectTransform) transform;
        // The first child is taken as the scrolled content, so the ScrollRect's content must be
        // child 0.
        _content = (UnityEngine.RectTransform) transform.GetChild(0);

        // Reuses an existing change filter on the content, so one is added at most once per
        // content object.
        var rectTransformChangeFilter = _content.GetComponent<RectTransformDimensionsChangeFilter>() ??
            _content.gameObject.AddComponent<RectTransformDimensionsChangeFilter>();
        rectTransformChangeFilter.OnTransformDimensionsChange += FilterOnOnTransformDimensionsChange;
        _scrollbarVertical = thisScrollRect.verticalScrollbar;
        _scrollbarHorizontal = thisScrollRect.horizontalScrollbar;

        if ((_scrollbarVertical == null) && (_scrollbarHorizontal == null))
        {
            // Without either scrollbar Update does nothing but clear the flag.
            Debug.LogWarning(
                "Must have a horizontal or vertical scrollbar attached to the Scroll Rect for AutoHideUIScrollbar to work");
        }
    }

    /// <summary>
    /// Only marks a refresh; the sizes are compared in the next Update, after layout has settled.
    /// </summary>
    private void FilterOnOnTransformDimensionsChange()
    {
        _refresh = true;
    }

    protected void Update()
    {
        if (_refresh)
        {
            if (_scrollbarVertical != null)
            {
                // Hide/unhide scrollbar if appropriate
                bool vertical = _container.rect.height < _content.rect.height; // get if object height is less than content height
                // SetActive is called only when the state changes, avoiding needless activation
                // events each refresh.
                if (vertical != _scrollbarVertical.gameObject.activeSelf)
                    _scrollbarVertical.gameObject.SetActive(vertical); // if true, display the gameObject. Else, hide it
            }

            if (_scrollbarHorizontal != null)
            {
                bool horizontal = _container.rect.width < _content.rect.width; // get if object width is less than content width
                if (horizontal != _scrollbarHorizontal.gameObject.activeSelf)
                    _scrollbarHorizontal.gameObject.SetActive(horizontal); // if true, display the gameObject. Else, hide it
            }
        }
        // Cleared outside the check, so one refresh runs per dimension change and starts with one
        // on the first frame.
        _refresh = false;
    }
}
