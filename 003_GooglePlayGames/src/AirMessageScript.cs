/*
 * Shows a short coloured notification near the top of the screen on its own canvas. ShowMessage
 * either creates that canvas with a new message instance or updates the instance already there. On
 * a new instance, Start places the text and caps its width. LateUpdate then sizes the background
 * around the text once layout has measured it, and only then turns the image and text on. Each
 * instance is destroyed after 1.9 seconds, and its OnDestroy hands the canvas back to
 * CanvasFactory.
 */
using UnityEngine;
using UnityEngine.UI;

public class AirMessageScript : MonoBehaviour
{
	private RectTransform _childRectTransform;

	private Text _childText;

	/// <summary>
	/// Set once LateUpdate has sized the background, so the resize and enabling happen a single
	/// time.
	/// </summary>
	private bool _initialized;

	private string _message;

	private Color _color;

	private GameObject _canvasGameObject;

	public void Start()
	{
		_childText = GetComponentInChildren<Text>();
		_childRectTransform = (RectTransform)_childText.transform;
		RectTransform rectTransform = (RectTransform)base.transform;
		// Anchored at the horizontal centre, 78% up the parent, with a top pivot so the message
		// hangs down from that point.
		rectTransform.anchorMin = new Vector2(0.5f, 0.78f);
		rectTransform.anchorMax = new Vector2(0.5f, 0.78f);
		rectTransform.pivot = new Vector2(0.5f, 1f);
		rectTransform.anchoredPosition = new Vector2(0f, 0f);
		_childText.text = _message;
		_childText.color = _color;
		// Width cap of two thirds of the screen: on a 1080-pixel-wide screen a text wider than 720
		// gets a LayoutElement preferred width of 720.
		float num = (float)Screen.width * 2f / 3f;
		if (_childText.preferredWidth > num)
		{
			LayoutElement componentInChildren = GetComponentInChildren<LayoutElement>();
			componentInChildren.preferredWidth = num;
		}
	}

	public void LateUpdate()
	{
		// The child rect stays empty until a layout pass has measured the text, so sizing waits
		// for a non-empty rect.
		if (!_initialized && _childRectTransform.rect != new Rect())
		{
			// Adds 130 to the width and 10 to the height: a 300x40 text gives a 430x50 background.
			base.GetComponent<RectTransform>().sizeDelta = new Vector2(_childRectTransform.rect.width + 130f, _childRectTransform.rect.height + 10f);
			((Behaviour)GetComponent<Image>()).enabled = true;
			((Behaviour)_childText).enabled = true;
			_initialized = true;
		}
	}

	private static void ShowMessage(string message, Color color, params object[] messageArgs)
	{
		// A null message shows nothing.
		if (message == null)
		{
			return;
		}
		string dynamicCanvasName = CanvasFactory.GetDynamicCanvasName(ECanvasType.AirMessage);
		GameObject gameObject = GameObject.Find(dynamicCanvasName);
		// The canvas is looked up by its dynamic name, so at most one message is shown at a time.
		if (gameObject == null)
		{
			Canvas canvas = CanvasFactory.GenerateCanvas(ECanvasType.AirMessage);
			GameObject gameObject2 = UnityEngine.Object.Instantiate(VisualPrefabsHolder.Instance.AirMessagePrefab);
			Transform transform = gameObject2.transform;
			AirMessageScript component = gameObject2.GetComponent<AirMessageScript>();
			transform.SetParent(canvas.transform);
			transform.SetAsLastSibling();
			// The fields are set before Start runs on the next frame, which copies them into the
			// text.
			component._message = ResourceStrings.GetString(message, messageArgs);
			component._color = color;
			component._canvasGameObject = canvas.gameObject;
			// The lifetime is fixed here at creation; a message that replaces this one later keeps
			// this timer.
			UnityEngine.Object.Destroy(gameObject2, 1.9f);
		}
		else
		{
			AirMessageScript componentInChildren = gameObject.GetComponentInChildren<AirMessageScript>();
			componentInChildren._message = ResourceStrings.GetString(message, messageArgs);
			componentInChildren._color = color;
			// After Start the text no longer reads the fields, so it takes the new message here.
			if (componentInChildren._childText != null)
			{
				componentInChildren._childText.text = componentInChildren._message;
				componentInChildren._childText.color = color;
			}
		}
	}

	public void OnDestroy()
	{
		// Runs when the 1.9-second timer destroys the message, returning its canvas.
		CanvasFactory.ReleaseCanvas(ECanvasType.AirMessage, _canvasGameObject);
	}

	public static void ShowErrorNotification(string message, params object[] messageArgs)
	{
		ShowMessage(message, Color.red, messageArgs);
	}

	public static void ShowInformationNotification(string message, params object[] messageArgs)
	{
		ShowMessage(message, new Color32(byte.MaxValue, 185, 0, byte.MaxValue), messageArgs);
	}

	public static void ShowSuccessNotification(string message, params object[] messageArgs)
	{
		ShowMessage(message, Color.green, messageArgs);
	}
}
