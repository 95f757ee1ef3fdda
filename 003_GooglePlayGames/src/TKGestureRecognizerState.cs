/// <summary>
/// Gesture recognizer states with values 0 to 4; Possible is the default.
/// </summary>
public enum TKGestureRecognizerState {
	Possible, Began, FailedOrEnded, RecognizedAndStillRecognizing, Recognized
}
