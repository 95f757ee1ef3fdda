// Stand-in for DOTween's Tween: runs on later frames through TweenRunner, then fires OnStart/OnComplete.
using System;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		private readonly float _duration;
		private readonly UnityEngine.Object _target;
		private readonly Action _begin;
		private readonly Action<float> _apply;
		private float _elapsed;
		private bool _started;

		internal bool ignoreTimeScale;
		internal TweenCallback onStart;
		internal TweenCallback onComplete;

		internal Tween(float duration, UnityEngine.Object target, Action begin, Action<float> apply)
		{
			_duration = duration;
			_target = target;
			_begin = begin;
			_apply = apply;
			TweenRunner.Add(this);
		}

		/// <summary>
		/// One frame of the tween; true when it has ended (or its target was destroyed).
		/// </summary>
		internal bool Step(float deltaTime)
		{
			if (!ReferenceEquals(_target, null) && _target == null)
			{
				return true;
			}
			if (!_started)
			{
				_started = true;
				if (_begin != null)
				{
					_begin();
				}
				if (onStart != null)
				{
					onStart();
				}
			}
			_elapsed += deltaTime;
			float t = _duration > 0 ? Math.Min(1f, _elapsed / _duration) : 1f;
			if (_apply != null)
			{
				_apply(t);
			}
			if (t < 1f)
			{
				return false;
			}
			if (onComplete != null)
			{
				onComplete();
			}
			return true;
		}
	}

	public class Tweener : Tween
	{
		internal Tweener(float duration, UnityEngine.Object target, Action begin, Action<float> apply)
			: base(duration, target, begin, apply)
		{
		}
	}
}
