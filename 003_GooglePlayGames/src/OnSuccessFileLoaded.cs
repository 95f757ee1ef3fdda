/// <summary>
/// Delivers a loaded file as both a string and raw bytes.
/// </summary>
public delegate void OnSuccessFileLoaded(IHttpFileInfo fileInfo, string stringResult, byte[] bytesResult);
