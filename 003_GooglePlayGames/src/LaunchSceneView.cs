/*
 * Launch screen that puts one facade over its child panels: the updater, login and
 * character-selector events are forwarded straight to those components, and its methods switch
 * which panel or loading overlay is visible. Callers subscribe here, then drive the screen through
 * Loading, EndLoading, the login show and hide calls, and SelectCharacters.
 */
using System;

using Transport.Messages.Responses.Authentication;

using UnityEngine;
using UnityEngine.UI;

public class LaunchSceneView : MonoBehaviour
	{
		/// <summary>
		/// These accessors store nothing on this object; handlers go onto the serialized child
		/// component, so that field must be assigned before anyone subscribes or unsubscribes.
		/// </summary>
		public event Action OnUpdateSuccessFinished
			{
				add { GameUpdaterComponent.OnUpdateSuccessFinished += value; }
				remove { GameUpdaterComponent.OnUpdateSuccessFinished -= value; }
			}

		public event Action<ELoginComponentButton> OnLoginButtonClick
			{
				add { LoginComponent.OnLoginButtonClick += value; }
				remove { LoginComponent.OnLoginButtonClick -= value; }
			}

		public event Action<string, string, bool> OnEmailAcountAuthorization
			{
				add { LoginComponent.OnEmailAcountAuthorization += value; }
				remove { LoginComponent.OnEmailAcountAuthorization -= value; }
			}

		public event Action<int> OnCharacterSelected
			{
				add { CharacterSelectorComponent.OnCharacterSelected += value; }
				remove { CharacterSelectorComponent.OnCharacterSelected -= value; }
			}


		public event Action OnNewCharacterCreate
			{
				add { CharacterSelectorComponent.OnNewCharacterCreate += value; }
				remove { CharacterSelectorComponent.OnNewCharacterCreate -= value; }
			}

		public event Action OnSettingsButtonClick;

		[SerializeField]
		protected Canvas Canvas;

        [SerializeField]
		protected Transform ConnectControls;

		[SerializeField]
		protected AbstractLoginComponent LoginComponent;

		[SerializeField]
		protected CharacterSelectorComponent CharacterSelectorComponent;

		[SerializeField]
		protected GameUpdaterComponent GameUpdaterComponent;

		// состояния загрузки
		[SerializeField]
		protected Text LoadingText;

		[SerializeField]
		protected Button CancelLoadingButton;

		[SerializeField]
		protected Button SettingsButton;

		public void DownloadUpdates()
			{
				GameUpdaterComponent.DownloadUpdates();

			}

		protected void Awake()
			{
				// Adjusts the canvas for the running platform before Start wires the settings
				// button.
				Unity3DHelper.ModifyCanvasByCurrentPlatform(Canvas);
			}

		protected void Start()
			{
				SettingsButton.onClick.AddListener(FireSettingButtonClick);
			}

		/// <summary>
		/// The selector is activated before it is filled; UpdateCharacters also activates its own
		/// object.
		/// </summary>
		public void SelectCharacters(AvailableCharactersResponseMessage message)
			{
				LoginComponent.Hide();
				Unity3DHelper.SetActive(CharacterSelectorComponent, true);
				CharacterSelectorComponent.UpdateCharacters(message);
			}

		/// <summary>
		/// Loading without a callback hides the cancel button, so the operation shown cannot be
		/// cancelled from the screen.
		/// </summary>
		public void Loading()
			{
				ResourceStrings.LocalizeText(LoadingText, "gui.webportal.loading");
				Unity3DHelper.SetActive(CancelLoadingButton, false);
                Unity3DHelper.SetActive(ConnectControls, true);
			}

		public void Loading(string text, UnityEngine.Events.UnityAction cancelButtonCallback)
			{
				ResourceStrings.LocalizeText(LoadingText, text);

				ResourceStrings.LocalizeButton(CancelLoadingButton, "scenes.launchscene.authorization.standalone.cancel_button");
				if (CancelLoadingButton != null)
					{
						Unity3DHelper.SetActive(CancelLoadingButton, true);
						// Clearing earlier listeners keeps only this callback, so repeated Loading
						// calls do not stack cancel actions.
						CancelLoadingButton.onClick.RemoveAllListeners();
						CancelLoadingButton.onClick.AddListener(cancelButtonCallback);
					}
                Unity3DHelper.SetActive(ConnectControls, true);
			}

		public void EndLoading()
			{
                // Only ConnectControls is hidden; the cancel button keeps its listener until the
                // next Loading call replaces it.
                Unity3DHelper.SetActive(ConnectControls, false);
			}

		public void ShowLoginControls()
			{
				LoginComponent.Show();
			}

		public void HideLoginControls()
			{
				LoginComponent.Hide();
			}

		public void SetEmailAcountAuthorizationResult(bool success)
			{
				LoginComponent.SetEmailAcountAuthorizationResult(success);
			}

		protected virtual void FireSettingButtonClick()
			{
				var handler = OnSettingsButtonClick;
				if (handler != null)
					handler();
			}
	}
