/*
 * Drives a window made of one main panel and a list of panel content resolvers. Open builds the
 * resolvers, the window and the main panel once per opening, and rebuilds content for the initial
 * selector if the subclass asks for it. RebuildContentPanels deactivates and then reactivates
 * every resolver, so each one decides from the selector whether it is shown. The first rebuild of
 * an opening starts a coroutine on the shared prefab holder that shows the window at the end of
 * the frame and initializes the resolvers one frame later. CloseWindow tears all of this down and
 * resets state, so the controller can be opened again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public abstract class BaseStaticPanelContentWindowController<T> : IPanelContentWindowController
{
    private BasePanelContentWindow _window;
    private StandardContentWindowPanel _mainPanel;
    private IList<IPanelContentResolver<T>> _userMenuPanelControllers;
    /// <summary>
    /// True until the first rebuild after each opening; CloseWindow sets it back so the next
    /// opening shows the window again.
    /// </summary>
    private bool _firstTimeTabSelected = true;

    protected BasePanelContentWindow Window { get { return _window; } }
    protected StandardContentWindowPanel MainPanel { get { return _mainPanel; } }
    
    public event System.Action DestroyEvent;
    public bool IsWindowOpened { get; private set; }

    protected virtual void InternalOpen() { }

    public void Open(T initialSelectorValue = default(T))
    {
        if (!IsWindowOpened)
        {
            // Set before any build step, so a nested Open call made during InternalOpen or the
            // builders returns at once.
            IsWindowOpened = true;
            InternalOpen();

            _userMenuPanelControllers = BuildPanelContentResolverList();
            _window = BuildWindow();
            _window.InitializeDialogWithoutShow(null);
            // The close button runs the full OnDestroy teardown, which includes raising
            // DestroyEvent.
            _window.CloseButtonClicked += OnDestroy;

            _mainPanel = BuildMainPanel();
            // The main panel always gets id 1; another panel added with id 1 would make GetPanel
            // return whichever of them comes first.
            _window.AddPanel(MainPanel, 1);
            PrepareMainPanel(MainPanel);

            // The window is shown only from the first rebuild's coroutine, so if no rebuild
            // happens here it stays hidden until a later RebuildContentPanels call.
            if (NeedRebuildContentPanelsAfterOpen)
            {
                RebuildContentPanels(initialSelectorValue);
            }
        }
    }

    protected abstract IList<IPanelContentResolver<T>> BuildPanelContentResolverList();
    protected abstract BasePanelContentWindow BuildWindow();
    protected abstract bool NeedRebuildContentPanelsAfterOpen { get; }

    protected virtual void PrepareMainPanel(StandardContentWindowPanel mainPanel) { }

    protected virtual StandardContentWindowPanel BuildMainPanel()
    {
        return Object.Instantiate(VisualPrefabsHolder.Instance.StandardContentWindowPanelPrefab)
            .GetComponent<StandardContentWindowPanel>();
    }

    protected abstract ECanvasType CanvasType { get; }

    protected virtual void RebuildContentPanels(T selector)
    {
        // Deactivation runs first with panelWillBeDestroyed false so each resolver can leave based
        // on the selector; resolvers that stay active skip the following ActivatePanel through
        // their PanelActive guard.
        DeactivatePanelControllers(selector, false);
        ActivatePanelControllers(selector);
        if (_firstTimeTabSelected)
        {
            _firstTimeTabSelected = false;
            VisualPrefabsHolder.Instance.StartCoroutine(FirstTimeTabSelectedCoroutine());
        }
    }

    private IEnumerator FirstTimeTabSelectedCoroutine()
    {
        // OnShowMainWindow runs for each resolver before Show, and
        // InitializeAfterFirstActivatePanel runs one frame after the window is shown.
        yield return new WaitForEndOfFrame();
        OnShowMainWindowControllers();
        Window.Show(CanvasType);
        yield return null;
        InitializeAfterFirstActivatePanelControllers();
    }

    public virtual void OnDestroy()
    {
        // CloseWindow runs before DestroyEvent, so listeners already see IsWindowOpened as false.
        CloseWindow();

        if (DestroyEvent != null)
        {    
            DestroyEvent();
        }
    }

    public void AddPanel(StandardContentWindowPanel newPanel, int panelIdentificator)
    {
        if (_window != null)
        {
            _window.AddPanel(newPanel, panelIdentificator);
        }
    }

    public StandardContentWindowPanel GetPanel(int panelIdentificator)
    {
        return _window != null ? _window.GetPanel(panelIdentificator) : null;
    }
    public void RemovePanel(int panelIdentificator)
    {
        if (_window != null)
        {
            _window.RemovePanel(panelIdentificator);
        }
    }

    protected void ActivatePanelControllers(T currentTab)
    {
        foreach (var controller in _userMenuPanelControllers)
        {
            controller.ActivatePanel(this, MainPanel, currentTab);
        }
    }

    protected void DeactivatePanelControllers(T currentTab, bool panelWillBeDestroyed)
    {
        foreach (var controller in _userMenuPanelControllers)
        {
            controller.DeactivatePanel(this, MainPanel, currentTab, panelWillBeDestroyed);
        }
    }

    private void DestroyPanelControllers()
    {
        foreach (var controller in _userMenuPanelControllers)
        {
            controller.DestroyPanel();
        }
    }

    private void InitializeAfterFirstActivatePanelControllers()
    {
        foreach (var controller in _userMenuPanelControllers)
        {
            controller.InitializeAfterFirstActivatePanel();
        }
    }

    private void OnShowMainWindowControllers()
    {
        foreach (var controller in _userMenuPanelControllers)
        {
            controller.OnShowMainWindow();
        }
    }

    protected virtual void CloseWindow()
    {
        if (_userMenuPanelControllers != null)
        {
            // Passing panelWillBeDestroyed true forces every resolver to leave whatever the
            // selector; they are deactivated before DestroyPanel and before the main panel and
            // window go away.
            DeactivatePanelControllers(default(T), true);
            DestroyPanelControllers();
            _userMenuPanelControllers.Clear();
        }
        if (MainPanel != null)
        {
            Object.Destroy(MainPanel.gameObject);
            _mainPanel = null;
        }
        if (_window != null)
        {
            _window.Close();
            _window = null;
        }
        IsWindowOpened = false;
        _firstTimeTabSelected = true;
    }
}
