/*
 * Builds the remote update URLs and the local storage directories for asset bundles. The static
 * constructor sets every static readonly field once. It picks the bundle folder from the build
 * type, formats the server template with that folder and the OS part, and places the local
 * directories under Unity's persistent data path. GetAssetBundlePath maps a bundle's relative path
 * into the local files directory.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class FileLocationConsts
{

	public const string ROUND_AVATAR_PATH = "https://files.gamehost.example/site/images/avatars/png/";
	public const string RECTANGLE_AVATAR_PATH = "https://files.gamehost.example/site/images/avatars/";
	public const string THINGS_IMAGES = "https://files.gamehost.example/site/images/things100x100/";

    public const string MELTEREL_FILE_SERVER_TEMPLATE = "https://assetbundles.gamehost.example/{0}/{1}";
    private const string RELEASE_ASSET_BUNDLES_VERSION = "version_5";
    private const string AUTO_UPDATE_OS_PART = "android";

    public static readonly string ASSET_BUNDLES_FOLDER;

    public static readonly string AUTO_UPDATE_REMOTE_GLOBAL_VERSION_FILENAME;
    public static readonly string AUTO_UPDATE_REMOTE_LIST_FILENAME;
    public static readonly string AUTO_UPDATE_REMOTE_PACKED_LIST_FILENAME;
    public static readonly string AUTO_UPDATE_FILES_IN_PACK_FILENAME;

    public static readonly string LOCAL_ROOT_DIRECTORY;
    public static readonly string LOCAL_VERSION_DIRECTORY;
    public static readonly string LOCAL_SYSTEM_DIRECTORY;
    public static readonly string LOCAL_FILES_DIRECTORY;
    public static readonly string LOCAL_LOGS_DIRECTORY;

    static FileLocationConsts()
    {
        // Development builds use the "dev" folder and all other builds use the version folder, so
        // every remote URL below changes with the build type.
        ASSET_BUNDLES_FOLDER = Debug.isDebugBuild ? "dev" : RELEASE_ASSET_BUNDLES_VERSION;

        // In a release build the root ends in version_5/android, so the version file becomes
        // .../version_5/android/md5ver.txt.
        var remoteRootUrl = GetAutoUpdateRemoteRootUrl(0, true);
        AUTO_UPDATE_REMOTE_GLOBAL_VERSION_FILENAME = remoteRootUrl + "/md5ver.txt";
        AUTO_UPDATE_REMOTE_LIST_FILENAME = remoteRootUrl + "/md5list.txt.gz";

        var remotePackedRootUrl = GetAutoUpdateRemotePackedRootUrl(0, true);
        AUTO_UPDATE_REMOTE_PACKED_LIST_FILENAME = remotePackedRootUrl + "/md5list.txt.gz";
        AUTO_UPDATE_FILES_IN_PACK_FILENAME = remotePackedRootUrl + "/packlist.txt.gz";

        LOCAL_ROOT_DIRECTORY = Application.persistentDataPath;
        LOCAL_VERSION_DIRECTORY = Path.Combine(LOCAL_ROOT_DIRECTORY, "version");
        LOCAL_SYSTEM_DIRECTORY = Path.Combine(LOCAL_ROOT_DIRECTORY, "system");
        LOCAL_FILES_DIRECTORY = Path.Combine(LOCAL_ROOT_DIRECTORY, "files");
        LOCAL_LOGS_DIRECTORY = Path.Combine(LOCAL_ROOT_DIRECTORY, "logs");
    }

    private static string GetServerTemplate(int tryDownloadCount, bool forceDisableCDN)
    {
        return MELTEREL_FILE_SERVER_TEMPLATE;
    }

    public static string GetAutoUpdateRemoteRootUrl(int tryDownloadCount, bool forceDisableCDN)
    {
        return string.Format(GetServerTemplate(tryDownloadCount, forceDisableCDN), ASSET_BUNDLES_FOLDER, AUTO_UPDATE_OS_PART);
    }

    public static string GetAutoUpdateRemotePackedRootUrl(int tryDownloadCount, bool forceDisableCDN)
    {
        // The suffix goes after {1}, so the packed root is the normal root with _install appended,
        // for example .../version_5/android_install.
        return string.Format(GetServerTemplate(tryDownloadCount, forceDisableCDN) + "_install", ASSET_BUNDLES_FOLDER, AUTO_UPDATE_OS_PART);
    }

	public static string GetAssetBundlePath(string relativePath)
	{
		// Path.Combine returns its second argument unchanged when that argument is rooted, so the
		// leading separator is dropped first: "/bundles/a" becomes "bundles/a" inside the files
		// directory.
		if (Path.IsPathRooted(relativePath))
		{
			relativePath = relativePath.Remove(0, 1);
		}
		return Path.Combine(LOCAL_FILES_DIRECTORY, relativePath);
	}

	/// <summary>
	/// The class has an explicit static constructor, so calling this empty method runs that
	/// constructor if it has not run yet, which fills in all the readonly paths.
	/// </summary>
	public static void Initialize()
	{
	}
}
