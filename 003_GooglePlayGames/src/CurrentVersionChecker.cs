/*
 * Fetches the server's global version text over HTTP on the parent MonoBehaviour's coroutine
 * runner and compares it with the locally stored version. It reports through the callback whether
 * files need downloading, along with the server version. A download error goes straight to the
 * fatal error scene instead of the callback.
 */
using UnityEngine;

public class CurrentVersionChecker
{
    private readonly MonoBehaviour _parent;
    private readonly OnCurrentVersionCheckFinished _onCheckFinished;

    /// <summary>
    /// The parent must stay active while the check runs, because the download coroutine is started
    /// on it.
    /// </summary>
    public CurrentVersionChecker(MonoBehaviour parent, OnCurrentVersionCheckFinished onCheckFinished)
    {
        _parent = parent;
        _onCheckFinished = onCheckFinished;
    }

    public void CheckNeedFilesUpdate()
    {
        HttpLoader loader = new HttpLoader(new SimpleTextFileInfo(FileLocationConsts.AUTO_UPDATE_REMOTE_GLOBAL_VERSION_FILENAME), OnGlobalVersionDownloaded, OnDownloadError, 1);
        _parent.StartCoroutine(loader.ProccessDownload());
    }

    private void OnDownloadError(IHttpFileInfo info, string error)
    {
        FatalErrorSceneScript.LoadFatalErrorScene(EFatalErrorType.UpdateFilesError, "Error download file " + (info != null ? info.Url : "null") + ": " + error);
    }

    private void OnGlobalVersionDownloaded(IHttpFileInfo currentFileInfo, string stringResult, byte[] bytesResult)
    {
        // The server text is trimmed but the local value is not. For example, a saved "41" against
        // a server "42\n" gives "42", which differs, so needDownloadFiles is true.
        string newVersion = stringResult.Trim();
        string currentVersion = CurrentVersionHelper.ReadCurrentVersion();
        // A missing local version counts as out of date. Otherwise the comparison is an exact,
        // case-sensitive string match.
        bool needDownloadFiles = currentVersion == null || !currentVersion.Equals(newVersion);
        Debug.Log("AutoUpdate system: currentVersion '" + currentVersion + "', server version '" + newVersion + "', need download files:" + needDownloadFiles);
        _onCheckFinished(needDownloadFiles, newVersion);
    }
}
