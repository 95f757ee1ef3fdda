/// <summary>
/// Result callback with a success flag and a message, used by the transport connect and disconnect
/// hooks.
/// </summary>
public delegate void StatusAction(bool success, string message);
