/*
 * Feeds a list wrapper of items into a grid component and shows a centred message when the list is
 * empty. Setting TabContent hooks the list's change event, hands a filtered wrapper this panel's
 * filter and pushes the list to the grid; the filter's change event and the ContentFiltered switch
 * push it again. Each push or list change re-runs the empty check, which lazily builds the message
 * and asks the subclass for its string. Grid item clicks are forwarded to OnItemClickEvent, and
 * Awake must run before TabContent is set, since the setter uses the grid found there.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseGridContentPanel<T> : BaseContentPanel
{
    private Grid<T> _tabContentGrid;
    private ListWrapper<T> _tabContent;
    private bool _contentFiltered;
    private Text _emptyContentText;
    [SerializeField] protected GameObject GoTabContentGrid;

    public bool ContentFiltered
    {
        get { return _contentFiltered; }
        set
        {
            if (_contentFiltered != value)
            {
                _contentFiltered = value;
                // A plain wrapper is not re-sent to the grid, as nothing in this class ties its
                // content to the switch.
                if (_tabContent is FilteredListWrapper<T>)
                {
                    _tabContentGrid.DataProvider = TabContent;
                }

                // The filter's GameObject is shown only while filtering is on, and SetActive is
                // skipped when it already matches.
                if (ContentFilter != null && ContentFilter.gameObject.activeSelf != _contentFiltered)
                {
                    ContentFilter.gameObject.SetActive(_contentFiltered);
                }
            }
        }
    }

    protected abstract BaseFilter<T> ContentFilter { get; }
    public event OnItemClick<T> OnItemClickEvent;

    public void Awake()
    {
        ContentFiltered = false;

        if (GoTabContentGrid != null)
        {
            // Without GoTabContentGrid the grid stays null, and the TabContent setter needs it.
            _tabContentGrid = GoTabContentGrid.GetComponent<Grid<T>>();
            _tabContentGrid.OnItemClick += FireItemClickEvent;
        }

        if (ContentFilter != null)
        {
            // On a filter change the wrapper reapplies the filter and is pushed to the grid again,
            // then the empty message is re-evaluated against the filtered count.
            ContentFilter.OnFilterChange += 
                () =>
                {
                    if (TabContent != null && _tabContent is FilteredListWrapper<T>)
                    {
                        ((FilteredListWrapper<T>)_tabContent).ApplyFilter();
                        _tabContentGrid.DataProvider = TabContent;

                        RefreshGridIfContentIsEmpty();
                    }
                };
        }
    }

    protected void OnDestroy()
    {
        if (_tabContentGrid != null)
        {
            _tabContentGrid.OnItemClick -= FireItemClickEvent;
        }
    }

    public ListWrapper<T> TabContent
    {
        get { return _tabContent; }
        set
        {
            // The old wrapper's change handler is detached first so a discarded list can no longer
            // toggle this panel's empty message.
            if (_tabContent != null)
            {
                _tabContent.OnChange -= OnTabContentChange;
            }

            _tabContent = value;

            // A filtered wrapper is given this panel's filter as it arrives, so callers don't wire
            // it themselves.
            if (_tabContent is FilteredListWrapper<T> && ContentFilter != null)
            {
                ((FilteredListWrapper<T>)_tabContent).Filter = ContentFilter;
            }

            if (_tabContent != null)
            {
                _tabContent.OnChange += OnTabContentChange;
            }

            _tabContentGrid.DataProvider = _tabContent;

            RefreshGridIfContentIsEmpty();
        }
    }

    private void OnTabContentChange()
    {
        RefreshGridIfContentIsEmpty();
    }

    private void RefreshGridIfContentIsEmpty()
    {
        RefreshGridIfContentIsEmptyCoroutine();
    }

    private void RefreshGridIfContentIsEmptyCoroutine()
    {
        // The flag is one-shot: e.g. set it, assign TabContent with an empty list, and the message
        // stays hidden that once; the next change shows it.
        if (DisableShowEmptyContentString)
        {
            HideEmptyContentText();
            DisableShowEmptyContentString = false;
            return;
        }

        if (_tabContent.Content.Count > 0)
        {
            HideEmptyContentText();
        }
        else
        {
            ShowEmptyContentText();
        }
    }

    private void ShowEmptyContentText()
    {
        if (_emptyContentText == null)
        {
            // The message is built once and parented to the grid's parent, not the grid, so it
            // overlays the grid rather than becoming a grid child.
            RectTransform par = (RectTransform)GoTabContentGrid.transform.parent;
            GameObject emptyText = Object.Instantiate(VisualPrefabsHolder.Instance.DialogH2TextLightFon);
            LayoutElement le = emptyText.AddComponent<LayoutElement>();
            // ignoreLayout keeps a layout group on the parent from positioning it, letting the
            // anchors below stretch it over the whole parent.
            le.ignoreLayout = true;

            _emptyContentText = emptyText.GetComponent<Text>();
            _emptyContentText.alignment = TextAnchor.MiddleCenter;
            // Turning raycastTarget off lets taps pass through the message to whatever lies under
            // it.
            _emptyContentText.raycastTarget = false;

            emptyText.transform.SetParent(par, false);

            RectTransform rt = (RectTransform)_emptyContentText.transform;
            rt.anchorMin = new Vector2(0, 0);
            rt.anchorMax = new Vector2(1, 1);
            rt.anchoredPosition = new Vector2(0, 0);
        }

        // The subclass picks the string per filtering state; null leaves the text's current
        // visibility and wording unchanged.
        string emptyContentString = GetEmptyContentString(_contentFiltered);
        if (emptyContentString != null)
        {
            ResourceStrings.LocalizeText(_emptyContentText, emptyContentString);
            Unity3DHelper.SetActive(_emptyContentText, true);
        }
    }

    private void HideEmptyContentText()
    {
        Unity3DHelper.SetActive(_emptyContentText, false);
    }

    protected abstract string GetEmptyContentString(bool contentFiltered);

    private void FireItemClickEvent(IItemRenderer<T> itemRenderer)
    {
        OnItemClick<T> handler = OnItemClickEvent;
        if (handler != null)
        {
            handler(itemRenderer);
        }
    }

    internal void ShowLoadingIndicator()
    {
        _tabContentGrid.ShowLoadingIndicator();
    }

    /// <summary>
    /// When set, the next refresh hides the empty content string instead of showing it
    /// and then clears the flag.
    /// </summary>
    public bool DisableShowEmptyContentString { get; set; }
}
