/// <summary>
/// Fills a content-window panel. It has a hook for when the main window is shown, an init after the
/// first activation, activate and deactivate calls keyed by a selector with a flag when the panel
/// will be destroyed, and DestroyPanel.
/// </summary>
public interface IPanelContentResolver<in T> {
	void OnShowMainWindow();
	void InitializeAfterFirstActivatePanel();
	void ActivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, T activateSelector);
	void DeactivatePanel(IPanelContentWindowController parentController, StandardContentWindowPanel mainPanel, T deactivateSelector, bool panelWillBeDestroyed);
	void DestroyPanel();
}
