// Stand-in for DOTween's hidden updater: steps the running tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Steps tweens once per Update; a tween that ends, throws or loses its target is dropped.
	/// </summary>
	internal class TweenRunner : MonoBehaviour
	{
		private static readonly List<Tween> Running = new List<Tween>();
		private static TweenRunner _instance;

		internal static void Add(Tween tween)
		{
			if (_instance == null)
			{
				var runnerObject = new GameObject("[DOTween]");
				DontDestroyOnLoad(runnerObject);
				_instance = runnerObject.AddComponent<TweenRunner>();
			}
			Running.Add(tween);
		}

		private void Update()
		{
			foreach (Tween tween in Running.ToArray())
			{
				bool done = true;
				try
				{
					done = tween.Step(tween.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				if (done)
				{
					Running.Remove(tween);
				}
			}
		}
	}
}
