/// <summary>
/// Movement states with implicit values 0 to 4, so Walk is the default.
/// </summary>
public enum MoverState {
	Walk, RotateLeft, RotateRight, WaitWalk, Idle
}
