// Stand-in for TouchKit's pinch recognizer: with two touches, fires with the frame's relative change of their distance.
using System;
using UnityEngine;

public class TKPinchRecognizer : TKAbstractGestureRecognizer
{
	public event Action<TKPinchRecognizer> gestureRecognizedEvent;
	public float deltaScale;

	private bool _tracking;
	private float _lastDistance;

	internal override void Update(Vector2[] touches)
	{
		if (touches.Length < 2)
		{
			_tracking = false;
			return;
		}
		float distance = (touches[0] - touches[1]).magnitude;
		if (!_tracking)
		{
			_tracking = true;
			_lastDistance = distance;
			return;
		}
		deltaScale = (distance - _lastDistance) / _lastDistance;
		_lastDistance = distance;
		if (deltaScale != 0f && gestureRecognizedEvent != null)
		{
			gestureRecognizedEvent(this);
		}
	}
}
