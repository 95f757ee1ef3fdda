/*
 * Shows one pop-up context menu with an arrow beside a UI element and fills it with items from a
 * resolver. ShowContextMenu closes any open menu, places a new instance and its arrow on the
 * element's root canvas, and stores the converted data and the resolver on it. Start then gets the
 * items, either at once or through OnItemsReady with a loading indicator shown meanwhile. Clicking
 * an item runs the resolver's callback and destroys the menu. OnDestroy removes the arrow and the
 * async subscription.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ContextMenu : MonoBehaviour
{
    /// <summary>
    /// The most recently woken menu; CloseContextMenu destroys it.
    /// </summary>
    private static ContextMenu _currentInstance;
    [SerializeField]
    protected Text MenuCaptionText;
    [SerializeField]
    protected GameObject MenuItemPrefab;
    /// <summary>
    /// Cached in Start, so Close destroys nothing until Start has run.
    /// </summary>
    private GameObject _thisGameObjectForCloseCheck;
    private GameObject _contextMenuArrowInstance;
    private IContextMenuData _contextData;
    private IContextMenuResolver _contextMenuResolver;
    private GameObject _loadingIndicator;

    public void Start()
    {
        _thisGameObjectForCloseCheck = gameObject;
        if (_contextMenuResolver is IAsyncContextMenuResolver) {
            // ShowContextMenu assigns the resolver and data right after instantiation, before
            // Start, so this type test sees them.
            _loadingIndicator = Instantiate(VisualPrefabsHolder.Instance.SmallLoadingIndicator);
            LayoutElement layoutElement = _loadingIndicator.GetComponent<LayoutElement>();
            if (layoutElement != null) {
                // Removing its LayoutElement drops the size hints it would otherwise give the
                // menu's layout.
                Destroy(layoutElement);
            }
            _loadingIndicator.transform.SetParent(transform, false);
            _loadingIndicator.transform.SetAsLastSibling();

            IAsyncContextMenuResolver asyncContextMenuResolver = (IAsyncContextMenuResolver) _contextMenuResolver;
            // Subscribed before BeginGetItems, so a resolver that answers at once still reaches
            // OnItemsReady.
            asyncContextMenuResolver.OnItemsReady += OnItemsReady;
            asyncContextMenuResolver.BeginGetItems(_contextData);
        } else if (_contextMenuResolver is ISyncContextMenuResolver) {
            CreateMenuItems(((ISyncContextMenuResolver) _contextMenuResolver).GetItems(_contextData));
        }
    }

    private void OnItemsReady(IList<ContextMenuItemDto> items)
    {
        if (_loadingIndicator != null) {
            Destroy(_loadingIndicator);
            _loadingIndicator = null;
        }
        CreateMenuItems(items);
    }

    private void CreateMenuItems(IList<ContextMenuItemDto> items)
    {
        // A null caption leaves the caption object as the prefab has it; any other value is shown
        // and activated.
        string captionText = _contextMenuResolver.GetMenuCaption(_contextData);
        if (captionText != null) {
            MenuCaptionText.text = captionText;
            MenuCaptionText.gameObject.SetActive(true);
        }

        foreach (ContextMenuItemDto item in items) {
            var menuItemInstance = Instantiate(MenuItemPrefab);
            menuItemInstance.transform.SetParent(transform, false);
            ContextMenuItem contextMenuItem = menuItemInstance.GetComponent<ContextMenuItem>();
            contextMenuItem.Initialize(item);
            // Each item runs the resolver's callback with its DTO and then destroys the whole
            // menu.
            contextMenuItem.OnItemClick += dto => {
                _contextMenuResolver.DoContextMenuActionCallback(_contextData, dto);
                Close();
            };
        }
    }

    protected void Awake()
    {
        // Each new menu takes the shared slot as soon as it wakes, before its Start.
        _currentInstance = GetComponent<ContextMenu>();
    }

    protected void OnDestroy()
    {
        if (_contextMenuArrowInstance != null) {
            Destroy(_contextMenuArrowInstance);
            _contextMenuArrowInstance = null;
        }
        if (_contextMenuResolver is IAsyncContextMenuResolver) {
            ((IAsyncContextMenuResolver) _contextMenuResolver).OnItemsReady -= OnItemsReady;
        }
        // Clears the shared slot only if no newer menu has taken it.
        if (_currentInstance == this) {
            _currentInstance = null;
        }
    }

    public void Close()
    {
        if (_thisGameObjectForCloseCheck != null) {
            Destroy(_thisGameObjectForCloseCheck);
        }
    }

    public static void ShowContextMenu(GameObject contextGameObject, IContextMenuResolver contextMenuResolver, object contextData, EContextMenuSide menuSide)
    {
        if (_currentInstance != null) {
            CloseContextMenu();
        }
        // Only UI elements can anchor a menu; any other object throws.
        if (contextGameObject.transform is RectTransform) {
            RectTransform rectTransform = (RectTransform) contextGameObject.transform;
            Transform rootTransform = rectTransform.root;
            // The canvas is looked up on the hierarchy root and then on its first child; if
            // neither has one, the method throws.
            Canvas canvas = rootTransform.GetComponent<Canvas>();
            if (canvas == null) {
                Transform canvasTransform = rootTransform.GetChild(0);
                canvas = canvasTransform.GetComponent<Canvas>();
            }
            if (canvas == null) {
                throw new System.ApplicationException(contextGameObject.name + " can't be contextGameObject because not it's root not Canvas");
            }

            float xPos = 0,
                  yPos = 0;

            Vector2 contextMenuArrowPivot = new Vector2();
            Quaternion contextMenuArrowRotation = new Quaternion();

            Vector2 contextMenuPivot = new Vector2();

            switch (menuSide) {
                case EContextMenuSide.Left:
                    // Left side: xPos is half the element's scaled width left of its position. For
                    // example, x 500 with width 200 and scaleFactor 1.5 gives 500 - 150 = 350.
                    xPos = contextGameObject.transform.position.x - rectTransform.rect.width * canvas.scaleFactor / 2;
                    yPos = contextGameObject.transform.position.y;
                    // The pivot y follows the element's screen height. At y 540 on a 1080-high
                    // screen it is 0.5, so the menu spreads equally up and down, and lower
                    // elements push more of it upward.
                    contextMenuArrowPivot = new Vector2(1, yPos / Screen.height);
                    contextMenuPivot = new Vector2(1, yPos / Screen.height);
                    break;
                case EContextMenuSide.Top:
                    xPos = contextGameObject.transform.position.x;
                    yPos = contextGameObject.transform.position.y + rectTransform.rect.height * canvas.scaleFactor / 2;
                    // Top side: the anchor is half the scaled height above the element, the arrow
                    // is rotated 270 degrees, and the menu grows upward from a bottom-centre
                    // pivot.
                    contextMenuArrowPivot = new Vector2(1, 0.5f);
                    contextMenuArrowRotation = Quaternion.Euler(0, 0, 270);
                    contextMenuPivot = new Vector2(0.5f, 0);
                    break;
            }

            // Snaps the anchor point to whole pixels on this canvas.
            Vector2 contextMenuPosition = RectTransformUtility.PixelAdjustPoint(new Vector2(xPos, yPos), contextGameObject.transform, canvas);

            GameObject contextMenuPrefab = VisualPrefabsHolder.Instance.ContextMenuPrefab;

            GameObject contextMenuInstance = Instantiate(contextMenuPrefab);

            var contextMenuArrowInstance = Instantiate(VisualPrefabsHolder.Instance.ContextMenuArrowPrefab);
            RectTransform contextMenuArrowRectTransform = (RectTransform) contextMenuArrowInstance.transform;
            contextMenuArrowRectTransform.SetParent(canvas.transform, false);
            contextMenuArrowRectTransform.rotation = contextMenuArrowRotation;
            contextMenuArrowRectTransform.pivot = contextMenuArrowPivot;
            contextMenuArrowRectTransform.position = contextMenuPosition;

            var contextMenu = contextMenuInstance.GetComponent<ContextMenu>();
            // Set on the new instance before its Start runs; the resolver turns the raw object
            // into its IContextMenuData.
            contextMenu._contextData = contextMenuResolver.Convert(contextData);
            contextMenu._contextMenuResolver = contextMenuResolver;
            contextMenu._contextMenuArrowInstance = contextMenuArrowInstance;

            RectTransform contextMenuRectTransform = (RectTransform)contextMenuInstance.transform;
            contextMenuRectTransform.pivot = contextMenuPivot;
            contextMenuRectTransform.SetParent(canvas.transform, false);
            // Drawn over the rest of the canvas; the arrow is moved after it again below so it
            // draws over the menu.
            contextMenuRectTransform.SetAsLastSibling();

            switch (menuSide) {
                case EContextMenuSide.Left:
                    // With its right-edge pivot, the menu ends the arrow's scaled width left of
                    // the anchor, moved one unit back toward the arrow.
                    contextMenuRectTransform.position = new Vector3(contextMenuPosition.x + 1 - contextMenuArrowRectTransform.rect.width * canvas.scaleFactor, contextMenuPosition.y);
                    break;
                case EContextMenuSide.Top:
                    // The menu's bottom sits half the arrow's scaled height above the anchor,
                    // minus two units.
                    contextMenuRectTransform.position = new Vector3(contextMenuPosition.x, contextMenuPosition.y - 2 + contextMenuArrowRectTransform.rect.height * canvas.scaleFactor / 2);
                    break;
            }

            contextMenuArrowRectTransform.SetAsLastSibling();
        } else {
            throw new System.ApplicationException(contextGameObject.name + " can't be contextGameObject because not implement RectTransform");
        }
    }

    public static void CloseContextMenu()
    {
        // Does nothing when no menu is tracked.
        if (_currentInstance != null) {
            _currentInstance.Close();
        }
    }
}
