/*
 * Shows a ListWrapper as a scrolling grid while creating only enough ItemRenderer components for
 * the rows that fit plus spare rows. Scrolling moves the layout container by less than two rows;
 * when a whole row passes, RearrangeRow moves a row of renderers to the other end and
 * SetDataByScroll refills every renderer from the new data offset. Size changes and new data only
 * raise flags, and Update recreates renderers before it resets the scroll, since the reset needs
 * the row counts RecreateItems computes. Drag and wheel input go through Scroll, and after a drag
 * ends Update eases the last speed to zero.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Грид. По сути, набор иконок, который можно скроллить, как список
/// </summary>
/// <typeparam name="T"></typeparam>
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(Image))]
public class Grid<T> : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IScrollHandler
{
    [SerializeField] protected Button UpScrollButton;               // Кнопка скролинга вверх
    [SerializeField] protected Button DownScrollButton;             // Кнопка скролинга вниз
    [SerializeField] protected GameObject ItemRendererPrefab;       // Префаб иконки

    [SerializeField] protected Scrollbar ScrollBar;                 // Скролбар
    [SerializeField] protected GridLayoutGroup GridLayout;          // Расположение дочерних элементов
    /// <summary>
    /// Its Width and Height size the grid, and its transform is both the parent of every renderer
    /// and the container that scrolling moves.
    /// </summary>
    [SerializeField] protected RectTransformDimensionsChangeFilter RectTransformDimensionsChangeFilter; // Фильтр событий изменения размера
    /// <summary>
    /// резолвер контекстоного меню
    /// </summary>
    public IContextMenuResolver ContextMenuResolver { private get; set; }

    /// <summary>
    /// Passed to ContextMenu.ShowContextMenu when a clicked item opens a menu.
    /// </summary>
    EContextMenuSide _contextMenuSide;
    /// <summary>
    /// сторона в которой будет развернут контекстоного меню
    /// </summary>
    public EContextMenuSide ContextMenuSide
    {
        get
        {
            return _contextMenuSide;
        }
        set
        {
            _contextMenuSide = value;
        }
    }
    /// <summary>
    /// нужно ли показывать анимированый индикатор загрузки (подойдет для старта)
    /// </summary>
    [SerializeField]
    protected bool NeedShowLoadingIndicator = false;
    /// <summary>
    /// Нужно ли показывать контроллер скроллинга
    /// </summary>
    public bool ShowProgressBar = true;


    /// <summary>
    /// Должен ли блокировать клики на иконках
    /// </summary>
    public bool BlockClick = true;

    /// <summary>
    /// Возможен ли выбор между иконками, при клике (только те их них, которые могут быть выбраны)
    /// </summary>
    public bool Selectable = false;
    /// <summary>
    /// Вызывается при клике на иконку
    /// </summary>
    public event OnItemClick<T> OnItemClick;
    /// <summary>
    /// Размер иконки
    /// </summary>
    public Vector2 ItemSize = new Vector2(100, 100);
    /// <summary>
    /// Kept in the same order as the renderers' siblings under the container, so index i shows data
    /// item offset + i.
    /// </summary>
    private readonly List<ItemRenderer<T>> _itemRenderers = new List<ItemRenderer<T>>();
    Mask _mask;
    Image _image;
    GameObject _loadingIndicator;
    /// <summary>
    /// Handlers may set IsValid to false to drop a click; with no handler every click passes.
    /// </summary>
    public Action<ItemClickValidationData<T>> ItemClickValidationEvent;

    #region IDataProvider implementation
    private ListWrapper<T> _dataProvider;

    public ListWrapper<T> DataProvider
    {
        get
        {
            return _dataProvider;
        }
        set
        {
            if (_loadingIndicator != null)
            {
                Destroy(_loadingIndicator);
                _loadingIndicator = null;
            }

            if (_dataProvider != null)
            {
                _dataProvider.OnChange -= HandleOnListChanged;
            }

            if (value != null)
            {
                _dataProvider = value;
                _dataProvider.OnChange += HandleOnListChanged;
            }
            else
            {
                // Null is swapped for a wrapper built from null, so after any assignment the
                // getter returns an object.
                _dataProvider = new ListWrapper<T>(null);
            }

            // The reset waits for Update, which runs it only after renderers exist.
            _needResetScroll = true;
        }
    }
    #endregion

    #region Scroll properties
    private int _dataScrollPosition;
    private float _scrollPos;
    public float ScrollPos
    {
        get
        {
            return _scrollPos;
        }
        set
        {
            // Clamped to 0..1; the scrollbar value written below raises onValueChanged, which
            // Awake wired to OnScrollChanged.
            if (value < 0f)
            {
                _scrollPos = 0f;
            }
            else if (value > 1)
            {
                _scrollPos = 1f;
            }
            else
            {
                _scrollPos = value;
            }

            if (ScrollBar != null)
            {
                ScrollBar.value = value;
            }
        }
    }

    #endregion

    #region Handle events
    /// <summary>
    /// Changed data keeps the current position: counts are recomputed, renderers refilled and the
    /// container repositioned from the scrollbar value.
    /// </summary>
    void HandleOnListChanged()
    {
        RecalculateScroll();

        SetDataByScroll();

        if (ScrollBar != null)
        {
            OnScrollChanged(ScrollBar.value);
        }
    }
    #endregion

    /// <summary>
    /// Scrollable distance in layout units: data height minus viewport height, zero or less when
    /// everything fits.
    /// </summary>
    float _maxScrollPosition;
    /// <summary>
    /// Renderer rows created; _totalRowCount is rows the data needs and _visibleRowCount rows that
    /// fit, rounded up.
    /// </summary>
    int _rows;
    int _totalRowCount;
    int _visibleRowCount;


    /// <summary>
    /// Ширина с одной иконкой и отступами
    /// </summary>
    float CellX
    {
        get
        {
            return ItemSize.x + GridLayout.spacing.x;
        }
    }

    /// <summary>
    /// Высота с одной иконкой и отступами
    /// </summary>
    float CellY
    {
        get
        {
            return ItemSize.y + GridLayout.spacing.y;
        }
    }

    protected virtual void Awake()
    {
        // A size change only sets a flag; the rebuild happens in the next Update.
        RectTransformDimensionsChangeFilter.OnTransformDimensionsChange += (() => { _needRecreateItems = true; });

        if (ScrollBar != null)
        {
            ScrollBar.onValueChanged.AddListener(OnScrollChanged);
            if (!ShowProgressBar)
            {
                ScrollBar.gameObject.SetActive(false);
            }
        }
        _mask = GetComponent<Mask>();
        _image = GetComponent<Image>();

        GridLayout.cellSize = ItemSize;
        ShowLoadingIndicator();
    }

    protected void OnDestroy()
    {
        DataProvider = null;
    }

    /// <summary>
    /// Unscrolled container y and the current shift from it; RecreateItems subtracts the shift to
    /// recover the start while scrolled.
    /// </summary>
    float _gridLayoutStartYpos = 0f;
    float _gridLayoutScrollOffset = 0f;

    /// <summary>
    /// Highest data row the first renderer row may show: _totalRowCount minus _rows, at least 0.
    /// </summary>
    int _dataMaxScrollPosition;

    void OnScrollChanged(float value)
    {
        _scrollPos = value;

        // Включение/выключение кнопок
        if (UpScrollButton != null)
        {
            UpScrollButton.targetGraphic.enabled = _scrollPos > 0.001;
        }
        if (DownScrollButton != null)
        {
            DownScrollButton.targetGraphic.enabled = _scrollPos < 0.999f && _maxScrollPosition > 0f;
        }

        var scale = gameObject.transform.lossyScale.y;

        float scrollPosition = _scrollPos * _maxScrollPosition;

        // Whole rows scrolled: with CellY 110 and scrollPosition 250 this is 2.
        int currentScrollItems = (int)(scrollPosition / CellY);
        if (currentScrollItems != _currentScrollItems)
        {

            // Data rows still below the viewport; recycling goes on only while enough remain, one
            // more when the extra row exists.
            int remain = _totalRowCount - _visibleRowCount - currentScrollItems;
            //scrolling down
            if (currentScrollItems > _currentScrollItems)
            {
                // The first row is scrolled by moving the container only, so recycling down starts
                // at the second row.
                if (currentScrollItems >= 2)
                {
                    if ((remain >= 1 && _isAddedExtraRow) || (remain >= 0 && !_isAddedExtraRow))
                    {
                        RearrangeRow(true);
                    }

                }
                //scrolling up    
            }
            else if ((currentScrollItems >= 1 && remain >= 1 && !_isAddedExtraRow) || (currentScrollItems >= 1 && remain >= 2 && _isAddedExtraRow))
            {
                RearrangeRow(false);
            }
        }


        _currentScrollItems = currentScrollItems;
        Vector3 a = RectTransformDimensionsChangeFilter.transform.position;
        // From the second row on, the shift stays between one and two rows: scrollPosition 250,
        // CellY 110 and scale 1 give 30 + 110 = 140 while DataScrollPosition becomes 1, so data
        // row 1 sits above the viewport and data row 2 starts 30 units above its top, as at a true
        // offset of 250.
        if (_currentScrollItems >= 2)
        {
            a.y = scale * (Mathf.Abs(scrollPosition) % CellY + CellY) + _gridLayoutStartYpos;
            // At the last position the extra row was not recycled, so the container moves one more
            // row to make up for it.
            if (_isAddedExtraRow && _currentScrollItems == _totalRowCount - _visibleRowCount)
            {
                a.y += scale * CellY;
            }
        }
        else
        {
            // Before the second row the container moves by the full scroll distance, scaled to
            // world units by lossyScale.
            a.y = _gridLayoutStartYpos + scrollPosition * scale;
        }
        DataScrollPosition = _currentScrollItems >= 2 ? _currentScrollItems - 1 : 0;

        _gridLayoutScrollOffset = a.y - _gridLayoutStartYpos;
        RectTransformDimensionsChangeFilter.transform.position = a;
    }

    /// <summary>
    /// Moves one row of renderers from top to bottom when first is true, or bottom to top
    /// otherwise, both in the hierarchy, which the GridLayoutGroup lays out in sibling order, and
    /// in the list, keeping the row's own order; data is refilled afterwards by the
    /// DataScrollPosition setter.
    /// </summary>
    void RearrangeRow(bool first)
    {
        //scrolling down
        if (first)
        {
            for (int i = 0; i < Columns; i++)
            {
                _itemRenderers[i].gameObject.transform.SetAsLastSibling();
            }
            var r = _itemRenderers.GetRange(0, Columns);
            _itemRenderers.InsertRange(_itemRenderers.Count, r);
            _itemRenderers.RemoveRange(0, Columns);
            //scrolling up
        }
        else
        {
            // Going from the last renderer back, each moved to first place, leaves the row in its
            // original order at the top.
            for (int i = 0; i < Columns; i++)
            {
                _itemRenderers[_itemRenderers.Count - 1 - i].gameObject.transform.SetAsFirstSibling();
            }
            var r = _itemRenderers.GetRange(_itemRenderers.Count-Columns, Columns);
            _itemRenderers.RemoveRange(_itemRenderers.Count - Columns, Columns);
            _itemRenderers.InsertRange(0, r);
        }
    }


    protected void Start()
    {
        if (UpScrollButton != null)
        {
            UpScrollButton.onClick.AddListener(UpScrollButtonOnClickHandler);
        }

        if (DownScrollButton != null)
        {
            DownScrollButton.onClick.AddListener(DownScrollButtonClickHandler);
        }
    }

    private int _currentScrollItems;

    void UpScrollButtonOnClickHandler()
    {
        // One click moves by 1 over item count minus rows that fit: 20 items, height 330 and CellY
        // 110 give a step of 1/17.
        ScrollPos -= 1f / (DataProvider.Content.Count - RectTransformDimensionsChangeFilter.Height / CellY);
    }

    void DownScrollButtonClickHandler()
    {
        ScrollPos += 1f / (DataProvider.Content.Count - RectTransformDimensionsChangeFilter.Height / CellY);
    }

    /// <summary>
    /// True when the height left after whole rows exceeds 3 units, which adds one renderer row.
    /// </summary>
    bool _isAddedExtraRow;

    /// <summary>
    /// Overwritten from the width each time renderers are rebuilt.
    /// </summary>
    public int Columns;

    private bool _needRecreateItems;
    private bool _itemsRecreated;

    private bool _needResetScroll;

    /// <summary>
    /// Пересоздание итемов, вызывается когда изменился размер, или перед первым отбражением
    /// </summary>
    /// <param name="gridLayoutWidth"></param>
    /// <param name="gridLayoutHeight"></param>
    private void RecreateItems(float gridLayoutWidth, float gridLayoutHeight)
    {
        _gridLayoutStartYpos = RectTransformDimensionsChangeFilter.transform.position.y - _gridLayoutScrollOffset;
        // Width 430 with CellX 110 gives 3 columns; height 350 with CellY 110 gives 3 + 2 rows and
        // 4 visible rows, and since 350 % 110 = 20 exceeds 3, an extra row makes 6 rows and 18
        // renderers.
        Columns = (int)(gridLayoutWidth / CellX);
        _rows = ((int)(gridLayoutHeight / CellY)) + 2;
        _visibleRowCount = (int)Mathf.Ceil(gridLayoutHeight / CellY);
        _isAddedExtraRow = false;
        if (gridLayoutHeight % CellY > 3f)
        {
            _isAddedExtraRow = true;
            _rows += 1;
        }

        var itemCount = Columns * _rows;
        // Existing renderers are kept and only the tail grows or shrinks, so their click handlers
        // stay attached.
        if (itemCount > _itemRenderers.Count) // Больше, добавить
        {
            int count = itemCount - _itemRenderers.Count;
            for (int i = 0; i < count; i++)
            {
                CreateItemRenderer();
            }
        }
        else if (itemCount < _itemRenderers.Count) // меньше, нужно удалить
        {
            int count = _itemRenderers.Count - itemCount;
            for (int i = 0; i < count; i++)
            {
                Destroy(_itemRenderers[_itemRenderers.Count - 1].gameObject);
                _itemRenderers.RemoveAt(_itemRenderers.Count - 1);
            }
        }
        _needResetScroll = true;
    }

    private void RecalculateScroll()
    {
        _dataMaxScrollPosition = 0;
        if (DataProvider != null && DataProvider.Content != null)
        {
            // 10 items in 3 columns need 4 rows; a null Content leaves the previous count.
            _totalRowCount = (int)Mathf.Ceil((float)DataProvider.Content.Count / Columns);
        }
        _dataMaxScrollPosition = _totalRowCount - _rows;
        if (_dataMaxScrollPosition < 0)
        {
            _dataMaxScrollPosition = 0;
        }

        _maxScrollPosition = _totalRowCount * CellY - RectTransformDimensionsChangeFilter.Height;

        if (ScrollBar != null && ShowProgressBar)
        {
            // The scrollbar shows only when there is something to scroll.
            ScrollBar.gameObject.SetActive(_maxScrollPosition > 0f);
            ScrollBar.numberOfSteps = 0;
        }

        // When clicks pass through and nothing scrolls, the mask and its image are switched off.
        if (!BlockClick && _mask != null)
        {
            var b = _maxScrollPosition <= 0f;
            _image.enabled = !b;
            _mask.enabled = !b;
        }
    }

    /// <summary>
    /// Inertia state: last speed as a fraction of the range, time since the drag ended, and the
    /// pointer position from the previous frame.
    /// </summary>
    private float _scrollSpeed = 0;
    private const float ScrollTime = 2f;
    private float _startScrollTime;
    Vector3 _lastMousePosition = new Vector3();

    protected void Update()
    {
        if (_needRecreateItems)
        {
            // The rebuild must come before the reset below, which relies on Columns and _rows.
            RecreateItems(RectTransformDimensionsChangeFilter.Width, RectTransformDimensionsChangeFilter.Height);
            _needRecreateItems = false;
            _itemsRecreated = true;
        }

        if (_needResetScroll && _itemsRecreated)
        {
            ResetScroll();
            _needResetScroll = false;
        }

        if (!_stopDrag)
        {            
            // While dragging, a frame in which the held pointer did not move zeroes the speed, so
            // a release after a pause has no inertia.
            if (Input.GetMouseButton(0))
            {
                if (_lastMousePosition.Equals(Input.mousePosition))
                {
                    _scrollSpeed = 0;
                    return;
                }
                _lastMousePosition = Input.mousePosition;
            }
        }

        if (_stopDrag && !_scrollSpeed.Equals(0))
        {
            _startScrollTime += Time.deltaTime;
            // Speed eases linearly toward zero and reaches it after ScrollTime seconds; after 1
            // second half the starting speed is added per frame.
            var newScrollSpeed = Mathf.Lerp(_scrollSpeed, 0, _startScrollTime/ ScrollTime);
            if (ScrollBar != null)
            {
                ScrollBar.value += newScrollSpeed;
            }
            if (newScrollSpeed.Equals(0))
            {
                _scrollSpeed = 0;
            }
        }
    }

    private void ResetScroll()
    {
        RecalculateScroll();

        // The field is reset directly and OnScrollChanged is called explicitly, since assigning an
        // unchanged scrollbar value may raise no event.
        _dataScrollPosition = 0;

        if (ScrollBar != null)
        {
            ScrollBar.value = 0;
            OnScrollChanged(ScrollBar.value);
        }

        SetDataByScroll();
    }

    protected virtual ItemRenderer<T> CreateItemRenderer()
    {
        var goItemRenderer = (GameObject)Instantiate(ItemRendererPrefab);
        goItemRenderer.transform.SetParent(RectTransformDimensionsChangeFilter.transform, false);
        var ir = goItemRenderer.GetComponent<ItemRenderer<T>>();


        // The GameObject is captured so a context menu can be anchored to the clicked renderer.
        ir.OnItemClickEvent += item =>
        {
            if (CheckItemClickValidationEvent(item))
            {
                HandleOnItemClickEvent(item, goItemRenderer);
            }
        };
        _itemRenderers.Add(ir);

        return ir;
    }

    private bool CheckItemClickValidationEvent(IItemRenderer<T> item)
    {
        if (ItemClickValidationEvent != null)
        {
            var data = new ItemClickValidationData<T>(item);
            ItemClickValidationEvent(data);
            return data.IsValid;
        }
        return true;
    }

    private void HandleOnItemClickEvent(IItemRenderer<T> itemRenderer, GameObject goItemRenderer)
    {
        // For reference types, empty slots past the end of the data hold null and ignore clicks.
        if (itemRenderer.Data != null)
        {
            // A context menu takes the click, and OnItemClick is then not raised.
            if (ContextMenuResolver != null)
            {
                ContextMenu.ShowContextMenu(goItemRenderer, ContextMenuResolver, itemRenderer.Data, _contextMenuSide);
            }
            else
            {
                //If selectable, check current item selection class and manage selection for all other item renderers
                if (Selectable && itemRenderer is IGridItemSelection)
                {
                    foreach (var renderer in _itemRenderers)
                    {
                        if (renderer is IGridItemSelection && !ReferenceEquals(renderer, itemRenderer))
                        {
                            (renderer as IGridItemSelection).SetSelection(false);
                        }
                    }
                    (itemRenderer as IGridItemSelection).SetSelection(true);
                }

                FireOnItemClickEvent(itemRenderer);
            }
        }
    }

    private void FireOnItemClickEvent(IItemRenderer<T> itemRenderer)
    {
        if (OnItemClick != null)
        {
            OnItemClick(itemRenderer);
        }
    }
    /// <summary>
    /// Устанавливает на отображаемые иконки необходимую информаицю с учетом прокрутки
    /// </summary>
    private void SetDataByScroll()
    {
        if (_dataProvider == null || _dataProvider.Content == null)
        {
            return;
        }

        // With _dataScrollPosition 1 and 3 columns, renderer 0 shows item 3; renderers past the
        // data end get default(T).
        var offset = _dataScrollPosition * Columns;

        for (int i = 0; i < _itemRenderers.Count; i++)
        {
            var itemRenderer = _itemRenderers[i];

            var j = i + offset;
            itemRenderer.Data = j < _dataProvider.Content.Count ? _dataProvider.Content[j] : default(T);
        }
    }

    private int DataScrollPosition
    {
        set
        {
            // Clamped to 0.._dataMaxScrollPosition, and renderers are refilled only when the value
            // changes.
            if (value != _dataScrollPosition)
            {
                if (value > _dataMaxScrollPosition)
                {
                    _dataScrollPosition = _dataMaxScrollPosition;
                }
                else if (value < 0)
                {
                    _dataScrollPosition = 0;
                }
                else
                {
                    _dataScrollPosition = value;
                }

                SetDataByScroll();
            }
        }
    }


    #region IDragHandler
    public void OnDrag(PointerEventData eventData)
    {
        Scroll(eventData.delta.y);
    }
    #endregion

    private void Scroll(float delta)
    {
        if (_maxScrollPosition <= 0f)
        {
            return;
        }

        _stopDrag = false;
        // Converts a pointer delta to a fraction of the range: delta 30, range 600 and scale 1
        // give 0.05; the same value seeds the inertia.
        _scrollSpeed = delta / (_maxScrollPosition * transform.lossyScale.y);
        _startScrollTime = 0;
        ScrollPos += _scrollSpeed;
    }

    /// <summary>
    /// True while no drag is in progress; Update uses it to choose between pointer tracking and
    /// inertia.
    /// </summary>
    private bool _stopDrag = true;

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        _stopDrag = true;
    }

    public void ShowLoadingIndicator()
    {
        // Shown only when enabled in the inspector and not already present; the next DataProvider
        // assignment destroys it.
        if (NeedShowLoadingIndicator && _loadingIndicator == null)
        {
            _loadingIndicator = (GameObject)Instantiate(VisualPrefabsHolder.Instance.SmallLoadingIndicator);
            _loadingIndicator.transform.SetParent(transform, false);
        }
    }

    public void OnScroll(PointerEventData eventData)
    {
        // One wheel step counts as 40 drag units, with the sign flipped relative to the raw y.
        Scroll(-eventData.scrollDelta.y * 40.0f);
    }
}
