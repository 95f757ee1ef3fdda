// Stand-in for Simple Waypoint System's splineMove: moves along the waypoints over later frames, raising its events.
using System;
using DG.Tweening;
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public enum TimeValue
		{
			time,
			speed
		}

		public PathManager pathContainer { get; set; }
		public TimeValue timeValue;
		/// <summary>
		/// Not read by this stub.
		/// </summary>
		public PathMode pathMode;
		public AxisConstraint lockPosition;
		/// <summary>
		/// Seconds for the whole path in time mode, units per second in speed mode.
		/// </summary>
		public float speed;

		public event Action PathCompletedEvent;
		public event Action WaypointCompletedEvent;

		private Vector3[] _points;
		private int _next;

		public void StartMove()
		{
			Transform[] waypoints = pathContainer.waypoints;
			_points = new Vector3[waypoints.Length];
			for (int i = 0; i < waypoints.Length; i++)
			{
				_points[i] = waypoints[i].position;
			}
			_next = 0;
		}

		public void Stop()
		{
			_points = null;
		}

		/// <summary>
		/// Moves in straight lines from point to point; Simple Waypoint System tweens the path with
		/// DOTween and can curve it.
		/// </summary>
		private void Update()
		{
			if (_points == null)
			{
				return;
			}
			if (_next == 0)
			{
				Place(_points[0]);
				_next = 1;
				return;
			}
			float step = timeValue == TimeValue.speed ? speed * Time.deltaTime : PathLength() / Math.Max(speed, 1e-3f) * Time.deltaTime;
			while (_points != null && _next < _points.Length && step >= 0f)
			{
				Vector3 position = transform.position;
				Vector3 target = _points[_next];
				if (lockPosition == AxisConstraint.Y)
				{
					target.y = position.y;
				}
				float distance = Vector3.Distance(position, target);
				if (distance > step)
				{
					Place(Vector3.Lerp(position, target, step / distance));
					return;
				}
				Place(target);
				step -= distance;
				_next++;
				if (WaypointCompletedEvent != null)
				{
					WaypointCompletedEvent();
				}
			}
			if (_points != null && _next >= _points.Length)
			{
				_points = null;
				if (PathCompletedEvent != null)
				{
					PathCompletedEvent();
				}
			}
		}

		private float PathLength()
		{
			float length = 0f;
			for (int i = 1; i < _points.Length; i++)
			{
				length += Vector3.Distance(_points[i - 1], _points[i]);
			}
			return length;
		}

		private void Place(Vector3 position)
		{
			if (lockPosition == AxisConstraint.Y)
			{
				position.y = transform.position.y;
			}
			transform.position = position;
		}
	}
}
