// Stand-in for TouchKit's pan recognizer: fires with the frame's movement once the touches moved past the minimum distance.
using System;
using UnityEngine;

public class TKPanRecognizer : TKAbstractGestureRecognizer
{
	/// <summary>
	/// The only event here; TouchKit's pan recognizer also has gestureCompleteEvent, raised when
	/// the touches end.
	/// </summary>
	public event Action<TKPanRecognizer> gestureRecognizedEvent;
	public Vector2 deltaTranslation;

	private readonly float _minPanDistanceCm;
	private bool _tracking;
	private bool _recognized;
	private Vector2 _start;
	private Vector2 _last;

	public TKPanRecognizer(float minPanDistanceCm)
	{
		_minPanDistanceCm = minPanDistanceCm;
	}

	internal override void Update(Vector2[] touches)
	{
		if (touches.Length == 0)
		{
			_tracking = _recognized = false;
			return;
		}
		Vector2 center = Vector2.zero;
		foreach (Vector2 touch in touches)
		{
			center += touch;
		}
		center = center / touches.Length;
		if (!_tracking)
		{
			_tracking = true;
			_start = _last = center;
			return;
		}
		if (!_recognized)
		{
			if ((center - _start).magnitude / TouchKit.instance.ScreenPixelsPerCm < _minPanDistanceCm)
			{
				return;
			}
			_recognized = true;
		}
		deltaTranslation = center - _last;
		_last = center;
		if (deltaTranslation != Vector2.zero && gestureRecognizedEvent != null)
		{
			gestureRecognizedEvent(this);
		}
	}
}
