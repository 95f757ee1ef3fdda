/*
 * Shows the server's daily task list as animated scrolls, lets the player refuse one task and wait
 * for a replacement, and shows an optional ad reward panel. Awake caches the elements holder, adds
 * a background screenshot component and wires the ad button. Initialize must be called before
 * Start runs, because Start plays the opening animation and sound only when Initialize found
 * tasks. A refuse click hides every refuse button, rotates that scroll, sets
 * _waitForNewRefusedTask and raises OnRefuseButtonClick. The owner then calls Refuse, which
 * refills the scroll and clears the flag; if it doesn't, a 20-second coroutine closes the window.
 */
using Transport.Messages.Common.List;
using Transport.Messages.Responses.Gui.Dailytasks;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[RequireComponent(typeof(DailyTaskSceneElementsHolder))]
public class DailyTasksWindow : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{
	/// <summary>
	/// Raised by Close while the window still exists, just before it is destroyed.
	/// </summary>
	public event Action OnClose;
	/// <summary>
	/// Arguments are the refused task id and the scroll index; Refuse takes the same index so the
	/// reply lands on the same scroll.
	/// </summary>
	public event Action<int, int> OnRefuseButtonClick;

	/// <summary>
	/// Handlers run first, so they can still read the window; Unity's Destroy removes the object at
	/// the end of the frame.
	/// </summary>
	public void Close()
	{
		FireOnClose();
		Destroy(gameObject);
	}

	/// <summary>
	/// Copying the event to a local keeps the null check and the call on the same delegate, even if
	/// a listener unsubscribes in between.
	/// </summary>
	protected virtual void FireOnClose()
	{
		var handler = OnClose;
		if (handler != null) 
		{
			handler();
		}
	}

	public event Action OnUnityAdsButtonClick;

	/// <summary>
	/// Seconds that WaitForRefuseResponse waits before closing the window.
	/// </summary>
	private const int WAIT_FOR_REFUSE_TIMEOUT = 20;

	private DailyTaskSceneElementsHolder _dailyTaskSceneElementsHolder;

	/// <summary>
	/// True from a refuse click until Refuse is called; while set, clicks on the window don't close
	/// it, and the timeout coroutine closes it.
	/// </summary>
	private bool _waitForNewRefusedTask;

	/// <summary>
	/// Set by Initialize and read by Start, so the call order matters.
	/// </summary>
	private bool _presentTasks;

	// Поля, связанные с добавлением объявления Unity 
	private Text _unityAdsDescriptionText;
	/// <summary>
	/// Created on the first UpdateRewardPanel call and reused afterwards, so later calls only
	/// change its value.
	/// </summary>
	private DialogPrice _unityAdsRewardValue;

	protected void Awake()
	{
		_dailyTaskSceneElementsHolder = GetComponent<DailyTaskSceneElementsHolder>();

		// The added screenshot component is given the holder's raw image to draw into.
		var rawImageHolder = _dailyTaskSceneElementsHolder.ScreenshotImage;
		var screenshotMaker = gameObject.AddComponent<BackgroundScreenshotMaker>();
		screenshotMaker.ScreenshotHolderRawImage = rawImageHolder;

		// Subscribed once here; the ad click only raises OnUnityAdsButtonClick.
		_dailyTaskSceneElementsHolder.UnityAdsButton.onClick.AddListener(FireUnityAdsButtonClick);
	}

	protected void Start()
	{
		// False when Initialize wasn't called yet or the list was empty, and then no animation or
		// sound plays.
		if (_presentTasks)
		{
			// Запуск анимации появления сцены
			_dailyTaskSceneElementsHolder.MainAnimator.SetTrigger("start_animation");

			PlayOpenSceneSound();
		}
	}

	public void Initialize(DailyTaskListResponseMessage dailyTaskListResponseMessage, bool taskFinishedWindow)
	{
		_dailyTaskSceneElementsHolder.HeaderText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
		// taskFinishedWindow only swaps the header key; the rest of the layout is built the same
		// way.
		string headerKey = taskFinishedWindow ? "gui.dailytasks.window.taskcomplete" : "gui.dailytasks.window.header";		
		ResourceStrings.LocalizeText(_dailyTaskSceneElementsHolder.HeaderText, headerKey);
		
		int count = dailyTaskListResponseMessage.DailyTasks.Count;
		// An empty list takes the else branch and shows the empty-list message instead of scrolls.
		_presentTasks = count > 0;
		
		if (_presentTasks)
		{
			bool newQuestVisible = false;
			// Task i goes to Scrolls[i], so the holder needs at least as many scrolls as the
			// server sends tasks.
			for (int i = 0; i < count; i++)
			{
				var taskMessage = dailyTaskListResponseMessage.DailyTasks[i];
				FillScroll(i, taskMessage, dailyTaskListResponseMessage.CanRefuse);

				// True if any task has NewTask set; a null NewTask counts as false.
				newQuestVisible = newQuestVisible || taskMessage.NewTask.GetValueOrDefault();
			}

			// Анимации
			var mainAnimator = _dailyTaskSceneElementsHolder.MainAnimator;
			// For example, three tasks set quest_count to 3.
			mainAnimator.SetInteger("quest_count", count); // Контроллирует положение свитка на сцене
			mainAnimator.SetBool("quest_new", newQuestVisible);
		}
		else
		{
			// Если нет заданий (например, их временно отключили)
			_dailyTaskSceneElementsHolder.EmptyTasksListText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
			ResourceStrings.LocalizeText(_dailyTaskSceneElementsHolder.EmptyTasksListText, "gui.dailytasks.window.emptytaskslistmessage");
			Unity3DHelper.SetActive(_dailyTaskSceneElementsHolder.EmptyTasksListText, true);
		}
	}

	/// <summary>
	/// Устанавливает активность кнопки отказа в соответствии с переданным параметром
	/// В случае невозможности отказа растягивает заголовок квеста
	/// </summary>
	/// <param name="elementsHolder"> Holder свитка, для которого осуществляется установка видимости кнопки отказа от задания </param>
	/// <param name="canRefuse"> Можно ли отказаться от заданий </param>
	private void SetRefuseButtonActive(DailyTaskSceneScrollElementsHolder elementsHolder, bool canRefuse)
	{
		// The button is hidden for canRefuse false and shown for true.
		Unity3DHelper.SetActive(elementsHolder.RefuseTaskButton, canRefuse);
		
		if (!canRefuse)
		{
			// Двигает заголовок вправо, так как кнопка отказа была удалена
			var scrollListHeaderText = (RectTransform)elementsHolder.ScrollHeaderText.transform;
			
			// This resize is not undone when the method later runs with canRefuse true, so the
			// header stays wide.
			scrollListHeaderText.sizeDelta = new Vector2(295, scrollListHeaderText.sizeDelta.y);
			scrollListHeaderText.localPosition = new Vector3(0, scrollListHeaderText.localPosition.y, scrollListHeaderText.localPosition.z);
		}
	}

	/// <summary>
	/// Called from Initialize with the server's CanRefuse flag and from Refuse with false, so a
	/// refilled scroll never gets a refuse button again.
	/// </summary>
	private void FillScroll(int scrollElementIndex, DailyTaskMessage taskMessage, bool canRefuse)
	{
		var scrollElementsHolder = _dailyTaskSceneElementsHolder.Scrolls[scrollElementIndex];

		scrollElementsHolder.ScrollHeaderText.font = VisualPrefabsHolder.Instance.BoldStandardFont;

		// Captured by the refuse listener below and sent with OnRefuseButtonClick.
		int taskId = taskMessage.TaskId;
		// assume that all dailytasks have their localized name
		ResourceStrings.LocalizeText(scrollElementsHolder.ScrollHeaderText, "dailytasks.dailytask" + taskId + ".name");
		// assume that all dailytasks have their localized description
		scrollElementsHolder.DescriptionText.font = VisualPrefabsHolder.Instance.BoldStandardFont;
		ResourceStrings.LocalizeText(scrollElementsHolder.DescriptionText, "dailytasks.dailytask" + taskId + ".description");

		var rewardImgGameObject = scrollElementsHolder.RewardImage.gameObject;

		scrollElementsHolder.RewardText.font = VisualPrefabsHolder.Instance.BoldArialFont;

		// A currency reward wins over a thing reward; with neither, the reward image and text keep
		// whatever they showed before.
		var currencyMessage = taskMessage.CurrencyReward;
		if (currencyMessage != null)
		{
			// Value1 is read as the currency type and Value2 as the amount; an unlisted type
			// leaves the sprite as it was, but the hint and amount are still set.
			switch ((ECurrencyType)currencyMessage.Value1)
			{
				case ECurrencyType.Talls:
					scrollElementsHolder.RewardImage.sprite = _dailyTaskSceneElementsHolder.CurrencyTallSprite;
					break;
				case ECurrencyType.Gold:
					scrollElementsHolder.RewardImage.sprite = _dailyTaskSceneElementsHolder.CurrencyGoldSprite;
					break;
				case ECurrencyType.Artcrystal:
					scrollElementsHolder.RewardImage.sprite = _dailyTaskSceneElementsHolder.CurrencyArtCrystallSprite;
					break;
			}

			HintManager.InitHint(rewardImgGameObject, EHintType.CURRENCY, currencyMessage.Value1);
			scrollElementsHolder.RewardText.text = "" + currencyMessage.Value2;
		}
		else if (taskMessage.ThingReward != null)
		{
			var thingRewardMessage = taskMessage.ThingReward;

			Sprite thingSprite = null;
			// Names are compared trimmed and lower-cased, and the first match is used.
			foreach (var sprite in _dailyTaskSceneElementsHolder.ThingSprites)
			{
				if (sprite.name.Trim().ToLower().Equals(thingRewardMessage.Image.Trim().ToLower()))
				{
					thingSprite = sprite;
					break;
				}
			}

			if (thingSprite != null)
			{
				scrollElementsHolder.RewardImage.sprite = thingSprite;
			}
			// With no matching sprite the reward image is hidden rather than left showing an old
			// sprite.
			Unity3DHelper.SetActive(scrollElementsHolder.RewardImage, thingSprite != null);

			int thingId = thingRewardMessage.ThingId;
			HintManager.InitHint(rewardImgGameObject, EHintType.THING, thingId);

			// A null quantity, 0 or 1 shows "1"; 3 shows "3".
			var reward = thingRewardMessage.Quantity.GetValueOrDefault();
			scrollElementsHolder.RewardText.text = "" + (reward > 1 ? reward : 1);
		}

		scrollElementsHolder.ProgressText.font = VisualPrefabsHolder.Instance.BoldArialFont;
		// For example, Counter 2 and MaxCounter 5 show "2/5".
		scrollElementsHolder.ProgressText.text = taskMessage.Counter + "/" + taskMessage.MaxCounter;

		if (canRefuse)
		{
			// Clears earlier listeners so refilling this scroll doesn't stack several refuse
			// handlers on one button.
			scrollElementsHolder.RefuseTaskButton.onClick.RemoveAllListeners();
			
			// Обработка нажатия кнопки отказа от задания, запускается анимация, устанавливается флаг ожидания ответа
			scrollElementsHolder.RefuseTaskButton.onClick.AddListener(delegate
															   {
																	// Не может быть нажатой кнопок из нескольких свитков
																	foreach (var otherScrollElementsHolder in _dailyTaskSceneElementsHolder.Scrolls)
																	{
																		SetRefuseButtonActive(otherScrollElementsHolder, false);
																	}
																   
																   _dailyTaskSceneElementsHolder.MainAnimator.
																		SetBool(GetScrollRotateAnimationParam(scrollElementIndex), true);
																   
																   // The flag is set and the timeout started before the
																   // event fires, so if a handler calls Refuse at once,
																   // the flag is already cleared when the coroutine
																   // checks it.
																   _waitForNewRefusedTask = true;
																   StartCoroutine(WaitForRefuseResponse());
																   FireRefuseButtonClick(taskId, scrollElementIndex);
															   });
		}
		
		SetRefuseButtonActive(scrollElementsHolder, canRefuse);		
	}

	/// <summary>
	/// Ожидает ответ от сервера в течении WAIT_FOR_REFUSE_TIMEOUT секунд, в противном случае закрывает окно квестов.
	/// </summary>
	/// <returns></returns>
	private IEnumerator WaitForRefuseResponse()
	{
		// Unity waits in scaled game time, so a zero timeScale would stall this wait.
		yield return new WaitForSeconds(WAIT_FOR_REFUSE_TIMEOUT);
		if (_waitForNewRefusedTask)
		{
			// Closes only if no Refuse call arrived during the wait.
			Close();
		}
	}

	private void FireRefuseButtonClick(int taskId, int scrollElementIndex)
	{
		var handler = OnRefuseButtonClick;
		if (handler != null) 
		{
			handler(taskId, scrollElementIndex);
		}
	}

	/// <summary>
	/// Переводит элемент в неактивное состояние
	/// </summary>
	/// <param name="scrollElementIndex"></param>
	public void Refuse(int scrollElementIndex, DailyTaskMessage taskMessage)
	{
		// Если кнопка отрицания была нажата, то необходимо заполнить скроллы новыми заданиями
		if (taskMessage.TaskId > 0)
		{
			// A TaskId of 0 or below leaves the old content and only turns the scroll back; either
			// way the refuse buttons hidden by the click stay hidden.
			FillScroll(scrollElementIndex, taskMessage, false);
		}
		
		// Запуск анимации отказа от задания
		_dailyTaskSceneElementsHolder.MainAnimator.SetBool(GetScrollRotateAnimationParam(scrollElementIndex), false);
		
		// Clearing the flag lets a running timeout coroutine end without closing and lets clicks
		// close the window again.
		_waitForNewRefusedTask = false;
	}

	#region Работа с Unity ADS

	/// <summary>
	/// Обновляет состояние кнопки вызова Unity Ads
	/// </summary>
	/// <param name="thingId"></param>
	/// <param name="quantity"></param>
	public void UpdateUnityAdsButton(int thingId, int quantity)
	{
		// A quantity of 0 or below hides the whole ad canvas, but the text and panel made earlier
		// are kept.
		if (quantity > 0)
		{
			// Показываем кнопку с наградой
			PrepareUnityAdsDescriptionText();
			// The description is created before the reward panel, so it comes first under the same
			// parent.
			UpdateRewardPanel(thingId, quantity);
			Unity3DHelper.SetActive(_dailyTaskSceneElementsHolder.UnityAdsButtonCanvas, true);
		}
		else
		{
			// Скрываем кнопку
			Unity3DHelper.SetActive(_dailyTaskSceneElementsHolder.UnityAdsButtonCanvas, false);
		}
	}

	/// <summary>
	/// thingId is only read when the panel is first made; later calls just pass the new quantity to
	/// UpdateValue.
	/// </summary>
	private void UpdateRewardPanel(int thingId, int quantity)
	{
		if (_unityAdsRewardValue == null)
		{
			// Если панель ещё не создана, создаём
			_unityAdsRewardValue = Instantiate(VisualPrefabsHolder.Instance.BigDialogPrice).GetComponent<DialogPrice>();

			// Устанавливаем изображение (в зависимости от типа награды)
			if (thingId == 1100)
			{
				// Это золотые сферы
				_unityAdsRewardValue.InitializeAsGoldOrb(quantity, null);
				// worldPositionStays false keeps the prefab's local layout values under the new
				// parent.
				_unityAdsRewardValue.transform.SetParent(_dailyTaskSceneElementsHolder.UnityAdsDescriptionHolder, false);

				var currencyHint = _unityAdsRewardValue.gameObject.AddComponent<HintHolder>();
				currencyHint.HintType = EHintType.CURRENCY;
				currencyHint.Id = 7;
			}
		}
		else
		{
			_unityAdsRewardValue.UpdateValue(quantity);
		}
	}

	/// <summary>
	/// Добавляет в правую панель описание кнопки Unity Ads
	/// </summary>
	private void PrepareUnityAdsDescriptionText()
	{
		// Created and localized once; later calls leave it as it is.
		if (_unityAdsDescriptionText == null)
		{
			_unityAdsDescriptionText = Instantiate(VisualPrefabsHolder.Instance.DialogH2TextDarkFon).GetComponent<Text>();
			ResourceStrings.LocalizeText(_unityAdsDescriptionText, "gui.dailytasks.unityads.description");	
			_unityAdsDescriptionText.alignment = TextAnchor.MiddleRight;

			var unityAdsDescriptionTextLayoutElement = _unityAdsDescriptionText.gameObject.AddComponent<LayoutElement>();
			// A flexible width of 1 lets a layout group on the parent give this text the spare
			// width beside the reward panel.
			unityAdsDescriptionTextLayoutElement.flexibleWidth = 1;

			_unityAdsDescriptionText.transform.SetParent(_dailyTaskSceneElementsHolder.UnityAdsDescriptionHolder, false);
		}
	}

	protected virtual void FireUnityAdsButtonClick()
	{
		var handler = OnUnityAdsButtonClick;
		if (handler != null) 
		{
			handler();
		}
	}

	#endregion

	public void OnPointerClick(PointerEventData eventData)
	{
		// A tap anywhere on the window closes it, unless a refusal is pending or an ad is showing.
		if (!_waitForNewRefusedTask && !Advertisement.isShowing)
		{
			Close();
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
	}

	public void OnPointerUp(PointerEventData eventData)
	{
	}

	private void PlayOpenSceneSound()
	{
		// The clip is looked up under "dailyquests" and handed to an added BaseSound component.
		var soundManager = DependencyContainer.GetContainer().Resolve<DifferentSmallSoundManager>();
		var openSceneAudioClip = soundManager.GetData("dailyquests");
		var baseSound = gameObject.AddComponent<BaseSound>();
		baseSound.sound = openSceneAudioClip;
	}

	private string GetScrollRotateAnimationParam(int scrollElementIndex)
	{
		// Index 0 gives "scroll1_rotate", so animator parameters count from 1.
		return "scroll" + (scrollElementIndex + 1) + "_rotate";
	}
}
