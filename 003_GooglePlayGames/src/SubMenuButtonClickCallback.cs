/// <summary>
/// Reports the id of the clicked sub-menu button.
/// </summary>
public delegate void SubMenuButtonClickCallback(int buttonId);
