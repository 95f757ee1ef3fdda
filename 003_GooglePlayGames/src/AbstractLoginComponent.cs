/*
 * Base for login panels: Show and Hide toggle the component's object, subclasses raise button and
 * email-credential events through the protected Fire methods, and receive the credential check's
 * outcome through SetEmailAcountAuthorizationResult.
 */
using System;

using UnityEngine;

public abstract class AbstractLoginComponent : MonoBehaviour
	{
		public event Action<ELoginComponentButton> OnLoginButtonClick;
		public event Action<string, string, bool> OnEmailAcountAuthorization;

		public virtual void Show()
			{
				Unity3DHelper.SetActive(this, true);
			}

		public virtual void Hide()
			{
				Unity3DHelper.SetActive(this, false);
			}

		public abstract void SetEmailAcountAuthorizationResult(bool success);

		protected virtual void FireLoginButtonClick(ELoginComponentButton obj)
			{
				// Copying the delegate first keeps an unsubscribe between check and call from
				// invoking null.
				var handler = OnLoginButtonClick;
				if (handler != null)
					handler(obj);
			}

		protected virtual void FireEmailAcountAuthorization(string login, string password, bool stayLogged)
			{
				var handler = OnEmailAcountAuthorization;
				if (handler != null)
					handler(login, password, stayLogged);
			}
	}
