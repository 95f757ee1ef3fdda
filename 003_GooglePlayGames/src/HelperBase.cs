/*
 * Base for tutorial helper dialogs: it puts HelperData's text into the label, keeps the prefab's
 * rect offsets across the base Start, and registers no close delegates.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class HelperBase : BaseModalDialog<HelperData>
{
	[SerializeField]
	protected Text Text;

	[SerializeField]
	protected Image WhoreWithASword;

	[SerializeField]
	protected Image Papyrus;

	public override void Start()
	{
		// The offsets are saved before base.Start and restored after it, so whatever the base
		// start does to the rect leaves the helper's layout unchanged.
		var rectTransform = (RectTransform)transform;
		var offsetMin = rectTransform.offsetMin;
		var offsetMax = rectTransform.offsetMax;
		base.Start();
		rectTransform.offsetMin = offsetMin;
		rectTransform.offsetMax = offsetMax;
	}		
	#region BaseModalDialog

	protected override void InitializeDialog(HelperData dialogParams)
	{
		Text.text = dialogParams.Text;
		
	}

	protected override void AddCloseDelegateToList()
	{
	}

	protected override void RemoveCloseDelegateFromList()
	{
	}

	#endregion
}
