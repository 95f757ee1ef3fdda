/*
 * Decides at construction whether the platform expansion archive must be unpacked. If it must, a
 * background thread extracts the gzipped tar into the local root directory. Callers on the main
 * thread poll IsNeedUnpackFiles, GetProgress and IsDone. The done flag and the pending version are
 * guarded by _sync, and the progress pair by _syncProgress. When IsDone is polled after a
 * successful unpack, the new version is saved, so later runs with the same version skip unpacking.
 */
using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using UnityEngine;

public class PackUpdaterComponent
{
	private volatile bool _unpacked;
	private string _newExpansionFileVersion;
	private long _progressMax;
	private long _progressCurrent;

	private readonly IPackUpdaterInfo _packUpdaterInfo;
	private readonly string _extensionFile;

	private readonly object _sync = new object();
	private readonly object _syncProgress = new object();

	public PackUpdaterComponent()
	{
		_packUpdaterInfo = PackUpdaterInfoFactory.GetPackUpdaterInfo();
		if (_packUpdaterInfo != null)
		{
			_extensionFile = _packUpdaterInfo.GetExpansionFilePath();
			Debug.Log("ExtensionFile: " + _extensionFile);
			// When no path is available yet and the platform asks for a download, the file is
			// fetched and the path is queried again.
			if (_extensionFile == null && _packUpdaterInfo.IsNeedDownloadExpansionFile())
			{
				Debug.Log("Prepare to fetch extensionFile");
				_packUpdaterInfo.FetchExpansionFile();
				Debug.Log("ExtensionFile fetched");
				_extensionFile = _packUpdaterInfo.GetExpansionFilePath();
				Debug.Log("Now extensionFile is " + _extensionFile);
			}

			// Without an expansion file there is nothing to unpack, so the component is done at
			// once.
			if (_extensionFile == null)
			{
				_unpacked = true;
				return;
			}
			
			string expansionFileVersion = _packUpdaterInfo.GetExpansionFileVersion(_extensionFile);
			Debug.Log("ExtensionFile version: " + expansionFileVersion);
			if (expansionFileVersion != null)
			{
				string savedExpansionFileVersion = PlayerPrefsUtils.GetExpansionFileVersion();
				Debug.Log("savedExpansionFileVersion version: " + savedExpansionFileVersion);
				// A version equal to the one saved after the last successful unpack means the
				// files are already in place.
				if (expansionFileVersion == savedExpansionFileVersion)
				{
					_unpacked = true;
				}
				else
				{
					// Распаковка с использованием библиотеки ICSharpCode.SharpZipLib
					Thread unpackThread = new Thread(UnpackExtensionFile);
					// From here, IsNeedUnpackFiles stays true until the thread sets _unpacked.
					unpackThread.Start();
				}
			}
			else
			{
				_unpacked = true;
			}
		}
		else
		{
			_unpacked = true;
		}
	}

	private void UnpackExtensionFile()
	{
		string extensionFile = _extensionFile;
		string expansionFileVersion = null;
		if (extensionFile != null)
		{
			// The version is queried again on the worker thread. This value, not the one compared
			// in the constructor, is what gets saved.
			expansionFileVersion = _packUpdaterInfo.GetExpansionFileVersion(extensionFile);
			Debug.Log("Unpacking extension file " + extensionFile);
			try
			{
				ClearWorkingDirectories();
				InternalUnpackExtensionFile(extensionFile);
				_packUpdaterInfo.AfterUnpack();
				Debug.Log("Success unpacked extension file " + extensionFile);
			}
			catch (Exception e)
			{
				Debug.LogError(string.Format("Error unpacking extension file {0}:", extensionFile));
				Debug.LogException(e);

				lock (_sync)
				{
					// A failed unpack still reports done so startup can go on. Because the version
					// is left null, it is not saved, and the next launch tries again. The working
					// directories may already have been cleared by that point.
					_newExpansionFileVersion = null;
					_unpacked = true;
				}
				return;
			}
		}

		lock (_sync)
		{
			_newExpansionFileVersion = expansionFileVersion;
			_unpacked = true;
		}
	}

	private void ClearWorkingDirectory(string path, bool flatDirectory)
	{
		// A missing directory is left alone. A flat clear deletes only top-level files and keeps
		// subdirectories; otherwise subdirectories are deleted recursively as well.
		DirectoryInfo directory = new DirectoryInfo(path);
		if (directory.Exists)
		{
			FileInfo[] files = directory.GetFiles();
			foreach (FileInfo file in files)
			{
				file.Delete();
			}

			if (!flatDirectory)
			{
				DirectoryInfo[] directories = directory.GetDirectories();
				foreach (DirectoryInfo info in directories)
				{
					info.Delete(true);
				}
			}
		}
	}

	private void ClearWorkingDirectories()
	{
		// The version and system directories lose only their top-level files, while the files
		// directory is emptied completely before extraction.
		ClearWorkingDirectory(FileLocationConsts.LOCAL_VERSION_DIRECTORY, true);
		ClearWorkingDirectory(FileLocationConsts.LOCAL_SYSTEM_DIRECTORY, true);
		ClearWorkingDirectory(FileLocationConsts.LOCAL_FILES_DIRECTORY, false);
	}

	private void InternalUnpackExtensionFile(string extensionFile)
	{
		using (var inputStream = new FileStream(extensionFile, FileMode.Open, FileAccess.Read))
		using (var gunzipStream = new GZipInputStream(inputStream))
		{
			lock (_syncProgress)
			{
				// The maximum is the compressed file length, and the current value is updated
				// after each extracted entry.
				_progressMax = inputStream.Length;
				_progressCurrent = 0;
			}
			string rootDirectory = FileLocationConsts.LOCAL_ROOT_DIRECTORY;
			// An empty root resolves to the current directory.
			string rootFullPath = Path.GetFullPath(string.IsNullOrEmpty(rootDirectory) ? "." : rootDirectory);
			// Ending the root with a separator makes the prefix check below match only real
			// children. For example, "/data/root/" is not a prefix of "/data/rootX/a".
			if (!rootFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !rootFullPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
			{
				rootFullPath += Path.DirectorySeparatorChar;
			}
			using (var tarInputStream = new TarInputStream(gunzipStream))
			{
				while (true)
				{
					TarEntry entry = tarInputStream.GetNextEntry();
					if (entry == null)
					{
						break;
					}
					
					// Directory entries are skipped; parent directories are created as each file
					// needs them.
					if (entry.IsDirectory)
					{
						continue;
					}
					
					string fileName = entry.Name;
					if (fileName.StartsWith(".//"))
					{
						fileName = fileName.Substring(2);
					}

					string destFileName = Path.GetFullPath(Path.Combine(rootFullPath, fileName));
					// Entries that resolve outside the root directory are logged and not written.
					if (!destFileName.StartsWith(rootFullPath, StringComparison.Ordinal))
					{
						Debug.LogWarning("Skipping archive entry outside of root directory: " + entry.Name);
						continue;
					}
					string directoryName = Path.GetDirectoryName(destFileName);
					if (directoryName != null && !Directory.Exists(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}

					// FileMode.Create overwrites an existing file of the same name.
					using (var destFile = new FileStream(destFileName, FileMode.Create, FileAccess.Write))
					{
						tarInputStream.CopyEntryContents(destFile);
					}

					lock (_syncProgress)
					{
						_progressCurrent = gunzipStream.Position;
					}
				}
			}
		}
	}

	public void GetProgress(out long current, out long max)
	{
		lock (_syncProgress)
		{
			// Both values are read under the same lock that the worker uses, so the caller never
			// gets a current value paired with the wrong max.
			current = _progressCurrent;
			max = _progressMax;
		}
	}

	public bool IsDone
	{
		get
		{
			lock (_sync)
			{
				// This getter also persists the version, so the version is saved only when IsDone
				// is polled after success. It is saved again on every later poll.
				if (_unpacked && _newExpansionFileVersion != null)
				{
					PlayerPrefsUtils.SaveExpansionFileVersion(_newExpansionFileVersion);
				}
				return _unpacked;
			}
		}
	}

	public bool IsNeedUnpackFiles
	{
		get
		{
			lock (_sync)
			{
				return !_unpacked;
			}
		}
	}
}
