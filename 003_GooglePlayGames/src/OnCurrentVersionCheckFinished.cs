/// <summary>
/// Reports whether files need updating, along with the current version string.
/// </summary>
public delegate void OnCurrentVersionCheckFinished(bool needUpdateFiles, string currentVersion);
