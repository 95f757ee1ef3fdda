/*
 * Shows the daily-tasks window and small progress notices, driven by two server responses and by
 * finished scene loads. A task-list response is stored. It is shown at once when its
 * RequestByButton flag is set; otherwise it waits for the next scene load into an allowed
 * location. Progress responses split tasks into a queue of finished tasks and a list of unfinished
 * ones. Finished tasks are shown one at a time, each as a one-task window; when none remain, the
 * unfinished ones appear in a progress widget. Closing a window resets the per-window state and, a
 * frame later, shows the next stored progress item, so only one display is up at a time.
 */
using System.Collections;
using System.Collections.Generic;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Responses.Gui.Dailytasks;
using UnityDI;
using UnityEngine;
using UnityEngine.Advertisements;

public class DailyTasksWindowController : IDependent
{
    /// <summary>
    /// Ad placement id used for every readiness check and for showing the rewarded video.
    /// </summary>
    private const string UNITY_ADS_ZONE_ID = "rewardedVideo";

    /// <summary>
    /// Seconds of frame time that WaitForAdvertisementReady waits for the placement before giving
    /// up.
    /// </summary>
    private const float WAIT_FOR_UNITY_ADS_READY_TIMEOUT = 30;

    [Dependency]
    public ISceneLoader SceneLoader { get; set; }

    /// <summary>
    /// Task list waiting to be shown. While it is non-null, ShowDailyTasksProgress does nothing.
    /// AssetsLoadedcallback clears it once the window is built, so a later scene load does not
    /// reopen it.
    /// </summary>
    private DailyTaskListResponseMessage _dailyTaskListResponseMessage;

    /// <summary>
    /// True when the pending list is a single finished task built by ShowDailyTasksProgress. It is
    /// passed to DailyTasksWindow.Initialize and reset after use.
    /// </summary>
    private bool _dailyTaskFinishedWindow;

    /// <summary>
    /// The open window, or null. It blocks progress display until its OnClose handler clears it.
    /// </summary>
    private DailyTasksWindow _dailyTasksWindow;

    /// <summary>
    /// Finished tasks in arrival order. Each is shown in its own window, one per close.
    /// </summary>
    private Queue<DailyTaskMessage> _complitedProgressTasks;

    /// <summary>
    /// Unfinished tasks waiting for the progress widget. The list is emptied each time a widget is
    /// created.
    /// </summary>
    private IList<DailyTaskMessage> _nonComplitedProgressTasks;

    public void OnInjected()
    {
        NetworkConnection.Instance.AddMessageListener((short) ResponseConsts.UNITY3D_DAILY_TASK_LIST_RESPONSE, OnDailyTaskListResponse);
        NetworkConnection.Instance.AddMessageListener((short) ResponseConsts.UNITY3D_DAILY_TASKS_PROGRESS_RESPONSE,
            OnDailyTasksProgressResponse);

        // On every completed scene load, the window is tried first. While a list is still pending,
        // whether its assets are loading or the scene is not allowed, the progress call that
        // follows does nothing.
        SceneLoader.OnComplete += delegate
        {
            ShowDailyTaskWindow();

            ShowDailyTasksProgress();
        };
    }

    private void OnDailyTasksProgressResponse(object msg)
    {
        var dailyTasksProgressResponseMessage = (DailyTasksProgressResponseMessage) msg;
        if (dailyTasksProgressResponseMessage != null)
        {
            foreach (var task in dailyTasksProgressResponseMessage.ProgressTasks)
            {
                // A task counts as finished only when its counter has reached the maximum and it
                // has a positive TaskId. For example, 5/5 with id 12 is queued; 3/5, or 5/5 with
                // id 0, goes to the unfinished list.
                if (task.Counter == task.MaxCounter && task.TaskId > 0)
                {
                    if (_complitedProgressTasks == null)
                    {
                        _complitedProgressTasks = new Queue<DailyTaskMessage>(3);
                    }
                    _complitedProgressTasks.Enqueue(task);
                }
                else
                {
                    if (_nonComplitedProgressTasks == null)
                    {
                        _nonComplitedProgressTasks = new List<DailyTaskMessage>(3);
                    }
                    _nonComplitedProgressTasks.Add(task);
                }
            }

            // With false, only the current scene decides. If it is not allowed, the tasks stay
            // stored until the next scene load or window close.
            if (IsCanShowDailyTaskWindow(false))
            {
                ShowDailyTasksProgress();
            }
        }
    }

    private void ShowDailyTasksProgress()
    {
        if (_complitedProgressTasks != null || _nonComplitedProgressTasks != null)
        {
            // Only one display at a time: nothing happens while a window is open or a task list is
            // pending.
            if (_dailyTasksWindow == null && _dailyTaskListResponseMessage == null)
            {
                if (_complitedProgressTasks != null && _complitedProgressTasks.Count > 0)
                {
                    var complitedProgressTask = _complitedProgressTasks.Dequeue();
                    // The finished task is marked as new and wrapped in a fresh one-item list
                    // message, which then goes through the same window path as a server list.
                    complitedProgressTask.NewTask = true;

                    _dailyTaskListResponseMessage = new DailyTaskListResponseMessage(false, false);
                    _dailyTaskListResponseMessage.DailyTasks.Add(complitedProgressTask);

                    _dailyTaskFinishedWindow = true;
                    
                    ShowDailyTaskWindow();
                }
                else if (_nonComplitedProgressTasks != null && _nonComplitedProgressTasks.Count > 0)
                {
                    // Unfinished tasks are shown only once the finished queue is empty. The widget
                    // gets a copy because the stored list is cleared right after.
                    var dailyTasksProgressWidgetManager = Object.Instantiate(VisualPrefabsHolder.Instance.DailyTasksProgressWidgetManagerPrefab).GetComponent<DailyTasksProgressWidgetManager>();
                    var dailyTaskMessages = new List<DailyTaskMessage>(_nonComplitedProgressTasks);
                    dailyTasksProgressWidgetManager.AddItems(dailyTaskMessages, 1, 0.1f);
                    _nonComplitedProgressTasks.Clear();
                }
            }
        }
    }

    private void OnDailyTaskListResponse(object msg)
    {
        // The list is stored even when it is not shown now, so the OnComplete handler can show it
        // after the next scene load.
        _dailyTaskListResponseMessage = (DailyTaskListResponseMessage)msg;
        if (_dailyTaskListResponseMessage.RequestByButton)
        {
            ShowDailyTaskWindow();
        }
    }

    private void ShowDailyTaskWindow()
    {
        // A button request skips the scene check; other lists need one of the locations in
        // IsCanShowDailyTaskWindow.
        if (_dailyTaskListResponseMessage != null && IsCanShowDailyTaskWindow(_dailyTaskListResponseMessage.RequestByButton))
        {
            // Input is blocked while the asset bundle loads; AssetsLoadedcallback closes the
            // block.
            BlockScreen.CreateBlockScreen(false);

            IList<AssetData> assets = new List<AssetData>();
            assets.Add(new AssetData("/scenes/daily_tasks/daily_tasks_scene.assetbundle", AssetData.EAssetType.Asset));
            AssetLoader.Instance.LoadAssets(assets, AssetsLoadedcallback);
        }
    }

    private void AssetsLoadedcallback(AssetLoadResults results)
    {
        BlockScreen.Close();

        // Only one asset was requested, so index 0 is the window scene.
        AssetData assetData = results.Assets[0];
        // The list is checked again because Clear may have dropped it while the assets were
        // loading.
        if (!assetData.EmptyMainAsset && _dailyTaskListResponseMessage != null)
        {
            GameObject dailyTasksGameObject = (GameObject) Object.Instantiate(assetData.MainAsset);
            _dailyTasksWindow = dailyTasksGameObject.AddComponent<DailyTasksWindow>();
            _dailyTasksWindow.Initialize(_dailyTaskListResponseMessage, _dailyTaskFinishedWindow);
            _dailyTasksWindow.OnUnityAdsButtonClick += OnUnityAdsButtonClick;
            _dailyTasksWindow.OnRefuseButtonClick += OnRefuseButtonClick;
            // Closing keeps the progress queues (ClearContext(false)) and shows the next progress
            // item one frame later.
            _dailyTasksWindow.OnClose += delegate
            {
                ClearContext(false);

                VisualPrefabsHolder.Instance.StartCoroutine(ShowDailyTasksProgressCoroutine());
            };

            // The reward button is refreshed only when ads are both supported and initialized; the
            // other cases are just logged.
            if (Advertisement.isSupported)
            {
                if (Advertisement.isInitialized)
                {
                    UpdateUnityAdsReward();
                }
                else
                {
                    Debug.Log("Unity ADS not initialized but supported");
                }
            }
            else
            {
                Debug.Log("Unity ADS not supported");
            }
            // Cleared so the same list is not reopened on the next scene load. From here,
            // _dailyTasksWindow blocks progress display.
            _dailyTaskListResponseMessage = null;
            _dailyTaskFinishedWindow = false;
        }
    }

    private void UpdateUnityAdsReward()
    {
        // Asks the server for the two reward values and passes them to the window's ad button. The
        // reply is ignored if the window has closed meanwhile.
        var context = new ResponseCallbackContext((short) ResponseConsts.UNITY3D_GET_UNITY_ADS_REWARD_RESPONSE);
        NetworkConnection.Instance.SendRequest(context, new UnityAdsGetRewardRequest(), (short)ResponseConsts.UNITY3D_GET_UNITY_ADS_REWARD_RESPONSE, 0,
            delegate (object msg)
            {
                if (_dailyTasksWindow != null)
                {
                    var twoIntMessage = (TwoIntMessage)msg;
                    _dailyTasksWindow.UpdateUnityAdsButton(twoIntMessage.Value1, twoIntMessage.Value2);
                }
            });
    }

    private void OnUnityAdsButtonClick()
    {
        // The coroutine runs on the window's component, so it stops when that window object is
        // destroyed.
        _dailyTasksWindow.StartCoroutine(WaitForAdvertisementReady());
    }

    private IEnumerator WaitForAdvertisementReady()
    {
        // When the placement is already ready, the wait and the preloader are skipped.
        if (!Advertisement.IsReady(UNITY_ADS_ZONE_ID))
        {
            Preloader.Show(true, 0, "gui.dailytasks.unityads.loading");
            try
            {
                float waitTimeout = WAIT_FOR_UNITY_ADS_READY_TIMEOUT;
                // Polls the zone for at most 30 seconds of frame time;
                // the bar fills from 0 to 1, e.g. 0.5 after 15 seconds.
                while (waitTimeout > 0 && !Advertisement.IsReady(UNITY_ADS_ZONE_ID))
                {
                    float indicator = (WAIT_FOR_UNITY_ADS_READY_TIMEOUT - waitTimeout) / WAIT_FOR_UNITY_ADS_READY_TIMEOUT;
                    Preloader.UpdateMainIndicator(indicator);

                    waitTimeout -= Time.deltaTime;
                    yield return null;
                }
            }
            finally
            {
                Preloader.Close();
            }
        }

        // Checked again because the loop can also end by running out of time.
        if (Advertisement.IsReady(UNITY_ADS_ZONE_ID))
        {
            var context = new ResponseCallbackContext((short) ResponseConsts.UNITY3D_SHOW_UNITY_ADS_REGISTRATION_RESPONSE);
            // The server first registers the view and returns an id. Only a positive id leads to
            // the video being shown.
            NetworkConnection.Instance.SendRequest(context, new ShowUnityAdsRegistrationRequest(), (short)ResponseConsts.UNITY3D_SHOW_UNITY_ADS_REGISTRATION_RESPONSE, 0,
                delegate(object msg)
                {
                    SingleIntMessage singleIntMessage = (SingleIntMessage)msg;
                    int requestId = singleIntMessage.Value;
                    if (requestId > 0)
                    {
                        var showOptions = new ShowOptions();
                        // The registration id goes with the view as gamerSid.
                        showOptions.gamerSid = requestId.ToString();
                        showOptions.resultCallback = delegate(ShowResult result)
                        {
                            switch (result)
                            {
                                // Skipped or failed views are reported as rejected under the same
                                // id. A finished view refreshes the reward values from the server.
                                case ShowResult.Skipped:
                                case ShowResult.Failed:
                                    NetworkConnection.Instance.SendRequest(new RejectUnityAdsRequest(requestId));
                                    break;
                                case ShowResult.Finished:
                                    UpdateUnityAdsReward();
                                    break;
                            }
                        };

                        Advertisement.Show(UNITY_ADS_ZONE_ID, showOptions);
                    }
                });
        }
        else
        {
            DialogFactory.ShowErrorMessageBox("gui.dailytasks.unityads.not_found_content");
        }
    }

    private IEnumerator ShowDailyTasksProgressCoroutine()
    {
        // Waits one frame after the close handler before trying the next progress item.
        yield return null;

        ShowDailyTasksProgress();
    }

    private void OnRefuseButtonClick(int taskId, int scrollElementIndex)
    {
        var context = new ResponseCallbackContext((short) ResponseConsts.UNITY3D_REFUSE_DAILY_TASK_RESPONSE);
        // The server answers with a task that the window places at the refused task's scroll
        // position. The answer is dropped if the window has closed.
        NetworkConnection.Instance.SendRequest(context, new RefuseDailyTaskRequest(taskId), (short)ResponseConsts.UNITY3D_REFUSE_DAILY_TASK_RESPONSE, 0,
            delegate(object msg)
            {
                if (_dailyTasksWindow != null)
                {
                    var dailyTaskMessage = (DailyTaskMessage) msg;
                    _dailyTasksWindow.Refuse(scrollElementIndex, dailyTaskMessage);
                }
            });
    }

    private bool IsCanShowDailyTaskWindow(bool requestByButton)
    {
        // True for a button request, or when the current scene is one of these four locations.
        return requestByButton ||
               SceneWorkFlow.IsCurrentScene(EUnityScene.StaticLocation) ||
               SceneWorkFlow.IsCurrentScene(EUnityScene.GlobalMapLocation) ||
               SceneWorkFlow.IsCurrentScene(EUnityScene.ChaoticAnnounceLocation) ||
               SceneWorkFlow.IsCurrentScene(EUnityScene.QuestAnnounceLocation);
    }

    /// <summary>
    /// False, used when a window closes, keeps the stored progress tasks. True, used by Clear,
    /// drops them as well.
    /// </summary>
    private void ClearContext(bool resetDailyTasks)
    {
        _dailyTaskFinishedWindow = false;
        _dailyTasksWindow = null;
        _dailyTaskListResponseMessage = null;

        if (resetDailyTasks)
        {
            _complitedProgressTasks = null;
            _nonComplitedProgressTasks = null;
        }
    }

    public void Clear()
    {
        if (_dailyTasksWindow != null)
        {
            _dailyTasksWindow.Close();
        }

        ClearContext(true);
    }

    public void OpenByButton()
    {
        // Only sends the request. The window appears from OnDailyTaskListResponse, where the
        // reply's RequestByButton flag decides whether it is shown at once.
        NetworkConnection.Instance.SendRequest(new GetDailyTasksRequest());
    }
}
