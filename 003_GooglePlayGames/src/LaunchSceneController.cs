/*
 * Drives the launch scene from update download to logging in a character. Once the view reports
 * that updates are finished, it loads the game databases from one asset bundle, connects and
 * checks the client version. A saved game key in PlayerPrefs skips the login screen and goes
 * straight to the account's character list; otherwise the user picks a login method. Email and
 * registration are handled here, and the rest go to SocialAuthorizationHelper, which reports back
 * through the ISocialAuthorizationHelperCallbackReceiver methods. Server replies arrive through
 * listeners registered in OnInjected, while _authorizationType and
 * _needSocialAuthorizationStoreGamekey carry state from each request to its reply.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Transport.Messages.Common;
using Transport.Messages.Common.Single;
using UnityDI;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class LaunchSceneController : IController, IDependent, ISocialAuthorizationHelperCallbackReceiver {

	/// <summary>
	/// PlayerPrefs key under which SaveDeviceUid stores a SavedDeviceUIDInfo as JSON.
	/// </summary>
	private const string SAVED_DEVICE_UID_KEY = "savedDeviceUID";

    /// <summary>
    /// JSON record of the last device UID that authorized successfully. AttachToDefaultPlatform is
    /// true when it was saved after a default-platform login and false after a device-UID login.
    /// </summary>
    private class SavedDeviceUIDInfo {
        public string Uid;
        public bool AttachToDefaultPlatform;
	}

    private SocialAuthorizationHelper _socialAuthorizationHelper;
    /// <summary>
    /// The open registration dialog, or null. It is kept so it can be hidden during the request,
    /// shown again on failure and closed on success.
    /// </summary>
    private BaseInternalAccountCredentialDialog _registrationNewEmailAccountDialog;
    /// <summary>
    /// Set only when a Google Play or Game Center login succeeds locally. It tells the next
    /// successful 324 reply to send a store-gamekey request instead of fetching characters.
    /// </summary>
    private bool _needSocialAuthorizationStoreGamekey;

    [Dependency]
    public LaunchSceneView LaunchSceneView { private get; set; }
    [Dependency]
    public IUserData UserData { private get; set; }
    [Dependency]
    public SetupDialogController SetupDialogController { private get; set; }
    [Dependency]
    public SessionController SessionController { private get; set; }
    [Dependency]
    public TransportBetweenScenesHolder TransportBetweenScenesHolder { private get; set; }

    /// <summary>
    /// Last login button pressed. It stays at the enum's default value until a click, and
    /// EndAuthorizationWithError uses that to choose between showing an error and falling back to
    /// device-UID login.
    /// </summary>
    private ELoginComponentButton _currentLoginButton;
    
    public void OnInjected() {
		// Resets application state before anything else is set up for this scene.
		ApplicationStateCleaner.ClearApplicationState();

		_socialAuthorizationHelper = new SocialAuthorizationHelper(this);

		// Listeners: 410 is the version check, 324 the authorization result, 413 the stored game
		// key, 255 the account characters and 2 the character login. OnDestroy removes the same
		// set.
		NetworkConnection.Instance.AddMessageListener(410, OnClientVersionCheckResponse);
        NetworkConnection.Instance.AddMessageListener(324, OnSocialAuthorizationResponse);
        NetworkConnection.Instance.AddMessageListener(413, OnSocialAuthorizationStoreGamekeyResponse);
		NetworkConnection.Instance.AddMessageListener(255, OnAvailableCharactersResponce);
		NetworkConnection.Instance.AddMessageListener(2, OnLoginResponse);
		NetworkConnection.Instance.ConnectEvent += OnConnect;

		LaunchSceneView.OnUpdateSuccessFinished += OnUpdateSuccessFinished;
        LaunchSceneView.OnLoginButtonClick += OnLoginButtonClick;
        LaunchSceneView.OnEmailAcountAuthorization += OnEmailAcountAuthorization;
        LaunchSceneView.OnSettingsButtonClick += OnSettingsButtonClick;
		LaunchSceneView.OnNewCharacterCreate += OnCharacterCreate;
		LaunchSceneView.OnCharacterSelected += OnCharacterSelect;
		
        // Starts the flow; everything else waits for OnUpdateSuccessFinished.
        LaunchSceneView.DownloadUpdates();
    }
	
    public void OnDestroy() {
        LaunchSceneView.OnUpdateSuccessFinished -= OnUpdateSuccessFinished;
        LaunchSceneView.OnLoginButtonClick -= OnLoginButtonClick;
        LaunchSceneView.OnSettingsButtonClick -= OnSettingsButtonClick;
		LaunchSceneView.OnNewCharacterCreate -= OnCharacterCreate;
		LaunchSceneView.OnCharacterSelected -= OnCharacterSelect;

		NetworkConnection.Instance.ConnectEvent -= OnConnect;
        NetworkConnection.Instance.RemoveMessageListener(410, OnClientVersionCheckResponse);
        NetworkConnection.Instance.RemoveMessageListener(324, OnSocialAuthorizationResponse);
        NetworkConnection.Instance.RemoveMessageListener(413, OnSocialAuthorizationStoreGamekeyResponse);
		NetworkConnection.Instance.RemoveMessageListener(255, OnAvailableCharactersResponce);
		NetworkConnection.Instance.RemoveMessageListener(2, OnLoginResponse);
    }

    /// <summary>
    /// Runs after the update download succeeds. It loads the external strings and refreshes asset
    /// bundle file info before the loading indicator and the database coroutine start.
    /// </summary>
    void OnUpdateSuccessFinished() {
		ResourceStrings.InitializeExternalStringResources();
		DependencyContainer.GetContainer().Resolve<AssetBundleFileInfoManager>().Update();
		
		LaunchSceneView.Loading();
		// VisualPrefabsHolder hosts the coroutine because this controller is not a MonoBehaviour.
		VisualPrefabsHolder.Instance.StartCoroutine(PrepareDatabasesAndConnect());
	}
	
	/// <summary>
	/// Initializes each database from the same bundle in turn, with each yield waiting for the
	/// previous one, and connects only after all seven are done. A missing bundle opens the fatal
	/// error scene instead of connecting.
	/// </summary>
	IEnumerator PrepareDatabasesAndConnect() {
		string assetBundlePath = AssetPathResolver.Instance.Resolve("database/database.assetbundle");
		// LoadFromFile returns null when the file can't be loaded, which the check below handles.
		AssetBundle assetBundle = AssetBundle.LoadFromFile(assetBundlePath);
		if (assetBundle != null) {
			yield return AtlasesDatabase.Instance.InitializeDatabase(assetBundle);
			yield return ChessThingDatabase.Instance.InitializeDatabase(assetBundle);
			yield return ClassSkillsDatabase.Instance.InitializeDatabase(assetBundle);
			yield return IconNamesDatabase.Instance.InitializeDatabase(assetBundle);
			yield return LocationsDatabase.Instance.InitializeDatabase(assetBundle);
			yield return LootDatabase.Instance.InitializeDatabase(assetBundle);
			yield return RaceDatabase.Instance.InitializeDatabase(assetBundle);
			// Unload(true) also unloads every asset loaded from the bundle, so it runs only after
			// the last database has finished.
			assetBundle.Unload(true);

			Connect();
		} else {
			FatalErrorSceneScript.LoadFatalErrorScene(EFatalErrorType.UpdateFilesError, "Error files update: database asset not found");
		}
	}

	void Connect() {
		if (!NetworkConnection.Instance.IsConnected()) {
			NetworkConnection.Instance.Connect();
		} else {
			// Calling OnConnect directly lets the version check run the same way whether or not a
			// connection already existed.
			OnConnect(true, string.Empty);
		}
	}

	/// <summary>
	/// On success, sends the client version for checking, which is answered by message 410. On
	/// failure, opens the fatal error scene with the given message.
	/// </summary>
	void OnConnect(bool success, string message) {
		if (success) {
			var clientVersion = Unity3DHelper.GetClientVersion();
			NetworkConnection.Instance.SendRequest(new ClientVersionCheckRequest(clientVersion));
		} else {
			FatalErrorSceneScript.LoadFatalErrorScene(EFatalErrorType.ConnectError, "Error connect to server: " + message);
		}
	}

	void OnClientVersionCheckResponse(object msg) {
		var message = (SingleBoolMessage)msg;
		if (message.Value) {
            // gkey is the game key saved by an earlier successful authorization. When present,
            // login is skipped and the characters are requested with it.
            string g = PlayerPrefs.GetString ("gkey");
            if (string.IsNullOrEmpty(g)) {
                Login();
            } else {
                GetAviableCharacters (g);
            }
		} else {
			// Rejected version: disconnect, then show the old-version fatal error.
			var sessionController = DependencyContainer.GetContainer().Resolve<SessionController>();
			sessionController.Disconnect();
			FatalErrorSceneScript.LoadFatalErrorScene(EFatalErrorType.OldVersionError, null);
		}
	}
	
    /// <summary>
    /// Records which path started authorization, so OnSocialAuthorizationResponse can decide
    /// whether to report to the email form and which device-UID record to save.
    /// </summary>
    enum EAuthorizationType {
        DefaultPlatform,
        EmailAccount,
        FacebookAccount,
        VKontakteAccount,
        DeviceUniqueIdentifier,
        Registration,
        MyWorldAccount,
        GooglePlusAccount,
        OdnoklassnikiAccount
    }

    private EAuthorizationType _authorizationType;

    void Login() {
        LaunchSceneView.EndLoading();
        LaunchSceneView.ShowLoginControls();
    }
    
    /// <summary>
    /// Remembers the button, sets the authorization type, and hands the login to the helper or a
    /// local handler. PlayButton and DefaultPlatformButton both start a default-platform login, and
    /// ForgotPassword leaves _authorizationType unchanged.
    /// </summary>
    void OnLoginButtonClick(ELoginComponentButton loginComponentButton) {
        _currentLoginButton = loginComponentButton;
        switch (_currentLoginButton) {
            case ELoginComponentButton.PlayButton:
            case ELoginComponentButton.DefaultPlatformButton:
                _authorizationType = EAuthorizationType.DefaultPlatform;
                _socialAuthorizationHelper.OnLoginDefaultPlatformButtonClick();
                break;

            case ELoginComponentButton.FacebookAccountButton:
                _authorizationType = EAuthorizationType.FacebookAccount;
                _socialAuthorizationHelper.OnLoginFacebookAccountButtonClick();
                break;
                
            case ELoginComponentButton.VKontakteAccountButton:
                _authorizationType = EAuthorizationType.VKontakteAccount;
                _socialAuthorizationHelper.OnLoginVKontakteAccountButtonClick();
                break;
                
            case ELoginComponentButton.MyWorldAccountButton:
                _authorizationType = EAuthorizationType.MyWorldAccount;
                _socialAuthorizationHelper.OnLoginMyWorldAccountButtonClick();
                break;
                
            case ELoginComponentButton.GooglePlusAccountButton:
                _authorizationType = EAuthorizationType.GooglePlusAccount;
                _socialAuthorizationHelper.OnLoginGooglePlusAccountButtonClick();
                break;
                
            case ELoginComponentButton.RegistrationNewEmailAccount:
                _authorizationType = EAuthorizationType.Registration;
                OnRegistrationButtonClick();
                break;
            case ELoginComponentButton.OdnoklassnikiAccountButton:
                _authorizationType = EAuthorizationType.OdnoklassnikiAccount;
                _socialAuthorizationHelper.OnLoginOdnoklassnikiAccountButtonClick();
                break;
                
            case ELoginComponentButton.ForgotPasswordButton:
                OnForgotPasswordButtonClick();
                break;
        }
    }

    /// <summary>
    /// Email login is handled here: the login controls are hidden and loading is shown, then the
    /// credentials are sent; the reply arrives as message 324.
    /// </summary>
    void OnEmailAcountAuthorization(string account, string password, bool stayLogged) {
		_authorizationType = EAuthorizationType.EmailAccount;
        BeginAuthorization();
        var request = new AuthorizationByInternalAccountRequest(account, password, stayLogged);
		NetworkConnection.Instance.SendRequest(request);
	}

    private void OnRegistrationButtonClick() {
        // Closes any dialog already open before showing a new one, so only one registration dialog
        // exists.
        CloseRegistrationNewEmailAccountDialog();
        _registrationNewEmailAccountDialog = DialogFactory.ShowRegistrationAccountDialog(OnRegistrationEmailAccount);
    }

    private void OnForgotPasswordButtonClick() {
        // Opens the password recovery page in the external browser.
        Application.OpenURL("https://game.example/index/rememberpassword");
    }

    private void OnRegistrationEmailAccount(EMessageBoxResult result) {
        // On OK the dialog is only deactivated, not closed, so it can be shown again with its
        // input if the reply fails.
        if (result == EMessageBoxResult.MB_OK && _registrationNewEmailAccountDialog != null) {
            _registrationNewEmailAccountDialog.gameObject.SetActive(false);
            BeginAuthorization();
            var request = new CreateEmailAccountUnity3DRequest(_registrationNewEmailAccountDialog.Email, _registrationNewEmailAccountDialog.Password);
            NetworkConnection.Instance.SendRequest(request);
        }
    }

	/// <summary>
	/// Handles the server's authorization reply (324) for every login path.
	/// </summary>
	void OnSocialAuthorizationResponse(object msg) {
		var resp = (BooleanStringMessage)msg;
        // Only the email form gets the raw result, so it can update its own state.
        if (_authorizationType == EAuthorizationType.EmailAccount) {
            LaunchSceneView.SetEmailAcountAuthorizationResult(resp.Success);
        }
        if (resp.Success) {
            // Стратегия "вход/регистрация" по соц сети
            Debug.Log("Success authorization by " + _authorizationType);
            // Saves the game key before branching, so later launches can skip the login screen.
            PlayerPrefs.SetString("gkey", resp.Message);
            // Example: after a device-UID login the saved info becomes {current UID, false}; after
            // a default-platform login it becomes {current UID, true}. Other types leave it
            // unchanged.
            switch (_authorizationType) {
                case EAuthorizationType.DeviceUniqueIdentifier:
                    SaveDeviceUid(GetCurrentDeviceUid(), false);
                    break;
                case EAuthorizationType.DefaultPlatform:
                    SaveDeviceUid(GetCurrentDeviceUid(), true);
                    break;
            }
            CloseRegistrationNewEmailAccountDialog();
            // For Google Play and Game Center logins, the returned key is sent in a store-gamekey
            // request, and the final key comes back in message 413. The flag is cleared so later
            // replies go straight to the character list.
            if (_needSocialAuthorizationStoreGamekey) {
                var request = new SocialAuthorizationStoreGamekeyRequest(resp.Message);
				NetworkConnection.Instance.SendRequest(request);
				_needSocialAuthorizationStoreGamekey = false;
			} else {
				GetAviableCharacters(resp.Message);
			}
		} else {
            // Failure: return to the login controls, re-show the hidden registration dialog and
            // show the server's message.
            LaunchSceneView.EndLoading();
            LaunchSceneView.ShowLoginControls();
            if (_registrationNewEmailAccountDialog != null) {
                _registrationNewEmailAccountDialog.gameObject.SetActive(true);
            }
            DialogFactory.ShowErrorMessageBox(resp.Message);
		}
	}

    private void CloseRegistrationNewEmailAccountDialog() {
        if (_registrationNewEmailAccountDialog != null) {
            _registrationNewEmailAccountDialog.Close();
            _registrationNewEmailAccountDialog = null;
        }
    }

    /// <summary>
    /// Reply to the store-gamekey request. The key in it replaces the saved gkey and is used to
    /// fetch the characters.
    /// </summary>
    private void OnSocialAuthorizationStoreGamekeyResponse(object msg) {
        var resp = (TextMessage)msg;
        PlayerPrefs.SetString("gkey", resp.Value);
        GetAviableCharacters(resp.Value);
	}

    /// <summary>
    /// Callback for the helper: hides the login controls and shows loading while a login is in
    /// progress.
    /// </summary>
    public void BeginAuthorization() {
		LaunchSceneView.HideLoginControls();
		LaunchSceneView.Loading();
	}
	
	/// <summary>
	/// Same as above, but the loading view also gets a text and a cancel button callback.
	/// </summary>
	public void BeginAuthorization(string text, UnityEngine.Events.UnityAction cancelButtonCallback) {
		LaunchSceneView.HideLoginControls();
		LaunchSceneView.Loading(text, cancelButtonCallback);
	}
	
	/// <summary>
	/// Called by the helper after a platform or web login succeeds.
	/// </summary>
	public void EndAuthorizationWithSuccess(ESocialNetwork network, string uid) {
		switch (network) {
			case ESocialNetwork.GOOGLE_PLAY:
			case ESocialNetwork.IOS_GAME_CENTER:
                // Google Play and Game Center send the platform user id, plus the saved device UID
                // only when it came from a device-UID login.
                _needSocialAuthorizationStoreGamekey = true;
                var savedDeviceUidInfo = GetSavedDeviceUidInfo();
                // Example: saved {A, false} sends A, while saved {A, true} or no saved info sends
                // string.Empty.
                var attachToDeviceUID = savedDeviceUidInfo != null && !savedDeviceUidInfo.AttachToDefaultPlatform;
                NetworkConnection.Instance.SendRequest(new ClientSocialAuthorizationRequest(network, uid, attachToDeviceUID ? savedDeviceUidInfo.Uid : string.Empty));
				break;

            case ESocialNetwork.VKONTAKTE:
            case ESocialNetwork.FACEBOOK:
                // For web logins, uid is the GUID read from the authorization page, and it is sent
                // directly as the game key to store.
                NetworkConnection.Instance.SendRequest(new SocialAuthorizationStoreGamekeyRequest(uid));
                break;

			default:
				Debug.LogError("Authorization by " + network + " not supported by this platform");
				break;
		}
	}

	public void EndAuthorizationWithError(ESocialNetwork network, string caption, string message) {
        // If the user pressed a login button, shows the error and returns to the login controls. A
        // caption means a message box and no caption an error box. Otherwise this falls back
        // silently to a device-UID login.
        if (_currentLoginButton != default(ELoginComponentButton)) {
            LaunchSceneView.EndLoading();
            LaunchSceneView.ShowLoginControls();
			if (caption == null) {
				DialogFactory.ShowErrorMessageBox(message);
			} else {
				DialogFactory.ShowMessageBox(caption, null, null, message);
			}
        } else {
            AuthorizationByDeviceUid();
        }
    }
	public MonoBehaviour GetOwnerForCoroutines() {
		// Coroutines for the helper run on the view, since this class can't host them.
		return this.LaunchSceneView;
	}

	/// <summary>
	/// Clears the store-gamekey flag so the 324 reply goes to the character list, then sends the
	/// device UID. The saved UID goes along only when it differs from the current one. Example:
	/// saved A with current B sends B and A; saved B sends B with an empty string.
	/// </summary>
	void AuthorizationByDeviceUid() {
		_needSocialAuthorizationStoreGamekey = false;
        _authorizationType = EAuthorizationType.DeviceUniqueIdentifier;
        string currentDeviceUid = GetCurrentDeviceUid();
        var savedDeviceUidInfo = GetSavedDeviceUidInfo();
        var attachToDeviceUID = savedDeviceUidInfo != null && currentDeviceUid != savedDeviceUidInfo.Uid;
        NetworkConnection.Instance.SendRequest(new ClientSocialAuthorizationRequest(ESocialNetwork.ANDROID_DEVICE, currentDeviceUid, attachToDeviceUID ? savedDeviceUidInfo.Uid : string.Empty));
    }

    private string GetCurrentDeviceUid()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// Returns null when nothing is saved or the saved JSON has no Uid; in the latter case the key
    /// is also cleared.
    /// </summary>
    private SavedDeviceUIDInfo GetSavedDeviceUidInfo() {
        var savedDeviceUIDInfoJson = PlayerPrefs.GetString(SAVED_DEVICE_UID_KEY);
        if (!string.IsNullOrEmpty(savedDeviceUIDInfoJson)) {
            var savedDeviceUidInfo = JsonUtility.FromJson<SavedDeviceUIDInfo>(savedDeviceUIDInfoJson);
            if (savedDeviceUidInfo.Uid != null) {
                return savedDeviceUidInfo;
            } else {
                PlayerPrefs.SetString(SAVED_DEVICE_UID_KEY, null);
                return null;
            }
        }
        return null;
    }

    /// <summary>
    /// Overwrites any earlier record under SAVED_DEVICE_UID_KEY.
    /// </summary>
    private void SaveDeviceUid(string deviceUid, bool attachToDefaultPlatform) {
        var savedDeviceUidInfo = new SavedDeviceUIDInfo {
            Uid = deviceUid,
			AttachToDefaultPlatform = attachToDefaultPlatform
		};
        string savedDeviceUidInfoJson = JsonUtility.ToJson(savedDeviceUidInfo);
        PlayerPrefs.SetString(SAVED_DEVICE_UID_KEY, savedDeviceUidInfoJson);
    }

    /// <summary>
    /// Asks for the account's characters with the game key; the reply is message 255.
    /// </summary>
    void GetAviableCharacters(string gKey) {
        var getAviableCharactersRequest = new GetAccountCharactersRequest(gKey);
		NetworkConnection.Instance.SendRequest(getAviableCharactersRequest);
	}

	void SelectCharacters(Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage message) {
		LaunchSceneView.EndLoading();
		LaunchSceneView.SelectCharacters(message);
	}

	/// <summary>
	/// A non-empty list goes to the view for selection and marks characters as received. An empty
	/// list flags the next character as the account's first and opens character creation.
	/// </summary>
	void OnAvailableCharactersResponce(object msg) {
		var m = (Transport.Messages.Responses.Authentication.AvailableCharactersResponseMessage)msg;
		if (m.Items.Count > 0) {
			SelectCharacters(m);
			UserData.AccountCharactersReceived = true;
		} else {
			var container = DependencyContainer.GetContainer();
			var transportKeeper = container.Resolve<TransportBetweenScenesHolder>();
			transportKeeper.AddTransportObject(ETransportKey.IsFirstCharacterOnAccount, true);
			SceneWorkFlow.LoadScene(EUnityScene.CreateCharacter);
		}
	}

	/// <summary>
	/// Creating from the selection screen means the account already has characters, so the
	/// first-character flag is false.
	/// </summary>
	void OnCharacterCreate() {
		TransportBetweenScenesHolder.AddTransportObject(ETransportKey.IsFirstCharacterOnAccount, false);
		SceneWorkFlow.LoadScene(EUnityScene.CreateCharacter);
	}

	/// <summary>
	/// Without a saved gkey the launch scene is reloaded, restarting the whole flow. With one, a
	/// login request for the chosen character is sent and answered by message 2.
	/// </summary>
	void OnCharacterSelect(int userId) {
		string g = PlayerPrefs.GetString ("gkey");
		if (!string.IsNullOrEmpty(g)) {
			var loginRequest = new LoginRequest (g, userId);
			NetworkConnection.Instance.SendRequest (loginRequest);
		} else {
			SceneWorkFlow.LoadScene(EUnityScene.Launch);	
		}
	}
	
	/// <summary>
	/// A successful character login hands control to SessionController.MakeOnline; a failure only
	/// shows the message.
	/// </summary>
	void OnLoginResponse(object msg) {
		var m = (BooleanStringMessage)msg;
		if (m.Success) {
			SessionController.MakeOnline();
		} else {
			DialogFactory.ShowErrorMessageBox(m.Message);
		}
    }

	void OnSettingsButtonClick() {
		SetupDialogController.ShowSetupDialog();
	}
}
