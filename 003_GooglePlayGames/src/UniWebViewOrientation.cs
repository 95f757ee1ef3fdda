/// <summary>
/// Web view orientation: portrait 0 or landscape 1.
/// </summary>
public enum UniWebViewOrientation {
	Portrait = 0,
	LandScape = 1,
}
