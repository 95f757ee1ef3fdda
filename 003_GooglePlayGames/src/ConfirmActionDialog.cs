/*
 * Drives a confirmation dialog for a combat action. OpenDialog shows it with a name, an image and
 * an empty description, then callers add, update or remove icon-and-text parameter rows keyed by
 * EActionParamIconType. UpdateValidationHint switches the confirm button and an error message on
 * or off. Each parameter type has at most one row, held in _actionParamsMap, and Clear, run on
 * both open and close, empties the map and destroys the row objects.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;


public class ConfirmActionDialog : MonoBehaviour
{
	[SerializeField]
	protected Image DialogImage;

	[SerializeField]
	protected Text ActionNameText;

	[SerializeField]
	protected Text ActionDescriptionText;

	[SerializeField]
	protected Transform ActionParamsContainer;

	[SerializeField]
	protected Transform ValidatorMessageWrapper;

	[SerializeField]
	protected Text ValidatorMessageText;

	[SerializeField]
	protected Image ConfirmButtonImage;

	[SerializeField]
	protected Sprite EnableConfirmButtonSprite;

	[SerializeField]
	protected Sprite DisableConfirmButtonSprite;
	
	[SerializeField]
	protected Button ConfirmButtonButton;
	
	/// <summary>
	/// Maps each parameter type to its live row, so repeating SetConfirmDialogParam for a type
	/// updates its text instead of instantiating a second row.
	/// </summary>
	private readonly IDictionary<EActionParamIconType, ConfirmActionDialogParam> _actionParamsMap = new Dictionary<EActionParamIconType, ConfirmActionDialogParam>();


	public void OpenDialog(string actionName, Sprite actionImage)
	{
		gameObject.SetActive(true);
		DialogImage.sprite = actionImage;
		// A null name becomes empty; any other name is shown upper-case.
		ActionNameText.text = actionName != null ? actionName.ToUpper() : string.Empty;
		ActionDescriptionText.text = string.Empty;
		Clear();
	}

	public void SetConfirmDialogParam(EActionParamIconType type, string value)
	{
		SetConfirmDialogParam(type, null, value);
	}

	public void SetConfirmDialogParam(EActionParamIconType type, ETimeUnitsType? timeUnitsType, string value)
	{
		// Showing the container here undoes the hide done by Clear.
		ActionParamsContainer.gameObject.SetActive(true);

		ConfirmActionDialogParam param;
		if (_actionParamsMap.TryGetValue(type, out param))
		{
			param.SetText(value);
		}
		else
		{
			Sprite icon = AtlasUtils.GetActionParamIcon(type);
			// New rows come from the prefab held by CombatLocationView.Instance and are parented
			// without keeping world position, so the container's layout places them.
			param = Instantiate(CombatLocationView.Instance.CombatVisualPrefabs.ConfirmActionDialogParam).GetComponent<ConfirmActionDialogParam>();
			param.Initialize(icon, value, type);
			param.transform.SetParent(ActionParamsContainer, false);

			_actionParamsMap.Add(type, param);
		}
	}

	public void SetActionDescription(string value)
	{
		ActionDescriptionText.text = value;
	}

	public void RemoveConfirmDialogParam(EActionParamIconType type)
	{
		ConfirmActionDialogParam param;
		// Removing a type that has no row does nothing.
		if(_actionParamsMap.TryGetValue(type, out param))
		{
			_actionParamsMap.Remove(type);
			Destroy(param.gameObject);
		}
	}

	public void UpdateValidationHint(IQuickButton button, EQuickButtonValidationResult validationResult)
	{
		// Success and NotEnoughExpower both leave the confirm button enabled and the message
		// hidden.
		if (validationResult == EQuickButtonValidationResult.Success || validationResult == EQuickButtonValidationResult.NotEnoughExpower)
		{
			ValidatorMessageWrapper.gameObject.SetActive(false);
			ValidatorMessageText.text = string.Empty;
			ConfirmButtonImage.sprite = EnableConfirmButtonSprite;
			ConfirmButtonButton.interactable = true;
		}
		else
		{
			// BuyExpowerRequest disables confirm without touching the message; every other failure
			// shows the localized message for that result.
			if (validationResult != EQuickButtonValidationResult.BuyExpowerRequest)
			{
				ValidatorMessageText.text = ResourceStrings.GetString(button.GetValidationMessage(validationResult));
				ValidatorMessageWrapper.gameObject.SetActive(true);
			}
			ConfirmButtonImage.sprite = DisableConfirmButtonSprite;
			ConfirmButtonButton.interactable = false;
		}
	}

	public void Close()
	{
		Clear();
		gameObject.SetActive(false);
	}

	private void Clear()
	{
		// Emptying the map and destroying the container's children together keeps the map and the
		// row objects in step.
		_actionParamsMap.Clear();
		Unity3DHelper.RemoveChildren(ActionParamsContainer.transform);
		ActionParamsContainer.gameObject.SetActive(false);
	}
}
