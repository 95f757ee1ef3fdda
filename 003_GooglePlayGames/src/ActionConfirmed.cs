
/// <summary>
/// Callback receiving the confirmed quick button and the target cell's offset coordinates.
/// </summary>
public delegate void ActionConfirmed(IQuickButton button, OffsetCoord cellCoord);
