/*
 * Adds an optional close button to the base dialog. Button clicks and closes made through the
 * shared close list both go to OnCloseButtonClicked. That method closes the dialog only if the
 * subclass allows auto-close, then raises CloseButtonClicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseModalDialogWithCloseButton<TParams> : BaseModalDialog<TParams>
{
	public Button CloseButton;

	public event Action CloseButtonClicked;

	protected virtual void Awake()
	{
		AddListeners();
	}

	public override void OnDestroy()
	{
		RemoveListeners();
		base.OnDestroy();
	}

	private void AddListeners()
	{
		if (CloseButton != null)
		{
			CloseButton.onClick.AddListener(OnCloseButtonClicked);
		}
	}

	private void RemoveListeners()
	{
		if (CloseButton != null)
		{
			CloseButton.onClick.RemoveListener(OnCloseButtonClicked);
		}
	}

	protected override void AddCloseDelegateToList()
	{
		// Registers OnCloseButtonClicked instead of Close, so a close made through the shared list
		// behaves exactly like a button click.
		ModalDialogList.DialogsCloseMethodsStack.Add(OnCloseButtonClicked);
	}

	protected override void RemoveCloseDelegateFromList()
	{
		ModalDialogList.DialogsCloseMethodsStack.Remove(OnCloseButtonClicked);
	}

	protected virtual void OnCloseButtonClicked()
	{
		// When this returns false, the dialog stays open and the CloseButtonClicked subscribers
		// must close it.
		if (IsAutoCloseDialog())
		{
			Close();
		}
		Action closeButtonClicked = this.CloseButtonClicked;
		if (closeButtonClicked != null)
		{
			closeButtonClicked();
		}
	}

	protected abstract bool IsAutoCloseDialog();
}
