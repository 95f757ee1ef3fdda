/// <summary>
/// Reports the file that failed to load and the error text.
/// </summary>
public delegate void OnFailFileLoaded(IHttpFileInfo fileInfo, string error);
