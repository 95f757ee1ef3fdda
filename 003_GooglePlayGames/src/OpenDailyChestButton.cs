/*
 * Counts down five minutes of real time on a chest button and then opens it. FixedUpdate shows the
 * full time on its first call, then refreshes the label about once a second from the time taken in
 * Awake, and calls OpenChest when less than half a second remains. The last label text and the
 * opened flag are static, so other code can read them through GetRestSeconds and IsOpened without
 * an instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class OpenDailyChestButton : MonoBehaviour
{
    private const float OPEN_DELAY_TIME_IN_SECOND = 300.0f; // 5 минут    

    private Animator _animator;
    private Button _button;
    private Text _timerText;

    private float _startTime;
    private float _lastRefreshTime;

    /// <summary>
    /// Shared by all instances; null until the first refresh.
    /// </summary>
    private static string _restSecondsStr = null;
    /// <summary>
    /// Static and reset to false by each Awake, so the most recently awakened button decides what
    /// IsOpened reports.
    /// </summary>
    private static bool _opened;

    public bool TimerStarted { get; set; }

    public Button.ButtonClickedEvent OnClick
    {
        get
        {
            return _button.onClick;
        }
        set
        {
            // Setting replaces the button's whole event object, so listeners added to the old one
            // no longer fire.
            _button.onClick = value;
        }
    }

    private HintHolder _hintHolder;

    #region Monobehaviour methods

    protected void Awake()
    {
        Transform buttonTransform = transform.GetChild(0);
        _animator = buttonTransform.GetComponent<Animator>();
        _button = buttonTransform.GetComponent<Button>();
        _timerText = buttonTransform.GetComponentInChildren<Text>();
        _timerText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
        buttonTransform.gameObject.AddComponent<ButtonClickSound>();
        // Real time since startup, unaffected by Time.timeScale, is the countdown base.
        _startTime = Time.realtimeSinceStartup;
        _lastRefreshTime = 0.0f;
        _opened = false;
        TimerStarted = false;
        _hintHolder = HintManager.InitHint(buttonTransform.gameObject, EHintType.CHEST, 0, 0);
        Unity3DHelper.ModifyCanvasByCurrentPlatform(GetComponent<Canvas>());
    }

    /// <summary>
    /// Обновляет таймер открытия сундука
    /// </summary>
    protected void FixedUpdate()
    {
        if(!_opened)
        {
            if(TimerStarted)
            {
                float curruntTime = Time.realtimeSinceStartup;
                // Remaining time counts from Awake; for example 125.4 seconds after Awake leaves
                // 174.6 seconds.
                float restTimeInSeconds = OPEN_DELAY_TIME_IN_SECOND-(curruntTime - _startTime);                
                if(restTimeInSeconds>=0.5f) // если осталось не меньше полсекунды
                {
                    // Since _lastRefreshTime starts at 0, the label updates at most once per real
                    // second.
                    if(curruntTime - _lastRefreshTime >= 1.0f)
                    {
                        RefreshTimerText(restTimeInSeconds);                                            
                        _lastRefreshTime = curruntTime;
                    }
                }
                else
                {
                    OpenChest();
                }
            }
            else
            {
                // The first call shows the full 5 : 00 and starts the countdown without computing
                // elapsed time.
                RefreshTimerText(OPEN_DELAY_TIME_IN_SECOND);                                            
                TimerStarted = true;
            }
        }
    }

    #endregion //Monobehaviour methods

    #region Private methods
    /// <summary>
    /// Обновляет текст
    /// </summary>
    /// <param name="restSeconds">Количество секунд, оставшихся до конца таймера</param>
    private void RefreshTimerText(float restSeconds)
    {
        TimeSpan time = TimeSpan.FromSeconds(restSeconds);
        int minutes = time.Minutes;
        int seconds = time.Seconds;        
        // For example 174.6 seconds gives 2 minutes 54 seconds, shown as "2 : 54"; when both parts
        // are zero the old text stays.
        if(minutes > 0 || seconds > 0)
        {
            _restSecondsStr = string.Format("{0:D1} : {1:D2}", minutes, seconds);
            _timerText.text = _restSecondsStr;
        }
    }


    public static string GetRestSeconds()
    {
        return _restSecondsStr;
    }

    public static bool IsOpened()
    {
        return _opened;
    }

    /// <summary>
    /// Открывает сундук
    /// </summary>
    private void OpenChest()
    {        
        // Setting the flag first keeps FixedUpdate from running the countdown again.
        _opened = true;
        Destroy(_hintHolder);
        Unity3DHelper.SetActive(_timerText, false);
        _animator.SetBool("open", true);
        _button.interactable = true;
    }
    #endregion
}
