/// <summary>
/// Called with the clicked button view; its Id identifies it.
/// </summary>
public delegate void OnButtonClick(IButtonView view);
