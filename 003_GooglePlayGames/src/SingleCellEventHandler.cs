/// <summary>
/// Receives one hex cell coordinate; this is the type of CelltoMoveSelectedEvent.
/// </summary>
public delegate void SingleCellEventHandler(OffsetCoord coord);
