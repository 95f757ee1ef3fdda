/// <summary>
/// Guards the active state of a panel content resolver: ActivatePanel calls the subclass only while
/// inactive and stores its result as the new state, and DeactivatePanel clears the state only when
/// the subclass reports success. Repeated activations are therefore ignored, and a refused
/// deactivation leaves the panel active. The other lifecycle steps are abstract, and
/// OnShowMainWindow does nothing by default.
/// </summary>
public abstract class BasePanelContentResolver<T> : IPanelContentResolver<T>
{
    protected bool PanelActive { get; private set; }
    
    public virtual void OnShowMainWindow() { }

    public void ActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, T activateSelector)
    {
        if (!PanelActive)
        {
            PanelActive = InternalActivatePanel(parentController, mainPanel, activateSelector);
        }
    }

    public abstract bool InternalActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, T activateSelector);

    public void DeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, T deactivateSelector, bool panelWillBeDestroyed)
    {
        if (PanelActive && InternalDeactivatePanel(parentController, mainPanel, deactivateSelector, panelWillBeDestroyed))
        {
            PanelActive = false;
        }
    }

    public abstract bool InternalDeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, T deactivateSelector, bool panelWillBeDestroyed);
    public abstract void InitializeAfterFirstActivatePanel();
    public abstract void DestroyPanel();
}
