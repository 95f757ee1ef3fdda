/// <summary>
/// Callback given a message box result together with an integer value.
/// </summary>
public delegate void ButtonIntPressedHandler(EMessageBoxResult result, int value);
