/// <summary>
/// Writes the current tab id to a nullable out parameter.
/// </summary>
public delegate void ResolveCurrentTab(out int? tabId);
