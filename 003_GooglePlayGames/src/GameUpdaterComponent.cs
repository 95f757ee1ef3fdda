/*
 * Runs the startup update UI. It first unpacks the platform expansion archive, if one is pending,
 * by polling PackUpdaterComponent each frame. It then asks CurrentVersionChecker whether the
 * server version differs. If it does, it downloads three list files one after another into an
 * UpdateDiffBuilder and starts the comparison. Update polls for the compare result, and files are
 * then downloaded, saved on a worker thread, and dequeued one at a time until the queue is empty.
 * Finally the new version is written and OnUpdateSuccessFinished is raised. Progress between
 * completed files is an estimate based on a measured download speed.
 */
using System.Collections;
using UnityEngine;

public class GameUpdaterComponent : MonoBehaviour
{
    /// <summary>
    /// Seconds between estimated progress refreshes while a file is downloading. It is also used as
    /// a factor in the speed measurement in OnFileLoaded.
    /// </summary>
    private const float RefreshProgressBarInterval = 0.5f;

    private float _downloadingFileTimeSpending;
    private float _downloadSpeed;
    private bool _isSpeedMeasured;
    private bool _downloadFilesStarted;
    private int _downloadingFileSize;
    private float _refreshProgressBarCounter;
    private string _newCurrentVersion;
    private int _downloaded;
    private UpdateDiffBuilder _updateDiffBuilder;

    public event System.Action OnUpdateSuccessFinished;

    [SerializeField]
    protected UnityEngine.UI.Text ProgressLabelText;
    [SerializeField]
    protected UnityEngine.UI.Text ProgressPercentText;
    [SerializeField]
    protected UnityEngine.UI.Text UpdateCaptionLabel;
    [SerializeField]
    protected BarIndicator BarIndicator;
    [SerializeField]
    protected Transform AutoUpdateSystemControls;
    [SerializeField]
    protected Transform ConnectControls;
    [SerializeField]
    protected UnityEngine.UI.Text LoadingText;

    protected void OnDestroy()
    {
        CloseUpdateDiffBuilder();
    }

    private void CloseUpdateDiffBuilder()
    {
        if (_updateDiffBuilder != null)
        {
            _updateDiffBuilder.Dispose();
            _updateDiffBuilder = null;
        }
    }

    private void Reset()
    {
        _downloadingFileTimeSpending = 0.0f;
        // Initial guess of 51200 bytes per second, used for progress estimates until the first
        // file finishes and a real speed is measured.
        _downloadSpeed = 51200.0f;
        _isSpeedMeasured = false;
        _downloadFilesStarted = false;
        _downloadingFileSize = 0;
        _refreshProgressBarCounter = RefreshProgressBarInterval;
    }

    public void DownloadUpdates()
    {
        Loading();
        StartCoroutine(UnpackExtensionFile());
    }

    private IEnumerator UnpackExtensionFile()
    {
        AssetPathResolver.Instance.Clear();
        PackUpdaterComponent packUpdaterComponent = new PackUpdaterComponent();
        // The constructor has already decided whether an unpack is needed and has started the
        // worker thread if so. The loop below only polls progress once per frame until IsDone
        // becomes true.
        if (packUpdaterComponent.IsNeedUnpackFiles)
        {
            EndLoading();
            Unity3DHelper.SetActive(AutoUpdateSystemControls, true);

            ResourceStrings.LocalizeText(UpdateCaptionLabel, "initialize_game.autoupdatesystem.unpacking");
            SetProgress(0, 100);
            while (!packUpdaterComponent.IsDone)
            {
                long currentProgress;
                long maxProgress;
                packUpdaterComponent.GetProgress(out currentProgress, out maxProgress);
                SetProgress(currentProgress, maxProgress);
                yield return null;
            }

            Unity3DHelper.SetActive(AutoUpdateSystemControls, false);
        }

        // Reset runs after unpacking, so the speed and progress state is fresh before any update
        // download begins.
        Loading();
        Reset();

        CurrentVersionChecker checker = new CurrentVersionChecker(this, OnGlobalVersionDownloaded);
        checker.CheckNeedFilesUpdate();
    }

    private void Loading()
    {
        ResourceStrings.LocalizeText(LoadingText, "initialize_game.autoupdatesystem.loading");
        ConnectControls.gameObject.SetActive(true);
    }

    private void EndLoading()
    {
        ConnectControls.gameObject.SetActive(false);
    }
    
    private void OnDownloadError(IHttpFileInfo info, string error)
    {
        CloseUpdateDiffBuilder();
        Debug.LogError("Error loading file " + (info != null ? info.Url : "null") + " : " + error);
        FatalErrorSceneScript.LoadFatalErrorScene(EFatalErrorType.UpdateFilesError, "Error download file " + (info != null ? info.Url : "null") + ": " + error);
    }

    private void OnGlobalVersionDownloaded(bool needDownloadFiles, string newVersion)
    {
        EndLoading();
        // Kept until ProcessUpdate empties the queue, and only written to local storage then. An
        // update that is interrupted or fails is therefore detected as needed again on the next
        // check.
        _newCurrentVersion = newVersion;
        if (needDownloadFiles)
        {
            AutoUpdateSystemControls.gameObject.SetActive(true);
            _updateDiffBuilder = new UpdateDiffBuilder();
            SetProgress(0, 100);
            ResourceStrings.LocalizeText(UpdateCaptionLabel, "initialize_game.autoupdatesystem.initializing");
            // The three list downloads are chained through their callbacks (file list, packed
            // list, files in pack), each filling one field of the diff builder. Any failure along
            // the chain goes to OnDownloadError.
            HttpLoader loader = new HttpLoader(new SimpleBinaryFileInfo(FileLocationConsts.AUTO_UPDATE_REMOTE_LIST_FILENAME), OnFileListDownloaded, OnDownloadError);
            StartCoroutine(loader.ProccessDownload());
        }
        else
        {
            UpdateSuccessFinished(false);
        }
    }
    private void OnFileListDownloaded(IHttpFileInfo currentFileInfo, string stringresult, byte[] bytesresult)
    {
        _updateDiffBuilder.PackedFileListMd5List = bytesresult;
        HttpLoader loader = new HttpLoader(new SimpleBinaryFileInfo(FileLocationConsts.AUTO_UPDATE_REMOTE_PACKED_LIST_FILENAME), OnPackedListDownloaded, OnDownloadError);
        StartCoroutine(loader.ProccessDownload());
    }
    private void OnPackedListDownloaded(IHttpFileInfo fileinfo, string stringresult, byte[] bytesresult)
    {
        _updateDiffBuilder.PackedPackedMd5List = bytesresult;
        HttpLoader loader = new HttpLoader(new SimpleBinaryFileInfo(FileLocationConsts.AUTO_UPDATE_FILES_IN_PACK_FILENAME), OnFilesInPackDownloaded, OnDownloadError);
        StartCoroutine(loader.ProccessDownload());
    }

    private void OnFilesInPackDownloaded(IHttpFileInfo fileinfo, string stringresult, byte[] bytesresult)
    {
        _updateDiffBuilder.PackedFilesInPacks = bytesresult;
        // The compare's outcome is not returned here; Update picks it up through the
        // CompareFinished and Error flags.
        _updateDiffBuilder.BeginCompare();
    }
    
    private void UpdateSuccessFinished(bool updateWasStarted)
    {
        if (updateWasStarted)
        {
            SetProgress(100, 100);
            ResourceStrings.LocalizeText(UpdateCaptionLabel, "initialize_game.autoupdatesystem.finished");
            ProgressLabelText.text = string.Empty;
            // Nulling the builder here also stops Update from looking at it again.
            CloseUpdateDiffBuilder();
            StartCoroutine(OnUpdateSuccessCoroutine());
        }
        else
        {
            FireUpdateSuccessFinished();
        }
    }
    
    private IEnumerator OnUpdateSuccessCoroutine()
    {
        yield return new WaitForSeconds(1);
        AutoUpdateSystemControls.gameObject.SetActive(false);
        FireUpdateSuccessFinished();
    }

    /// <summary>
    /// Delta calls show an estimate without committing it. For example, with 2 MB downloaded and an
    /// estimate of 0.5 MB, the bar shows 2.5 MB but _downloaded stays at 2 MB. Only the final call
    /// per file, with the real size, adds to the total. The label converts bytes to megabytes by
    /// dividing by 1048576.
    /// </summary>
    private void UpdateProgress(int fileSize, bool isDelta = false)
    {
        int needDownloadSize = _updateDiffBuilder.NeedDownloadSize;
        int current = _downloaded + fileSize;
        if (!isDelta)
        {
            _downloaded += fileSize;
        }
        SetProgress(current, needDownloadSize);
        ResourceStrings.LocalizeText(ProgressLabelText, "initialize_game.autoupdatesystem.processing", current / 1048576f, needDownloadSize / 1048576f);
    }

    private void SetProgress(long current, long max)
    {
        // A zero or negative max shows 0 rather than dividing by zero. For example, current 30 and
        // max 200 gives 15, shown as "15 %".
        float progressValue = max > 0 ? ((float) current)/max * 100 : 0;

        BarIndicator.SetProgress(100, progressValue);
        ProgressPercentText.text = (int) Mathf.Round(progressValue) + " %";
    }

    protected void Update()
    {
        // CompareFinished is cleared before the download loop starts, so the queue is processed
        // only once per compare.
        if (_updateDiffBuilder != null && _updateDiffBuilder.CompareFinished)
        {
            _updateDiffBuilder.CompareFinished = false;
            _downloaded = 0;
            UpdateProgress(0);
            ProcessUpdate();
        }
        else if (_updateDiffBuilder != null && _updateDiffBuilder.Error != null)
        {
            // OnDownloadError closes and nulls the builder, so a compare error is reported on one
            // frame only.
            OnDownloadError(null, string.Format("Exception on compare files : {0}", _updateDiffBuilder.Error));
        }

        if (_downloadFilesStarted)
        {
            _downloadingFileTimeSpending += Time.deltaTime;

            _refreshProgressBarCounter -= Time.deltaTime;

            // Every half second while a file downloads, the bytes received so far are estimated as
            // speed times elapsed time, capped at the file's size. For example, 51200 B/s over 1.5
            // s gives 76800, which is capped to 60000 for a 60000-byte file.
            if (_refreshProgressBarCounter <= 0)
            {
                int downloaded = (int) (_downloadSpeed * _downloadingFileTimeSpending);
                int corrected = downloaded < _downloadingFileSize ? downloaded : _downloadingFileSize;
                UpdateProgress(corrected, true);
                _refreshProgressBarCounter = RefreshProgressBarInterval;
            }
        }
    }

    private void OnFileLoaded(IHttpFileInfo currentFileInfo, string stringresult, byte[] bytesresult)
    {
        if (!_isSpeedMeasured)
        {
            _downloadingFileTimeSpending += Time.deltaTime;
            // Measured only on the first completed file. For example, a 300000-byte file taking 2
            // s gives 300000 / (0.5 * 3 * 2) = 100000 bytes per second. The time is increased by
            // one frame first, so it is not zero even when the load ends on the start frame.
            _downloadSpeed = _downloadingFileSize/(RefreshProgressBarInterval*3*_downloadingFileTimeSpending);

            _isSpeedMeasured = true;
        }

        // Stops the estimates in Update while the file is being saved.
        _downloadFilesStarted = false;

        StartCoroutine(SaveFile(currentFileInfo, bytesresult));
    }

    private IEnumerator SaveFile(IHttpFileInfo fileInfo, byte[] bytesresult)
    {
        UpdateFileInfo currentFileInfo = (UpdateFileInfo) fileInfo;
        // The save runs on its own thread, and the coroutine waits frame by frame for it. The next
        // file is requested only after the save succeeds, so files are downloaded and written
        // strictly one at a time.
        FileSaverThread fileSaverThread = new FileSaverThread(currentFileInfo, bytesresult, _updateDiffBuilder.GetCurrentProcessWriter());
        fileSaverThread.Start();
        while (!fileSaverThread.Finished)
        {
            yield return null;
        }

        if (string.IsNullOrEmpty(fileSaverThread.Error))
        {
            UpdateProgress(currentFileInfo.Size);
            ProcessUpdate();
        }
        else
        {
            OnDownloadError(fileInfo, string.Format("Exception on save file : {0}", fileSaverThread.Error));
        }
    }

    private void ProcessUpdate()
    {
        if (_updateDiffBuilder.FilesForUpdate.Count > 0)
        {
            // Each dequeued file resets the per-file timing used by the estimates in Update.
            var fileInfo = _updateDiffBuilder.FilesForUpdate.Dequeue();
            _downloadingFileSize = fileInfo.Size;
            _downloadingFileTimeSpending = 0.0f;
            _downloadFilesStarted = true;
            HttpLoader loader = new HttpLoader(fileInfo, OnFileLoaded, OnDownloadError);
            StartCoroutine(loader.ProccessDownload());
        }
        else
        {
            // Reached when the queue is empty. The update is finalized before the new version is
            // written, so the version is recorded only after the builder's finalization returns.
            _updateDiffBuilder.FinalizeUpdate();
            CurrentVersionHelper.WriteCurrentVersion(_newCurrentVersion);
            UpdateSuccessFinished(true);
        }
    }

    private void FireUpdateSuccessFinished()
    {
        System.Action handler = OnUpdateSuccessFinished;
        if (handler != null)
        {
            handler();
        }
    }
}
