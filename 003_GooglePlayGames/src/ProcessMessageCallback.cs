/// <summary>
/// Handles a message with its short response id and byte callback id.
/// </summary>
public delegate void ProcessMessageCallback(short responseId, byte callbackId, object message);
