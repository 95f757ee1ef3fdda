using UnityEngine;
#if UNITY_EDITOR_WIN || UNITY_SERVER
#elif UNITY_IOS
#elif !UNITY_ANDROID
#endif

public static class PackUpdaterInfoFactory
{
	public static IPackUpdaterInfo GetPackUpdaterInfo()
	{
#if UNITY_EDITOR_WIN || UNITY_SERVER
		return new WindowsPackUpdaterInfo();
		
#elif UNITY_IOS
		return new IOSPackUpdaterInfo();
		
#elif UNITY_ANDROID
		return new AndroidPackUpdaterInfo();
#else
        Debug.LogError(string.Format("Expansion files not supported fon platform {0}", Application.platform));
        return null;
#endif
	}
}
