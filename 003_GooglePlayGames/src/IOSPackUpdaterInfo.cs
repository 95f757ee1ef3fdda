/*
 * Supplies iOS expansion data from the app's streaming assets AssetBundles folder, without ever
 * downloading. The version is the text of a build number file, read once at construction.
 */
using System.IO;
using UnityEngine;

public class IOSPackUpdaterInfo : IPackUpdaterInfo
{
	public static readonly string ROOT_EXPANSION_PATH = Application.streamingAssetsPath + "/AssetBundles";

	private readonly string _version;

	public IOSPackUpdaterInfo()
	{
		string buildNumberFile = ROOT_EXPANSION_PATH + "/version/buildnumber.txt";
		if (File.Exists(buildNumberFile))
		{
			// The text is used as it is, without trimming. If the file is missing, the version
			// stays null, and PackUpdaterComponent then treats the data as having nothing to
			// unpack.
			_version = File.ReadAllText(buildNumberFile);
		}
	}

	public string GetExpansionFilePath()
	{
		return ROOT_EXPANSION_PATH;
	}

	public string GetExpansionFileVersion(string expansionFilePath)
	{
		return _version;
	}

	public bool IsNeedDownloadExpansionFile()
	{
		return false;
	}

	public void FetchExpansionFile()
	{
	}

	public void AfterUnpack()
	{
	}
}
