/*
 * Supplies the Windows editor or server expansion archive, located three directories above the
 * data path. Any non-empty file gets a fresh random version, which never matches the saved one, so
 * the file is unpacked. AfterUnpack then truncates it to zero length, so later launches report no
 * version and skip unpacking.
 */
using System;
using System.IO;
using UnityEngine;

public class WindowsPackUpdaterInfo : IPackUpdaterInfo
{
	private readonly string STANDALONE_EXPANSION_FILE_PATH = Application.dataPath + "/../../../setup_1.dat";

	public WindowsPackUpdaterInfo()
	{
	}

	public string GetExpansionFileVersion(string expansionFilePath)
	{
		FileInfo fileInfo = new FileInfo(expansionFilePath);
		if (fileInfo.Exists && fileInfo.Length > 0)
		{
			return Guid.NewGuid().ToString();
		}

		return null;
	}

	public string GetExpansionFilePath()
	{
		return STANDALONE_EXPANSION_FILE_PATH;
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
		string expansionFilePath = GetExpansionFilePath();
		if (expansionFilePath != null)
		{
			// Opening with FileMode.Create and closing at once leaves an empty file in place of
			// the archive.
			Stream destFile = new FileStream(expansionFilePath, FileMode.Create, FileAccess.Write);
			destFile.Close();
		}
	}
}
