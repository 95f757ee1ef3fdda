/// <summary>
/// Callback that receives the integer id of a selected announce.
/// </summary>
public delegate void AnnounceSelected(int announceId);
