/*
 * Exposes the current location view as a StaticLocationView, or returns null otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class StaticLocationView : BaseLocationView {

	public static StaticLocationView Instance
	{
		get
		{
			return GetInstance<StaticLocationView>();
		}
	}
	
}
