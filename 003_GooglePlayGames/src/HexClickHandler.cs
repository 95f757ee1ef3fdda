/// <summary>
/// Delegate type for a click on a hex at an offset coordinate.
/// </summary>
public delegate void HexClick(OffsetCoord coord);
