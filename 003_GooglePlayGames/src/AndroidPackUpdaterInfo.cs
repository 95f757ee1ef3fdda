using System.Text.RegularExpressions;
using UnityEngine;
#if UNITY_ANDROID
#endif

public class AndroidPackUpdaterInfo : IPackUpdaterInfo
{
	public AndroidPackUpdaterInfo()
	{
	}
	
	private static bool CheckCanDownloadObb()
	{
		return !UnityEngine.Debug.isDebugBuild && GooglePlayDownloader.RunningOnAndroid();
	}
	
	public string GetExpansionFilePath()
	{
		if (CheckCanDownloadObb())
		{
			string expPath = GooglePlayDownloader.GetExpansionFilePath();
			if (expPath != null)
			{
				return GooglePlayDownloader.GetMainOBBPath(expPath);
			}
		}
		return null;
	}

	public string GetExpansionFileVersion(string expansionFilePath)
	{
		if (CheckCanDownloadObb())
		{
			Match m = Regex.Match(expansionFilePath, @"main\.(\d+)\.com\.garrator\.nura\.obb$", RegexOptions.IgnoreCase);
			return m.Success ? m.Groups[1].Value : null;
		}
		return null;
	}

	public bool IsNeedDownloadExpansionFile()
	{
		return CheckCanDownloadObb();
	}

	public void FetchExpansionFile()
	{
		if (CheckCanDownloadObb())
		{
			GooglePlayDownloader.FetchOBB();
		}
	}

	public void AfterUnpack()
	{
	}
}
