
/// <summary>
/// Callback that takes a BaseRequest and returns nothing.
/// </summary>
public delegate void AnnounceCreated(BaseRequest request);
