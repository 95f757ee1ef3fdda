/*
 * Holds inspector-set references (waypoint selection, a shader, a center button and its move area)
 * and a static Instance from GetInstance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalMapLocationView : BaseLocationView 
{
	[SerializeField]
	[Header("GlobalMapLocation components")]
	public GameObject WayPointSelection;

	[SerializeField]
	public Shader SpecularMix4;

	[SerializeField]
	public GameObject CenterButton;
	[SerializeField]
	public RectTransform CenterButtonMoveSpace;

	public static GlobalMapLocationView Instance
	{
		get { return GetInstance<GlobalMapLocationView>(); }
	}
}
