/*
 * A sector selector for the grouped level, where each button opens its own nested selector. Each
 * created sub-button joins the shared Group and receives its angle in degrees. Each view must be a
 * ComplexSubButtonView, whose children become that button's nested list.
 */
using UnityEngine;

class MiddleSectorSelector : SectorSelector
{
	public StateButtonGroup Group
	{
		get;
		set;
	}

	override protected RectTransform CreateSubButton(GameObject prefab,float x, float y, int row, float angleInRadians, float subButtonRadius)
	{
		RectTransform resultTransform = base.CreateSubButton(prefab, x, y, row, angleInRadians, subButtonRadius);
		resultTransform.GetComponent<BaseStateButton>().Group = Group;
		var middleSubMenuButtonSelector = resultTransform.GetComponent<MiddleSubMenuButtonSelector>();
		// Rounds up; for example, 0.5 rad is 28.65 degrees and is stored as 29.
		int rotateAangleInDegreeses = Mathf.CeilToInt(angleInRadians * 180 / Mathf.PI);
		middleSubMenuButtonSelector.RotateAngleInDegrees = rotateAangleInDegreeses;
		return resultTransform;
	}

	override protected void InitializeSubMenuButtonWithView(SubMenuButton subMenuButton, SubButtonView view)
	{
		base.InitializeSubMenuButtonWithView(subMenuButton, view);
		BaseStateButton stateButton = subMenuButton.GetComponent<BaseStateButton>();
		// The group icon serves as the normal, active and disabled sprite, so state changes never
		// alter the image.
		stateButton.NormalSprite = view.Image;
		stateButton.ActiveSprite = view.Image;
		stateButton.DisableSprite = view.Image;
		// A view of any other type throws an InvalidCastException here.
		ComplexSubButtonView middleSubMenuButtonView = (ComplexSubButtonView)view;
		var middleSubMenuButtonSelector = subMenuButton.GetComponent<MiddleSubMenuButtonSelector>();
		middleSubMenuButtonSelector.PreparedSubButtonViewList = middleSubMenuButtonView.SubButtons;
	}
}
