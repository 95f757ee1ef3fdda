/*
 * Drives the daily bonus chest screen through two steps, reacting to animation events from the
 * chests and camera animators. Awake wires five chest objects, the screen click handler, both
 * animators' event callbacks and the header styling, and Start runs Step1, which shows the
 * captions, the day calendar and the camera. The end_position animation event puts a preview item
 * into each chest and arms the screen click. That click runs Step2, which keeps only the current
 * day's chest and moves the camera to it. A later chest_open event opens that chest, and when its
 * inner animation finishes a get button appears whose click calls Close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;



/// <summary>
/// Управляет показом окошка ежедневного бонуса. Инициализацию выполняет контроллер DailyBonusController
/// </summary>
public class DailyBonusWindow : MonoBehaviour
{
    #region Private variables

    private DifferentSmallSoundManager _differentSmallSoundManager;
    private Animator _mainChestsAnimator;
    private Animator _cameraAnimator;
    private DayProgressPanel _dayProgressPanel;
    private Transform _dayContainer;
    private Text _headerCaption1, _headerCaption2;
    private Canvas _uiCanvas;
    private Transform _getThingsButtonContainer;

    /// <summary>
    /// Backing field for CurrentDay; days run from 1 to 5, matching the five chests.
    /// </summary>
    private int _currentday;
    
    /// <summary>
    /// Готов к 2 шагу
    /// </summary>
    private bool _readyForStep2;

    /// <summary>
    /// The five chests in path order chest_1 to chest_5; index i holds the chest for day i+1.
    /// </summary>
    private DailyBonusChest[] _chests;

    #endregion //Private variables

    #region Properties

    /// <summary>
    /// Событие закрытия диалога
    /// </summary>
    public event Action DialogCloseEvent;
    
    /// <summary>
    /// То, что будет предоставлено для выбора.
    /// </summary>
    public List<ChestThingData> PreviewChestThings { get; set; }

    /// <summary>
    /// То, что содержится в сундуке.
    /// </summary>
    public List<ChestThingData> CurrentChestThings { get; set; }

    /// <summary>
    /// Текущий день
    /// </summary>
    public int CurrentDay
    {
        set
        {
            _currentday = value;
            // Also forwarded to the day panel, which is created in Awake, so CurrentDay can only
            // be set after Awake has run.
            _dayProgressPanel.CurrentDay = value;
        }
        get
        {
           return _currentday;
        }
    }

    #endregion //Properties

    #region Protected and private methods  

    /// <summary>
    /// Закрывает окошко. Должен быть вызван контроллером при выборе предмета в сундуке
    /// </summary>
    public void Close()
    {
        // Subscribers are notified before the sort order is released and the window destroyed.
        if(DialogCloseEvent!=null)
        {
            DialogCloseEvent();
        }
        // Gives back the BlockScreen sort order taken in Awake.
        CanvasFactory.ReleaseCanvasSortOrder(ECanvasType.BlockScreen);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Подготавливает сундук
    /// </summary>
    /// <param name="path">Путь к объекту сундука</param>
    /// <returns></returns>
    private DailyBonusChest PrepareChest(string path)
    {
        // transform.Find returns null for a missing path, so a wrong path throws here when
        // gameObject is read.
        GameObject chestObject = transform.Find(path).gameObject;
        DailyBonusChest chest = chestObject.AddComponent<DailyBonusChest>();
        return chest;
    }

    protected void Awake()
    {
        _differentSmallSoundManager = DependencyContainer.GetContainer().Resolve<DifferentSmallSoundManager>();
        // Order matters: GetChestByCurrentDay and the end_position event index this array by day
        // and by preview position.
        _chests = new DailyBonusChest[]               
                  { PrepareChest("chests/chestAnim/chest_1")
                    ,PrepareChest("chests/chestAnim/chest_2")
                    ,PrepareChest("chests/chestAnim/chest_3")
                    ,PrepareChest("chests/chestAnim/chest_4")
                    ,PrepareChest("chests/chestAnim/chest_5")
                  };

        this.gameObject.AddComponent<ButtonClickSound>();
        // Нажатие на экран
        this.gameObject.AddComponent<EventSystemPointerClickCallback>().OnClick += OnScreenClick;

        // Анимация сундуков
        _mainChestsAnimator = transform.Find("chests/chestAnim").GetComponent<Animator>();
        // Both animators report into the same handler, which switches only on the event's string,
        // so either animator can raise any of the handled events.
        _mainChestsAnimator.GetComponent<AnimationEventCallback>().OnAnimationEvent += OnMainChestsAnimationEvent;

        // Анимация камеры
        _cameraAnimator = transform.Find("chests/Chests Camera").GetComponent<Animator>();
        _cameraAnimator.GetComponent<AnimationEventCallback>().OnAnimationEvent += OnMainChestsAnimationEvent;

        RawImage background = transform.Find("chests/Chests Camera/ScreenShotCanvas/ScreenShot").GetComponent<RawImage>();
        // The screenshot maker is given the RawImage under the chests camera to hold its picture.
        BackgroundScreenshotMaker backgroundScreenshot = this.gameObject.AddComponent<BackgroundScreenshotMaker>();
        backgroundScreenshot.ScreenshotHolderRawImage = background;

        var uiObject = transform.Find("DailyBonusUICanvas");
        _uiCanvas = uiObject.GetComponent<Canvas>();

        _uiCanvas.gameObject.AddComponent<GraphicRaycaster>();
        _uiCanvas.gameObject.SetActive(true);
        // The sort order taken here must be returned through ReleaseCanvasSortOrder, which Close
        // does.
        _uiCanvas.sortingOrder = CanvasFactory.GetCanvasSortOrder(ECanvasType.BlockScreen);
        // Надпись
        Transform chestPanel = uiObject.Find("chestsPanel");
        GameObject chestsPanel = chestPanel.gameObject;
        _dayProgressPanel = chestsPanel.AddComponent<DayProgressPanel>();
        _dayContainer = chestPanel.Find("DayContainer").transform;
        _headerCaption1 = chestPanel.Find("HeaderContainer/headerText").GetComponent<Text>();
        _headerCaption2 = chestPanel.Find("headerText2").GetComponent<Text>();

        // Кнопка получить
        _getThingsButtonContainer = uiObject.Find("GetThingsButtonContainer");

        // The calendar stays hidden until Step1 turns it on from Start.
        _dayContainer.gameObject.SetActive(false);

        _headerCaption1.font = VisualPrefabsHolder.Instance.BoldStandardFont;
        _headerCaption2.font = VisualPrefabsHolder.Instance.BoldStandardFont;

        // Both header captions get the same gold gradient and outline.
        Color bottomColor = new Color32(0x8f,0x73,0x2f,0xff); 
        Color topColor = new Color32(0xff,0xf3,0xcc,0xff);
        Color outlineColor = new Color(0,0,0,188);
        Gradient gradient = _headerCaption1.gameObject.AddComponent<Gradient>();
        gradient.bottomColor = bottomColor;
        gradient.topColor = topColor;
        Outline outline = _headerCaption1.gameObject.AddComponent<Outline>();
        outline.effectColor = outlineColor;
        gradient = _headerCaption2.gameObject.AddComponent<Gradient>();
        gradient.bottomColor = bottomColor;
        gradient.topColor = topColor;
        outline = _headerCaption2.gameObject.AddComponent<Outline>();
        outline.effectColor = outlineColor;
    }

    #region Step 1

    /// <summary>
    /// 1 шаг, показ окна.
    /// 
    /// действия: 
    /// 1) выставить надписи
    /// 2) показать календарик и задник
    /// 3) ждать 2 шага 
    /// </summary>
    private void Step1()
    {        
        _headerCaption1.text = ResourceStrings.GetString("messages.dailybonuswindow.step1caption1");
        _headerCaption2.text = ResourceStrings.GetString("messages.dailybonuswindow.step1caption2");
        _uiCanvas.enabled = true;
        _cameraAnimator.GetComponent<Camera>().enabled = true;
        _dayContainer.gameObject.SetActive(true);
        // Clicks are ignored until the end_position animation event sets this back to true.
        _readyForStep2 = false;
    }

    /// <summary>
    /// Щелчек по экрану
    /// </summary>
    /// <param name="pointerEventData"></param>
    private void OnScreenClick(PointerEventData pointerEventData)
    {
        // Step2 runs at most once per arming: the flag is cleared right after, so further clicks
        // do nothing.
        if(_readyForStep2)
        {
            Step2();
            _readyForStep2=false;
        }
    }

    #endregion //Step1

    #region Step 2

    /// <summary>
    /// 2 шаг, остается только сундук текущего дня
    /// 
    /// действия:
    /// 1) меняется надпись
    /// 2) скрывается календарик
    /// 3) скрываются предметы и остальные сундуки
    /// 4) меняется позиция камеры
    /// </summary>
    private void Step2()
    {
        _headerCaption1.text = ResourceStrings.GetString("messages.dailybonuswindow.step3caption1");
        _headerCaption2.text = ResourceStrings.GetString("messages.dailybonuswindow.step3caption2");
        Unity3DHelper.SetActive(_dayContainer, false);
        // Valid only for CurrentDay 1 to 5; for example day 3 keeps _chests[2].
        DailyBonusChest currentDayChest = GetChestByCurrentDay();
        currentDayChest.Selected = false;
        // Every chest's preview item is hidden, so each must already have a ChestInside from
        // end_position; all chests but the current one are deactivated.
        foreach (DailyBonusChest chest in _chests)
        {
            chest.ChestInside.HidePreviewThing();
            if(!ReferenceEquals(chest, currentDayChest))
            {
                Unity3DHelper.SetActive(chest, false);
            }
        }
        // The camera animator's camPos parameter takes the day number itself, 1 to 5.
        _cameraAnimator.SetInteger("camPos", CurrentDay);
    }

    #endregion //Step2

    /// <summary>
    /// Получена анимация события на аниматоре с сундуками.
    /// </summary>
    /// <param name="animationEvent"></param>
    private void OnMainChestsAnimationEvent(AnimationEvent animationEvent)
    {
        // Events are told apart only by stringParameter; unknown strings are ignored.
        switch (animationEvent.stringParameter)
        {
            case "end_rotate":
                // Rotation is stopped only once both lists have been set; until then end_rotate
                // does nothing here.
                if(PreviewChestThings != null && CurrentChestThings != null)
                {
                    _mainChestsAnimator.SetTrigger("stop_rotate");
                }
                break;
            case "start_position":
                _cameraAnimator.SetTrigger("cam_def");
                break;
            case "end_position":
                // Preview i goes into _chests[i], so the list may hold at most five items; for
                // example three previews fill chest_1 to chest_3.
                int count = PreviewChestThings.Count;
                for (int i = 0; i < count; i++)
                {
                    InstantiateChestInside(_chests[i], PreviewChestThings[i]);
                }
                // Marking the current chest and arming the flag lets the next screen click move on
                // to Step2.
                GetChestByCurrentDay().Selected = true;
                _readyForStep2 = true;
                break;
            case "chest_open":
                DailyBonusChest currenDayChest = GetChestByCurrentDay();
                // The sound is attached before the chest opens; the contents come from
                // CurrentChestThings, not from the previews.
                PlaySelectChestSound(currenDayChest);
                currenDayChest.CurrentChestThings = CurrentChestThings;
                currenDayChest.Open();
                break;
        }        
    }

    protected void Start()
    {        
        // Start runs after Awake, so every reference Step1 uses is already in place.
        Step1();        
    }

    /// <summary>
    /// Воспроизводит звук выбора сундука
    /// </summary>
    /// <param name="chest">Сундук</param>
    private void PlaySelectChestSound(DailyBonusChest chest)
    {
        AudioClip audioClip = _differentSmallSoundManager.GetData("chest_open");
        // Each call adds a fresh BaseSound with the chest_open clip to the chest object.
        BaseSound baseSound = chest.gameObject.AddComponent<BaseSound>();
        baseSound.sound = audioClip;
    }

    /// <summary>
    /// Создает объект сундука
    /// </summary>
    /// <param name="visibleThingData">Объект для отображения в сундуке</param>
    private void InstantiateChestInside(DailyBonusChest chest, ChestThingData visibleThingData)
    {
        Transform chestTransform = chest.transform;
        GameObject chestInsideObject = Instantiate(VisualPrefabsHolder.Instance.ChestInsidePrefab);
        ChestInside chestInside = chestInsideObject.GetComponent<ChestInside>();
        chestInside.TextCanvas = _uiCanvas;
        chestInside.ChestCamera = _cameraAnimator.GetComponent<Camera>();
        chestInside.transform.SetParent(chestTransform);
        // The inside object is parented to the chest and placed 0.02 units above the chest's world
        // position.
        chestInside.transform.position = new Vector3(chestTransform.position.x, chestTransform.position.y + 0.02f, chestTransform.position.z);
        chestInside.ShowPreviewThing(visibleThingData);
        // When the inside's animation finishes, the get button is shown after a short delay.
        chestInside.OnAnimationFinished += () =>
        {
            StartCoroutine(ShowCloseButton());            
        };
        chest.ChestInside = chestInside;
    }

    /// <summary>
    /// Создает и отображает кнопку "получить"
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowCloseButton()
    {
        // Waits half a second of scaled game time before building the button.
        yield return new WaitForSeconds(0.5f);
        var getThingsButton = Instantiate(VisualPrefabsHolder.Instance.DefaultButtonPrefab).GetComponent<Button>();
        getThingsButton.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(300,65);
        // worldPositionStays false makes the button take its layout from the container instead of
        // keeping its world position.
        getThingsButton.transform.SetParent(_getThingsButtonContainer.transform, false);
        // Clicking the button closes and destroys the whole window.
        getThingsButton.onClick.AddListener(Close);
        // The label is read from the button's first child.
        getThingsButton.transform.GetChild(0).GetComponent<Text>().text = ResourceStrings.GetString("messages.dailybonuswindow.getthing");
    }

    /// <summary>
    /// Возвращает объект сундука для текущего дня
    /// </summary>
    /// <returns></returns>
    private DailyBonusChest GetChestByCurrentDay()
    {
        // Maps day to array index: day 1 is _chests[0], day 5 is _chests[4]; any other day is out
        // of range.
        return _chests[CurrentDay-1];
    }

    #endregion //Protected and private methods
}
