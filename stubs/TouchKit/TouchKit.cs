// Stand-in for TouchKit: keeps the gesture recognizers and feeds them the touches (or the held mouse) each frame.
using System.Collections.Generic;
using UnityEngine;

public class TouchKit : MonoBehaviour
{
	private static TouchKit _instance;
	private readonly List<TKAbstractGestureRecognizer> _recognizers = new List<TKAbstractGestureRecognizer>();

	public static TouchKit instance
	{
		get
		{
			if (_instance == null)
			{
				var touchKitObject = new GameObject("TouchKit");
				DontDestroyOnLoad(touchKitObject);
				_instance = touchKitObject.AddComponent<TouchKit>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Never zero: without a known dpi the screen counts as 160 dpi.
	/// </summary>
	public float ScreenPixelsPerCm
	{
		get { return (Screen.dpi > 0 ? Screen.dpi : 160f) / 2.54f; }
	}

	public static void addGestureRecognizer(TKAbstractGestureRecognizer recognizer)
	{
		instance._recognizers.Add(recognizer);
	}

	public static void removeGestureRecognizer(TKAbstractGestureRecognizer recognizer)
	{
		if (_instance != null)
		{
			_instance._recognizers.Remove(recognizer);
		}
	}

	private void Update()
	{
		var touches = new Vector2[Input.touchCount];
		for (int i = 0; i < touches.Length; i++)
		{
			touches[i] = Input.GetTouch(i).position;
		}
		if (touches.Length == 0 && Input.GetMouseButton(0))
		{
			touches = new Vector2[] { Input.mousePosition };
		}
		foreach (TKAbstractGestureRecognizer recognizer in _recognizers.ToArray())
		{
			recognizer.Update(touches);
		}
	}
}
