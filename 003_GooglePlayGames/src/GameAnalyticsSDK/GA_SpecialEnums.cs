/*
 * GameAnalytics platform enums: GAPlatform keeps zero for None, and GAPlatformSignUp starts iOS at
 * zero.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
	#region Special Enum classes used in GA SDK
	public enum GAPlatform
	{
		None = 0,
		iOS = 1,
		Android = 2,
	}

	public enum GAPlatformSignUp
	{
		iOS = 0,
		Android = 1,
	}
	#endregion
}
