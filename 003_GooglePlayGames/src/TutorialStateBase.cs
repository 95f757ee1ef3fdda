/*
 * Base class for tutorial steps: it shows and hides the helper UI and sets the sorting order of
 * the "HelperCanvas" object. It also hides the step while the inventory is open and shows it again
 * once that window closes. Show hooks the inventory button through a coroutine that runs one frame
 * later. A click hides the step and subscribes to the user menu window's close event, and that
 * close calls Show again. Destroy hides the step and unhooks the button, and FireOncompleteEvent
 * marks the step done and raises OnComplete.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class TutorialStateBase : ITutorialState
{
    public event Action OnComplete;

    protected bool IsComplete;
    public virtual bool IsPersistent { get { return false; } }
    public virtual short GetNextStateIndex()
    {
        return -1;
    }

    private ETutorialSortOrderPriority? _sortPriority = null;
    protected virtual ETutorialSortOrderPriority? SortPriority
    {
        // When no priority was ever assigned this falls back to Low (0), and the setter reapplies
        // the canvas order at once.
        get { return _sortPriority ?? ETutorialSortOrderPriority.Low; }
        set {
            _sortPriority = value;
            SetCanvasBySortOrder();
        }
    }

    protected virtual bool HideByDialogOpenning { get { return true; } }

    protected TutorialStateBase()
    {
    }

    public virtual void AfterSceneLoadCompleteInit()
    {
        // for override
    }

    public virtual void Init()
    {
        // for override
    }

    private void OnInventoryClickHandler()
    {
        Hide();
        BaseLocationView.ExecuteCoroutine(InventoryOpenHandler());
    }

    private IEnumerator InventoryOpenHandler()
    {
        // Defers the window lookup by one frame after the click, and skips the subscription if no
        // window is found.
        yield return null;

        var cW = TutorialManager.GetUserMenuWindow();
        if (cW != null) {
            cW.CloseButtonClicked += UserMenuWindowOnOnButtonCloseClickHandler;
        }
    }

    private IEnumerator OnInventoryCloseHanlder()
    {
        yield return null;
        Show();
    }

    private IEnumerator RemoveInventoryButtonListeners() {
        yield return null;
        var btn = TutorialManager.GetInventoryMenuButton();
        if (btn != null) {
            btn.onClick.RemoveListener(OnInventoryClickHandler);
        }
    }

    protected IEnumerator AddInventoryButtonListener() {
        yield return null;
        var btn = TutorialManager.GetInventoryMenuButton();
        if (btn != null)
        {
            // Removing before adding keeps a single listener even when Show runs several times.
            btn.onClick.RemoveListener(OnInventoryClickHandler);
            btn.onClick.AddListener(OnInventoryClickHandler);
        }
    }

    private void UserMenuWindowOnOnButtonCloseClickHandler()
    {
        BaseLocationView.ExecuteCoroutine(OnInventoryCloseHanlder());
    }

    public virtual void Destroy()
    {
        Hide();
        BaseLocationView.ExecuteCoroutine(RemoveInventoryButtonListeners());
    }

    public virtual void Show()
    {
        if (HideByDialogOpenning) {
            BaseLocationView.ExecuteCoroutine(AddInventoryButtonListener());
        }
        SetCanvasBySortOrder();
    }

    protected void SetCanvasBySortOrder()
    {
        var go = GameObject.Find("HelperCanvas");
        if (go != null) {
            var canvas = go.GetComponent<Canvas>();
            // The getter never yields null, so High gives a sortingOrder of 555 and an unset
            // priority gives 0.
            canvas.sortingOrder = (int)SortPriority.GetValueOrDefault();
        }
    }

    public virtual void Hide()
    {
        HelperFactory.Hide();
        HelperArrow.Hide();
    }

    protected void FireOncompleteEvent()
    {
        // Set before raising the event, so handlers already see the step as complete.
        IsComplete = true;
        if (OnComplete != null)
            OnComplete();
    }

    public enum ETutorialSortOrderPriority
    {
        Low = 0,
        High = 555,
    }
}
