/// <summary>
/// Reports the movement, action and maximum time units.
/// </summary>
public delegate void TimeUnitsChangedEventHandler(int movementTimeUnits, int actionTimeUnits, int maxTimeUnits);
