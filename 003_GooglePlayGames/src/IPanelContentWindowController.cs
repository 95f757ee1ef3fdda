/// <summary>
/// Controller that adds and removes panels by integer identifier.
/// </summary>
public interface IPanelContentWindowController : IController
{
	void AddPanel(StandardContentWindowPanel newPanel, int panelIdentificator);
	void RemovePanel(int panelIdentificator);
}
