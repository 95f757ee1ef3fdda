/// <summary>
/// Writes the thing context window to a nullable out parameter.
/// </summary>
public delegate void ResolveThingContextWindow(out EThingContextWindow? thingContextWindow);
