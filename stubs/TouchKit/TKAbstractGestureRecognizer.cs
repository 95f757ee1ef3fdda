// Stand-in for TouchKit's recognizer base: receives the current touch positions each frame.
using UnityEngine;

public abstract class TKAbstractGestureRecognizer
{
	internal abstract void Update(Vector2[] touches);
}
