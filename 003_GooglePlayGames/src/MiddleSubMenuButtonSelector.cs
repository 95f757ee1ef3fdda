/*
 * A SectorSelector variant that receives the nested view lists and holds an extra settable Angle.
 */
using UnityEngine;

public class MiddleSubMenuButtonSelector : SectorSelector
{
	public float Angle
	{
		get;
		set;
	}
}
