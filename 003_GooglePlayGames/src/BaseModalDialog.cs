/*
 * Shows a modal dialog only once two flags are both set: a show was requested through Show, and
 * the background screenshot is ready or not needed. InitializeDialogWithoutShow either subscribes
 * to the screenshot maker's event or marks the screenshot ready at once, then calls the subclass's
 * InitializeDialog. Show records the canvas type. InternalShowDialog runs from both paths and acts
 * only when both flags hold. Calling Show first means the dialog appears inside
 * InitializeDialogWithoutShow, before InitializeDialog has run. Destroying the dialog unregisters
 * its close delegate, releases its canvas and raises OnDialogDestroy.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class BaseModalDialog<TParams> : MonoBehaviour, IDialog, IPointerDownHandler
{
	private ECanvasType _canvasType;

	private GameObject _canvasGameObject;

	/// <summary>
	/// Set in Start, so a Close that comes before Start destroys nothing.
	/// </summary>
	private GameObject _thisGameObjectForCloseCheck;

	private bool _needShow;

	private bool _screenshotInitialized;

	private BackgroundScreenshotMaker _backgroundScreenshotMaker;

	public event Action OnDialogDestroy;

	public virtual void Start()
	{
		_thisGameObjectForCloseCheck = base.gameObject;
		// Zero offsets make the rect match its anchor area, so with stretched anchors the dialog
		// fills its parent.
		RectTransform rectTransform = (RectTransform)base.transform;
		rectTransform.offsetMin = Vector2.zero;
		rectTransform.offsetMax = Vector2.zero;
	}

	public void ShowDialog(TParams initializeParams, ECanvasType canvasType)
	{
		InitializeDialogWithoutShow(initializeParams);
		Show(canvasType);
	}

	public void InitializeDialogWithoutShow(TParams initializeParams)
	{
		// If subclasses ask for a screenshot but provide no maker, the screenshot counts as ready
		// and the dialog is not blocked.
		if (IsNeedBackgroundScreenshotMaker())
		{
			_backgroundScreenshotMaker = GetBackgroundScreenshotMaker();
			if (_backgroundScreenshotMaker != null)
			{
				_backgroundScreenshotMaker.OnScreenshotInitialized += OnScreenshotInitialized;
			}
			else
			{
				OnScreenshotInitialized();
			}
		}
		else
		{
			OnScreenshotInitialized();
		}
		InitializeDialog(initializeParams);
	}

	protected virtual bool IsNeedBackgroundScreenshotMaker()
	{
		return false;
	}

	protected virtual BackgroundScreenshotMaker GetBackgroundScreenshotMaker()
	{
		return null;
	}

	protected virtual void ReleaseBackgroundScreenshotMaker(BackgroundScreenshotMaker backgroundScreenshotMaker)
	{
	}

	private void OnScreenshotInitialized()
	{
		_screenshotInitialized = true;
		InternalShowDialog();
	}

	public void Show(ECanvasType canvasType)
	{
		_needShow = true;
		_canvasType = canvasType;
		InternalShowDialog();
	}

	private void InternalShowDialog()
	{
		// Whichever of Show or the screenshot callback comes second triggers the actual display.
		if (_screenshotInitialized && _needShow)
		{
			Canvas canvas = CanvasFactory.GenerateCanvas(_canvasType);
			_canvasGameObject = canvas.gameObject;
			// The canvas's parent must carry a CanvasGroup that has a
			// CanvasGroupVisibilityChanger, which is used on the last line to reveal the dialog.
			CanvasGroup component = canvas.transform.parent.GetComponent<CanvasGroup>();
			Transform dialogParent = GetDialogParent(component, canvas);
			base.transform.SetParent(dialogParent, false);
			// Makes the dialog the last child so it draws above earlier siblings on the same
			// canvas.
			base.transform.SetAsLastSibling();
			AddCloseDelegateToList();
			DoBeforeShowDialogModification(component, canvas);
			component.GetComponent<CanvasGroupVisibilityChanger>().Show();
		}
	}

	protected virtual Transform GetDialogParent(CanvasGroup canvasGroup, Canvas canvas)
	{
		return canvas.transform;
	}

	protected virtual void DoBeforeShowDialogModification(CanvasGroup canvasGroup, Canvas canvas)
	{
	}

	protected virtual void AddCloseDelegateToList()
	{
		// Appends to the shared list; OnDestroy removes the same delegate, so each shown dialog
		// has one entry while it lives.
		ModalDialogList.DialogsCloseMethodsStack.Add(Close);
	}

	protected virtual void RemoveCloseDelegateFromList()
	{
		ModalDialogList.DialogsCloseMethodsStack.Remove(Close);
	}

	public virtual void OnDestroy()
	{
		RemoveCloseDelegateFromList();
		// Returns the canvas obtained from CanvasFactory in InternalShowDialog for this canvas
		// type.
		CanvasFactory.ReleaseCanvas(_canvasType, _canvasGameObject);
		FireDialogDestroy();
	}

	/// <summary>
	/// Destroying the GameObject leads Unity to call OnDestroy, which does the unregistering and
	/// canvas release; this method only adds the screenshot maker release.
	/// </summary>
	public virtual void Close()
	{
		if (_thisGameObjectForCloseCheck != null)
		{
			UnityEngine.Object.Destroy(_thisGameObjectForCloseCheck);
		}
		if (_backgroundScreenshotMaker != null)
		{
			ReleaseBackgroundScreenshotMaker(_backgroundScreenshotMaker);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		// Makes the dialog the EventSystem's selected object whenever it is pressed.
		EventSystem.current.SetSelectedGameObject(base.gameObject, eventData);
	}

	protected void FireDialogDestroy()
	{
		// Copies the event to a local first so the null check and the call see the same delegate.
		Action onDialogDestroy = this.OnDialogDestroy;
		if (onDialogDestroy != null)
		{
			onDialogDestroy();
		}
	}

	protected abstract void InitializeDialog(TParams dialogParams);
}
