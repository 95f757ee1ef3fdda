/// <summary>
/// Callback given only the EMessageBoxResult, whose named values are MB_OK and MB_CANCEL.
/// </summary>
public delegate void ButtonPressedHandler(EMessageBoxResult result);
