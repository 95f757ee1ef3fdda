/*
 * One icon-and-text row of the confirm dialog; Awake finds its child Image and Text, which
 * Initialize and SetText then fill, and Initialize also registers a hint keyed by the parameter
 * type.
 */
using UnityEngine;
using UnityEngine.UI;


public class ConfirmActionDialogParam : MonoBehaviour
{
	private Image image;
	private Text text;

	public void Awake()
	{
		image = transform.Find("ActionParamIcon").GetComponent<Image>();
		text = transform.Find("ActionParamText").GetComponent<Text>();
	}

	public void Initialize(Sprite icon, string value, EActionParamIconType type)
	{
		image.sprite = icon;
		text.text = value;

		HintManager.InitHint(gameObject, EHintType.ACTION_PARAM, (int)type, 0);
	}

	public void SetText(string value)
	{
		text.text = value;
	}
}
