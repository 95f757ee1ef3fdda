/// <summary>
/// Handles a received message passed as an untyped object.
/// </summary>
public delegate void MessageHandler(object msg);
