/*
 * Compact helper: shows the text through the base class and sets the character image to the
 * "helpGirlPart" tutorial sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelperSmall : HelperBase
{
	
	#region BaseModalDialog

	protected override void InitializeDialog(HelperData dialogParams)
	{
		base.InitializeDialog(dialogParams);
		WhoreWithASword.sprite = AtlasUtils.GetTutorialSpriteBySpriteName("helpGirlPart");
	}

	#endregion
}
