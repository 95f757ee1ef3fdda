/// <summary>
/// Called with the type of the helper button that was clicked.
/// </summary>
public delegate void OnHelperButtonClick(EHelperButtonType type);
