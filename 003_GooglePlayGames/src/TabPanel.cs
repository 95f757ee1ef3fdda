/*
 * Builds a strip of tab buttons from TabView items and tracks the selected item. SetTabs stores
 * the items and runs CreateTabItems, which makes a limited number of TabButton slots and adds
 * TabScrollButton arrows when not all items fit. Scroll shifts which items the slots show.
 * SelectedItemIndex, set directly or through a button's OnSelect, reorders siblings around the
 * selected tab and raises OnTabSelected; the optional TabNameText shows the selected item's
 * localized name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TabPanel : MonoBehaviour
{
    public GameObject TabButton;
    public GameObject TabScrollButton;

    private TabHorizontalLayoutGroup _group;
    private int _scroll;
    private int _selectedItemIndex;
    private IList<TabButton> _tabButtons;
    
    public event OnTabSelected OnTabSelected;

    [SerializeField]
    protected Text TabNameText;

    protected void Awake()
    {
        _group = GetComponent<TabHorizontalLayoutGroup>();
    }

    protected void OnDestroy()
    {
        RemoveEventHandlers();
    }

    private void RemoveButtons()
    {
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }
    }

    private void RemoveEventHandlers()
    {
        if (_tabButtons != null)
        {
            foreach (var tabButton in _tabButtons)
            {
                tabButton.OnSelect -= OnTabSelectHandler;
            }
        }
    }

    public void SetTabs(
        IList<TabView> items, 
        int maxVisibleTabsCount = 0, 
        int selectedItemIndex = 0)
    {
        Items = items;

        // An out-of-range start index becomes -1, meaning nothing is selected; SelectedItem then
        // returns null and FireTabSelected does nothing.
        _selectedItemIndex = IsValidSelectedItemIndex(selectedItemIndex) ? selectedItemIndex : -1;

        if (Items != null && Items.Count > 0)
        {
            // The coroutine contains no yield that returns a value, so StartCoroutine runs it to
            // the end before returning.
            StartCoroutine(CreateTabItems(maxVisibleTabsCount));
        }
    }

    private IEnumerator CreateTabItems(
        int maxVisibleTabsCount)
    {
        if (Items == null)
        {
            yield break;
        }

        if (Items.Count > 0 && _tabButtons == null)
        {
            _tabButtons = new List<TabButton>();
        }

        // Zero means show every item. When items don't fit, two of the slots go to the scroll
        // arrows unless the limit is 2 or less: 7 items with a limit of 5 give 3 tab buttons plus
        // 2 arrows, and a limit of 2 gives 2 tab buttons plus 2 arrows.
        var tabsToShow = maxVisibleTabsCount != 0 ? maxVisibleTabsCount : Items.Count;

        var needScroll = tabsToShow < Items.Count;
        if (needScroll && tabsToShow > 2)
        {
            tabsToShow -= 2;
        }

        // A limit above the item count, such as 10 for 3 items, is cut back to 3.
        if (tabsToShow > Items.Count)
        {
            tabsToShow = Items.Count;
        }

        if (needScroll)
        {
            CreateTabScrollButton(true);
        }

        for (var i = 0; i < tabsToShow; i++)
        {
            var tabButton = CreateTabButton();
            _tabButtons.Add(tabButton);
        }

        if (needScroll)
        {
            CreateTabScrollButton(false);
        }

        SetTabData();
        FireTabSelected();
    }

    private void CreateTabScrollButton(bool isLeft)
    {
        var go = Instantiate(TabScrollButton);
        _group.AddChild(go);

        var scrollButton = go.GetComponent<TabScrollButton>();
        scrollButton.OnTabScrollButtonClick += HandleOnTabScrollButtonClick;
        scrollButton.IsLeft = isLeft;
    }

    private void SetTabData()
    {
        // Slot i shows item i + Scroll, and the button receives that item index, not its slot
        // number.
        for (var i = 0; i < _tabButtons.Count; i++)
        {
            var index = i + Scroll;
            var tabView = Items[index];
            _tabButtons[i].UpdateView(index, tabView.Image);
        }

        RefreshSelectedButton();
    }

    /// <summary>
    /// Clamps to 0..Items.Count minus the slot count, then refills the slots: with 7 items and 3
    /// slots, setting 5 gives 4 (items 4 to 6) and setting -1 gives 0. It reads _tabButtons.Count,
    /// so it needs the buttons built by CreateTabItems.
    /// </summary>
    public int Scroll
    {
        get { return _scroll; }
        set
        {
            _scroll = value;
            if (Scroll < 0)
            {
                _scroll = 0;
            }

            if (_scroll + _tabButtons.Count > Items.Count)
            {
                _scroll = Items.Count - _tabButtons.Count;
            }

            SetTabData();
        }
    }

    private void HandleOnTabScrollButtonClick(TabScrollButton button)
    {
        if (button.IsLeft)
        {
            Scroll--;
        }
        else
        {
            Scroll++;
        }
    }

    private TabButton CreateTabButton()
    {
        var go = Instantiate(TabButton);

        _group.AddChild(go);

        var tabButton = go.GetComponent<TabButton>();
        tabButton.OnSelect += OnTabSelectHandler;

        return tabButton;
    }

    /// <summary>
    /// Marks the button whose item index equals SelectedItemIndex and deselects the rest; if no
    /// visible slot holds the selected item, all are deselected and sibling order is left alone.
    /// </summary>
    private void RefreshSelectedButton()
    {
        var index = 0;
        TabButton selectedButton = null;

        for (var i = 0; i < _tabButtons.Count; i++)
        {
            var button = _tabButtons[i];
            if (button.Index == SelectedItemIndex)
            {
                index = i;
                selectedButton = button;
                button.SetSelection(true);
            }
            else
            {
                button.SetSelection(false);
            }
        }

        if (selectedButton != null)
        {
            // Slots right of the selection get sibling indexes that fall as they move away, slots
            // left of it rising ones toward it, and the selected slot goes last, so Unity UI draws
            // it over its neighbours.
            for (var i = index + 1; i < _tabButtons.Count; i++)
            {
                _tabButtons[i].transform.SetSiblingIndex(_tabButtons.Count - i);
            }

            for (var i = index - 1; i > -1; i--)
            {
                _tabButtons[i].transform.SetSiblingIndex(i);
            }

            selectedButton.transform.SetAsLastSibling();
        }
    }

    private void OnTabSelectHandler(TabButton tabButton)
    {
        SelectedItemIndex = tabButton.Index;
    }

    public TabView SelectedItem
    {
        get { return IsValidSelectedItemIndex(SelectedItemIndex) ? Items[SelectedItemIndex] : null; }
    }

    public IList<TabView> Items { get; private set; }
    
    public int SelectedItemIndex
    {
        get
        {
            return _selectedItemIndex;
        }

        set
        {
            // Equal or out-of-range values are ignored, keeping the current selection and firing
            // no event.
            if (_selectedItemIndex != value)
            {
                if (IsValidSelectedItemIndex(value))
                {
                    _selectedItemIndex = value;
                    RefreshSelectedButton();
                    FireTabSelected();
                }
            }
        }
    }

    public void SetSelectedTabByTabId(int tabId)
    {
        // The first item whose Id matches is selected; an unknown id leaves the selection
        // unchanged.
        for (var index = 0; index < Items.Count; index++)
        {
            var tabView = Items[index];
            if (tabView.Id == tabId)
            {
                SelectedItemIndex = index;
                return;
            }
        }
    }

    public void SetTabNameText(Text text)
    {
        TabNameText = text;
    }

    private bool IsValidSelectedItemIndex(int index)
    {
        return Items != null && index >= 0 && index < Items.Count;
    }

    /// <summary>
    /// Does nothing without a valid selection; the name label is localized and shown only when the
    /// item asks for it, and hidden otherwise.
    /// </summary>
    protected virtual void FireTabSelected()
    {
        if (IsValidSelectedItemIndex(SelectedItemIndex))
        {
            var tabView = Items[SelectedItemIndex];

            if (TabNameText != null)
            {
                if (tabView.NeedShowName)
                {
                    ResourceStrings.LocalizeText(TabNameText, tabView.Name);
                    TabNameText.gameObject.SetActive(true);
                }
                else
                {
                    TabNameText.gameObject.SetActive(false);
                }
            }

            OnTabSelected handler = OnTabSelected;
            if (handler != null) handler(tabView);
        }
    }

    public Text TabHeaderText
    {
        get { return TabNameText; }
    }
}
