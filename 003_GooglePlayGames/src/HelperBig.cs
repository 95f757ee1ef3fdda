/*
 * Large helper dialog with a button row. Each initialisation clears the row and builds one button
 * per requested type. A click on any button is re-raised through this dialog's OnHelperButtonClick
 * with the button's EHelperButtonType id.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelperBig : HelperBase
{
	[SerializeField]
	protected HorizontalLayoutGroup ButtonsPanel;

	#region Events

	public event OnHelperButtonClick OnHelperButtonClick;

	#endregion;

	#region BaseModalDialog

	protected override void InitializeDialog(HelperData dialogParams)
	{
		base.InitializeDialog(dialogParams);
		// The old buttons are removed so that re-initialising a reused helper, as HelperFactory
		// does, does not pile up buttons.
		foreach (Transform child in ButtonsPanel.transform)
			Destroy(child.gameObject);
		if (dialogParams.Buttons != null)
		{
			foreach (var btnType in dialogParams.Buttons)
			{
				CreateButton(btnType);
			}
		}
		WhoreWithASword.sprite = AtlasUtils.GetTutorialSpriteBySpriteName("helpGirlFull");
		Papyrus.sprite = AtlasUtils.GetTutorialSpriteBySpriteName("helpFonBig");
		Papyrus.type = Image.Type.Sliced;
	}

	private void CreateButton(EHelperButtonType buttonData)
	{
		var buttonGeneric = Instantiate(VisualPrefabsHolder.Instance.DefaultButtonPrefab);
		var helpButton = buttonGeneric.AddComponent<HelperButton>();
		// The lambda reads the event at click time, so handlers added after the button was created
		// still receive clicks.
		helpButton.OnHelperButtonClick += buttonId =>
		{
			if (OnHelperButtonClick != null) 
				OnHelperButtonClick(buttonId);
		};

		buttonGeneric.transform.SetParent(ButtonsPanel.transform, false);

		helpButton.Label = GetHelperButtonLabel(buttonData);
		helpButton.Id = buttonData;
	}

	/// <summary>
	/// Only Fight has a label; None and every other value return null.
	/// </summary>
	private string GetHelperButtonLabel(EHelperButtonType type)
	{
		switch (type)
		{
			case EHelperButtonType.Fight:
				return "В бой";
			case EHelperButtonType.None:
				return null;
		}
		return null;
	}

	#endregion
}
