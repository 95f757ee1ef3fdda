/*
 * Adds registration and forgot-password buttons to the credential dialog. InitializeDialog
 * localizes their labels and Start wires their clicks, which are passed on as events. Input
 * validation uses DialogCore's email and password check.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RequestEmailAndPasswordDialog : BaseInternalAccountCredentialDialog
{
	[SerializeField]
	protected Text RegistrationButtonText;

	[SerializeField]
	protected Button RegistrationButton;

	[SerializeField]
	protected Text ForgotPasswordButtonText;

	[SerializeField]
	protected Button ForgotPasswordButton;

	public event Action RegistrationButtonClick;

	public event Action ForgotPasswordButtonClick;

	protected override void InitializeDialog(MessageBoxShowDialogParams dialogParams)
	{
		base.InitializeDialog(dialogParams);
		ResourceStrings.LocalizeText(ForgotPasswordButtonText, "messages.confirms.emaildialog.forgotpassword");
		ResourceStrings.LocalizeText(RegistrationButtonText, "messages.confirms.emaildialog.registration");
	}

	public override void Start()
	{
		// Base setup runs before the extra listeners are added.
		base.Start();
		RegistrationButton.onClick.AddListener(OnRegistrationButtonClick);
		ForgotPasswordButton.onClick.AddListener(OnForgotPasswordButtonClick);
	}

	protected override bool ValidateInput()
	{
		return DialogCore.DefaultEmailAndPasswordValidate();
	}

	protected virtual void OnRegistrationButtonClick()
	{
		// Local copy so a handler removed mid-call cannot cause a null invocation.
		Action registrationButtonClick = this.RegistrationButtonClick;
		if (registrationButtonClick != null)
		{
			registrationButtonClick();
		}
	}

	protected virtual void OnForgotPasswordButtonClick()
	{
		Action forgotPasswordButtonClick = this.ForgotPasswordButtonClick;
		if (forgotPasswordButtonClick != null)
		{
			forgotPasswordButtonClick();
		}
	}
}
