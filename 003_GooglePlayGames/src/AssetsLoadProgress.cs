/// <summary>
/// Callback that reports asset loading progress as one float value.
/// </summary>
public delegate void AssetsLoadProgress(float progress);
