/*
 * Keeps the client's game session in step with the server. OnInjected subscribes handlers for
 * server pushes such as user info, wallet and indicator updates, players entering or leaving the
 * location, enchantments, NPC faces and server time, and these handlers write into the injected
 * IUserData, IChat and GameTime. A successful connect starts a keep-alive coroutine on the
 * NetworkConnection singleton; it trades a flag with OnKeepAliveResponse and ends the session
 * after repeated misses. Unexpected disconnects open the fatal error scene. Logout,
 * ChangeCharacter, ApplicationExit and Disconnect detach that handler first, so a deliberate
 * disconnect does not open it. OnDestroy must mirror every subscription made in OnInjected and
 * OnConnect.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Transport.Messages.Responses.System;
using Transport.Messages.Requests;
using Transport.Messages.Responses.Quest.Faces;
using Transport.Messages.Responses.Chat;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Enchantments;
using UnityDI;
using UnityEngine;
using Transport.Messages.Responses;
using Transport.Messages.Common;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Combat.Summon;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;

public class SessionController : IDependent, IController
{
	/// <summary>
	/// Seconds between keep-alive requests while the server keeps answering; also the wait before
	/// the first request after connecting.
	/// </summary>
	private const float KEEP_ALIVE_DELAY = 15f;
	/// <summary>
	/// Shorter wait in seconds used after a missed answer, so retries come faster than the normal
	/// schedule.
	/// </summary>
	private const float KEEP_ALIVE_MISS_DELAY = 5f;
	/// <summary>
	/// Number of consecutive missed answers that ends the session; see SendKeepAliveRequest for the
	/// resulting timing.
	/// </summary>
	private const int KEEP_ALIVE_MISS_LIMIT = 3;

	/// <summary>
	/// Set by OnKeepAliveResponse and cleared each time a request goes out on the normal schedule;
	/// the coroutine reads it to tell whether the last request was answered.
	/// </summary>
	private bool _keepAliveReceived;
	/// <summary>
	/// Consecutive misses; reset on connect and whenever an answer has arrived.
	/// </summary>
	private int _keepAliveNotReceivedCount;

	[Dependency]
	public IUserData UserData { private get; set; }

	[Dependency]
	public GameTime GameTime { private get; set; }

	[Dependency]
	public IChat Chat { private get; set; }

	[Dependency]
	public IPaymentService PaymentService { private get; set; }

	#region Init

	/// <summary>
	/// Subscribes to connect events and to each server message this class handles; every listener
	/// added here is removed in OnDestroy, so a new one must be added in both places.
	/// </summary>
	public void OnInjected()
	{
		NetworkConnection.Instance.ConnectEvent += OnConnect;
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.GAMEKEY_EXPIRED_RESPONSE, OnGameKeyExpareResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.SHOW_MESSAGE_BOX_RESPONSE, OnShowMessageBoxResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.USER_INFO_RESPONCE, OnUserInfoResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.SPELLBOOK_RESPONCE, SpellResponseHandler);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.SERVER_DATETIME_RESPONSE, OnServerTime);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.KEEP_ALIVE_RESPONSE, OnKeepAliveResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.GAMERS_UPDATE, OnGamersUpdate);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.NEW_MERCENARY_INVITATION_RESPONSE, OnNewMercenaryInvitationResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.USER_PANEL_RESPONSE, OnUserPanelResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.CHANGE_VIP_RESPONSE, OnChangeVipResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.UPDATE_USER_INDICATORS_RESPONSE, OnUpdateUserIndicatorsResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.LOCATIONID_RESPONCE, OnLocationIdResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.NPC_FACES_LIST_RESPONSE, OnNpcFaces);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.LEVELUP_MESSAGE, OnLevelUp);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.JOIN_MERCENARY_INVITATION_RESPONSE, OnInvitationFailResponse);
		NetworkConnection.Instance.AddMessageListener(ResponseConsts.REFRESH_USER_ENCHANTMENTS_PANEL_RESPONSE, OnRefreshEnchantmentsResponse);
	}

	/// <summary>
	/// DisconnectEvent is subscribed only after a successful connect. A failed connect goes
	/// straight to the fatal error scene with the connection's message.
	/// </summary>
	private void OnConnect(bool success, string message)
	{
		if (success)
		{
			NetworkConnection.Instance.DisconnectEvent += OnDisconnect;

			// Starting as "received" makes the first loop pass treat the connection as healthy and
			// send the first request on the normal schedule.
			_keepAliveReceived = true;
			_keepAliveNotReceivedCount = 0;
			// The coroutine runs on the NetworkConnection singleton because this controller is not
			// a MonoBehaviour.
			NetworkConnection.Instance.StartCoroutine(SendKeepAliveRequest());
		}
		else
		{
			OnDisconnect(EFatalErrorType.Disconnected, message);
		}
	}

	/// <summary>
	/// Removing a handler that was never added, such as DisconnectEvent when no connect succeeded,
	/// is harmless for C# events.
	/// </summary>
	public void OnDestroy()
	{
		NetworkConnection.Instance.ConnectEvent -= OnConnect;
		NetworkConnection.Instance.DisconnectEvent -= OnDisconnect;
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.GAMEKEY_EXPIRED_RESPONSE, OnGameKeyExpareResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.SHOW_MESSAGE_BOX_RESPONSE, OnShowMessageBoxResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.USER_INFO_RESPONCE, OnUserInfoResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.SPELLBOOK_RESPONCE, SpellResponseHandler);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.SERVER_DATETIME_RESPONSE, OnServerTime);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.KEEP_ALIVE_RESPONSE, OnKeepAliveResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.GAMERS_UPDATE, OnGamersUpdate);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.NEW_MERCENARY_INVITATION_RESPONSE, OnNewMercenaryInvitationResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.USER_PANEL_RESPONSE, OnUserPanelResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.CHANGE_VIP_RESPONSE, OnChangeVipResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.UPDATE_USER_INDICATORS_RESPONSE, OnUpdateUserIndicatorsResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.LOCATIONID_RESPONCE, OnLocationIdResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.NPC_FACES_LIST_RESPONSE, OnNpcFaces);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.LEVELUP_MESSAGE, OnLevelUp);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.JOIN_MERCENARY_INVITATION_RESPONSE, OnInvitationFailResponse);
		NetworkConnection.Instance.RemoveMessageListener(ResponseConsts.REFRESH_USER_ENCHANTMENTS_PANEL_RESPONSE, OnRefreshEnchantmentsResponse);
	}

	#endregion

	#region Handlers

    /// <summary>
    /// Called when the player enters the game. The ServerDateTimeRequest is answered by
    /// OnServerTime, which sets GameTime.
    /// </summary>
    public void MakeOnline()
    {
        UserData.LoggedIn = true;
        PaymentService.MakeOnline();
        NetworkConnection.Instance.SendRequest(new ServerDateTimeRequest());

        SendLocalNotifications();
    }

    /// <summary>
    /// Linear search; an empty sequence returns false.
    /// </summary>
    private bool InArray(IEnumerable<int> array, int value)
    {
        foreach (int l in array)
        {
            if (l == value)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Fills size slots with values in minValue..maxValue inclusive; the +1 is needed because
    /// Random.Next excludes its upper bound. Each slot gets up to five draws to avoid a value
    /// already in the array. After five repeats the last draw is kept, so duplicates are possible.
    /// Slots not yet filled hold 0, which never matches a draw when minValue is at least 1, as in
    /// the 1..5 call below.
    /// </summary>
    private int[] GetRandomValues(int size, int minValue, int maxValue)
    {
        var range = new int[size];
        var rand = new System.Random();
        for(int i = 0; i < size; i++) {
            int l = 0;
            for (int k = 0; k < 5; k++)
            {
                l = rand.Next(minValue, maxValue+1);
                // Example: with size 3 and range 1..5, if slot 0 got 4 and slot 1 also draws 4, it
                // draws again until a different value comes up or five draws are used.
                if (!InArray(range, l))
                {
                    break;
                }
            }
            range[i] = l;
        }
        return range;
    }

    /// <summary>
    /// Calls ClearAllLocalNotifications before scheduling, so each call replaces the earlier
    /// schedule rather than adding to it.
    /// </summary>
    private void SendLocalNotifications()
    {
        var n = new SystemNotificationImpl();

        n.ClearAllLocalNotifications();
        // The ids 100, 10, 20 and 30 keep the four notifications distinct.
        n.ShowLocalNotification(100, "notifications.local.every_day_bonus.header", "notifications.local.every_day_bonus.message", 1296*100000L);

        // Three picks from 1..5 choose which numbered missing_out_days text each reminder uses,
        // usually three different ones.
        var rand = GetRandomValues(3, 1, 5);
        // The three reminders use one, three and five times the same 24*3600*1000 delay, so they
        // fire in that order.
        n.ShowLocalNotification(10, "notifications.local.missing_out_days.message_" + rand[0] + ".header", "notifications.local.missing_out_days.message_" + rand[0] + ".message", 24*3600*1000L);
        n.ShowLocalNotification(20, "notifications.local.missing_out_days.message_" + rand[1] + ".header", "notifications.local.missing_out_days.message_" + rand[1] + ".message", 3*24*3600*1000L);
        n.ShowLocalNotification(30, "notifications.local.missing_out_days.message_" + rand[2] + ".header", "notifications.local.missing_out_days.message_" + rand[2] + ".message", 5*24*3600*1000L);
    }

	/// <summary>
	/// Timeline when answers stop: a request is sent at T. At T+15 the check finds miss 1, resends
	/// and waits 5. At T+20 it finds miss 2, resends and waits 5. At T+25 miss 3 ends the session.
	/// Any answer in between sets _keepAliveReceived, and the next pass resets the count and
	/// returns to 15-second spacing. The loop stops once IsConnected is false.
	/// </summary>
	private IEnumerator SendKeepAliveRequest()
	{
		yield return new WaitForSeconds(KEEP_ALIVE_DELAY);

		while (NetworkConnection.Instance.IsConnected())
		{
			if (!_keepAliveReceived)
			{
				++_keepAliveNotReceivedCount;

				if (_keepAliveNotReceivedCount >= KEEP_ALIVE_MISS_LIMIT)
				{
					// Disconnect detaches OnDisconnect first, so the fatal error scene is opened
					// by the explicit call on the next line, with its own message.
					Disconnect();
					OnDisconnect(EFatalErrorType.Disconnected, "Keep alive messages failed");
				}
				else
				{
					NetworkConnection.Instance.SendRequest(new KeepAliveRequest());
					yield return new WaitForSeconds(KEEP_ALIVE_MISS_DELAY);
				}
			}
			else
			{
				// The flag is cleared before sending, so only an answer arriving after this point
				// can set it again.
				_keepAliveReceived = false;
				_keepAliveNotReceivedCount = 0;
				NetworkConnection.Instance.SendRequest(new KeepAliveRequest());
				yield return new WaitForSeconds(KEEP_ALIVE_DELAY);
			}
		}
	}

	/// <summary>
	/// OnDisconnect is detached first. The stored key is sent with LogoutFromAccountRequest and
	/// then deleted. The method leaves through ChangeCharacter without a QuitRequest, which returns
	/// to the launch scene.
	/// </summary>
	public void Logout()
	{
		NetworkConnection.Instance.DisconnectEvent -= OnDisconnect;

		var gkey = PlayerPrefs.GetString("gkey");
		if (gkey != null)
		{
			NetworkConnection.Instance.SendRequest(new LogoutFromAccountRequest(gkey));
			PlayerPrefs.DeleteKey("gkey");
		}
		ChangeCharacter(false);
	}

	/// <summary>
	/// OfflinePlayer sends a QuitRequest and disconnects before the application quits.
	/// </summary>
	public void ApplicationExit()
	{
		OfflinePlayer(true);
		Application.Quit();
	}

	/// <summary>
	/// Both ChangeCharacter and Logout end at the launch scene; the flag decides whether the server
	/// gets a QuitRequest first.
	/// </summary>
	public void ChangeCharacter(bool needSendQuitMessage)
	{
		OfflinePlayer(needSendQuitMessage);

		SceneWorkFlow.LoadScene(EUnityScene.Launch);
	}

	/// <summary>
	/// The handler is detached before Disconnect so this deliberate disconnect does not open the
	/// fatal error scene. The QuitRequest is sent before the connection is closed.
	/// </summary>
	private void OfflinePlayer(bool needSendQuitMessage)
	{
		NetworkConnection.Instance.DisconnectEvent -= OnDisconnect;

		if (needSendQuitMessage)
		{
			NetworkConnection.Instance.SendRequest(new QuitRequest());
		}
		NetworkConnection.Instance.Disconnect();

		UserData.LoggedIn = false;
	}

	/// <summary>
	/// Shared exit for unexpected session loss, reached from DisconnectEvent, a failed connect, or
	/// keep-alive misses.
	/// </summary>
	private void OnDisconnect(EFatalErrorType errorType, string message)
	{
		FatalErrorSceneScript.LoadFatalErrorScene(errorType, message);
	}

	private void OnKeepAliveResponse(object msg)
	{
		_keepAliveReceived = true;
	}

	/// <summary>
	/// Type 1 means a player joined the location and is appended. Any other type removes the first
	/// entry with the matching UserId, and an unknown id leaves the list unchanged.
	/// </summary>
	private void OnGamersUpdate(object msg)
	{
		var response = (GamersUpdateResponseMessage)msg;
		if (response.Type == 1)
		{
			Chat.PlayersOnLocation.AddItem(response.UserInfo);
		}
		else
		{
			var players = Chat.PlayersOnLocation.Content;
			for (int i = 0, size = players.Count; i < size; ++i)
			{
				var player = players[i];
				// The break is required because RemoveItemAt shifts later entries while size stays
				// cached.
				if (player.UserId == response.UserId)
				{
					Chat.PlayersOnLocation.RemoveItemAt(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Applies a batch of add and remove changes between BeginUpdate and EndUpdate; finally makes
	/// sure EndUpdate runs even if a change throws. A null response or null list leaves the
	/// enchantments untouched.
	/// </summary>
	private void OnRefreshEnchantmentsResponse(object msg)
	{
		var response = (RefreshEnchantmentsPanelResponseMessage)msg;
		if (response != null && response.Enchantments != null)
		{
			var enchantments = UserData.GlobalEnchantments;
			enchantments.BeginUpdate();
			try
			{
				foreach( EnchantmentData enchantmentData in response.Enchantments)
				{
					if (enchantmentData.Add)
					{
						enchantments.AddItem(new GlobalEnchantmentData(enchantmentData.Id, (EHighlightingType)enchantmentData.Frame));
					}
					else
					{
						for (int i = 0, size = enchantments.Content.Count; i < size; ++i)
						{
							// Removes only the first entry with that Id; the break also keeps the
							// cached size from running past the shortened list.
							if (enchantments.Content[i].Id == enchantmentData.Id)
							{
								enchantments.RemoveItemAt(i);
								break;
							}
						}
					}
				}
			}
			finally
			{
				enchantments.EndUpdate();
			}
		}
	}

	/// <summary>
	/// Drops the stored key so the launch scene cannot reuse it.
	/// </summary>
	private void OnGameKeyExpareResponse(object msg)
	{
		PlayerPrefs.DeleteKey("gkey");
		SceneWorkFlow.LoadScene(EUnityScene.Launch);
	}

	private void OnShowMessageBoxResponse(object msg)
	{
		var response = (ShowMessageBoxMessage)msg;
		DialogFactory.ShowMessageBox(response.Caption, null, null, response.Message, new object[]{});
	}

	/// <summary>
	/// Server time arrives as a SingleLongMessage in answer to the ServerDateTimeRequest sent by
	/// MakeOnline.
	/// </summary>
	private void OnServerTime(object resp)
	{
		long value = ((SingleLongMessage)resp).Value;

		GameTime.SetServerTime(value);
	}

	private void SpellResponseHandler(object msg)
	{
		var response = (SpellbookResponseMessage)msg;
		// A null response resets the spellbook with an empty list instead of keeping the old
		// spells.
		UserData.Spellbook.Initialize(response != null ? response.Spells : new List<SpellbookResponseItemMessage>(), EQuickButtonType.SPELL);
	}

	/// <summary>
	/// Replaces UserInfo and UserSettings as whole new objects, so nothing is carried over from the
	/// previous ones. A missing NeedAddLinkToAccounts becomes false.
	/// </summary>
	private void OnUserInfoResponse(object msg)
	{
		var response = (UserInfoResponceMessage)msg;
		UserData.UserInfo = new GeneralUserInfo
		{
			UserId = response.UserId,
			Login = response.Login,
			Race = (ERaces)response.RaceId,
			Level = response.Level,
			Image = response.Image,
			Gender = (EGender)response.Gender,
			RpgClass = (ERPGClass)response.ClassId,
			Vip = response.Vip,
			InClan = response.InClan,
			NeedAddLinkToAccounts = response.NeedAddLinkToAccounts.GetValueOrDefault()
		};

		UserData.UserSettings = new UserSettings
		{
			MoveBydoubleclick = response.MoveByDoubleClick,
			PhaseAutocomplete = response.PhaseAutoComplete,
			ShowClanMsg = response.ShowClanMsg,
			ShowCommonMsg = response.ShowCommonMsg,
			ShowHint = response.ShowHint,
			ShowInfoMsg = response.ShowInfoMsg,
			ShowPrivateMsg = response.ShowPrivateMsg,
			ShowSysMsg = response.ShowSysMsg
		};

		Debug.Log(string.Format("Player {0} (login: '{1}') successfully logged", UserData.UserInfo.UserId, UserData.UserInfo.Login));
	}

	/// <summary>
	/// Partial update: each nullable field is applied only when present, so null means unchanged.
	/// The existing UserInfo and Cash objects are changed in place.
	/// </summary>
	private void OnUserPanelResponse(object msg)
	{
		var response = (UserPanelResponceMessage)msg;
		var userInfo = UserData.UserInfo;
		var cash = UserData.Cash;

		if (response.Login != null)
		{
			userInfo.Login = response.Login;
		}
		if (response.Avatar != null)
		{
			userInfo.Image = response.Avatar;
		}
		if (response.Level != null)
		{
			userInfo.Level = response.Level.GetValueOrDefault();
		}

		if (response.Exp != null)
		{
			// Experience is set only when both values are present, since SetExperience takes both.
			if (response.NextLevelExp != null)
			{
				userInfo.SetExperience(response.Exp.GetValueOrDefault(), response.NextLevelExp.GetValueOrDefault());
			}
		}

		// ArtCrystals is assigned as the nullable value itself, unlike the other currencies.
		if (response.Cash.ArtCrystals != null)
		{
			cash.ArtCrystals = response.Cash.ArtCrystals;
		}
		if (response.Cash.Gold != null)
		{
			cash.Gold = response.Cash.Gold.GetValueOrDefault();
		}
		if (response.Cash.Relicts != null)
		{
			cash.Relicts = response.Cash.Relicts.GetValueOrDefault();
		}
		if (response.Cash.Talls != null)
		{
			cash.Talls = response.Cash.Talls.GetValueOrDefault();
		}
		if (response.Cash.Trophy != null)
		{
			cash.Trophy = response.Cash.Trophy.GetValueOrDefault();
		}
		if (response.Cash.Warrior != null)
		{
			cash.Warrior = response.Cash.Warrior.GetValueOrDefault();
		}
	}

	/// <summary>
	/// A VIP change also updates MaxExpower from MaxCharge.
	/// </summary>
	private void OnChangeVipResponse(object msg)
	{
		var response = (ChangeVipResponseMessage)msg;
		UserData.UserInfo.Vip = response.Vip;
		UserData.Indicators.MaxExpower = response.MaxCharge;
	}

	private void OnUpdateUserIndicatorsResponse(object msg)
	{
		var response = (UpdateUserIndicatorsResponseMessage)msg;
		UserData.Indicators.Assign(response.Indicators);
		UserData.Indicators.RegenerationTime = (int)response.RegenerationTime;
	}

	/// <summary>
	/// Asks the player to accept the invitation. The text depends on Own and includes the inviter.
	/// Only OK sends JoinMercenaryInvitationRequest with the invitation id; any other result sends
	/// nothing.
	/// </summary>
	private void OnNewMercenaryInvitationResponse(object msg)
	{
		NewMercenaryInvitationResponseMessage message = (NewMercenaryInvitationResponseMessage)msg;

		var confirmMessage = ResourceStrings.GetString(message.Own ?
			"combat.gui.summon.messages.summon_agree_own_horn" :
			"combat.gui.summon.messages.summon_agree_not_own_horn",
			message.Invitator
		);

		DialogFactory.ShowConfirmMessageBox(
			"combat.gui.summon.messages.summon_agree_caption",
			null,
			delegate(EMessageBoxResult result)
			{
				if (result == EMessageBoxResult.MB_OK)
				{
					NetworkConnection.Instance.SendRequest(new JoinMercenaryInvitationRequest(message.InvitationId));
				}
			},
			confirmMessage
		);
	}

	/// <summary>
	/// Answer to JoinMercenaryInvitationRequest; only failures are shown, and success is silent
	/// here.
	/// </summary>
	private void OnInvitationFailResponse(object msg)
	{
		BooleanStringMessage response = (BooleanStringMessage)msg;

		if (!response.Success)
		{
			AirMessageScript.ShowErrorNotification(response.Message);
		}
	}

	/// <summary>
	/// Only raises the flag; code elsewhere reads UserData.Levelup.
	/// </summary>
	private void OnLevelUp(object msg)
	{
		UserData.Levelup = true;
	}

	/// <summary>
	/// Rebuilds the NPC face list from the response. Faces that were blinking before and still
	/// blink keep their BlinkCount, matched by NpcId. Every other face starts with a fresh wrapper.
	/// </summary>
	private void OnNpcFaces(object msg)
	{
		NpcFacesResponseMessage response = (NpcFacesResponseMessage)msg;
		ListWrapper<NpcFaceMessageWrapper> faces = UserData.NpcFaces;
		faces.BeginUpdate();
		try
		{

			// This snapshot must be taken before Clear empties Content.
			var blinkedFaces = new List<NpcFaceMessageWrapper>();
			foreach (var wrapper in faces.Content)
			{
				if (wrapper.FaceMessage.Status == NpcFaceStatusMessage.BLINKING)
				{
					blinkedFaces.Add(wrapper);
				}
			}

			faces.Clear();
			foreach (var face in response.Faces)
			{
				var wrapper = new NpcFaceMessageWrapper(face);
				if (face.Status == NpcFaceStatusMessage.BLINKING)
				{
					foreach (var otherWrapper in blinkedFaces)
					{
						if (otherWrapper.FaceMessage.NpcId == face.NpcId)
						{
							wrapper.BlinkCount = otherWrapper.BlinkCount;
							break;
						}
					}
				}
				faces.AddItem(wrapper);
			}
		}
		finally
		{
			faces.EndUpdate();
		}
	}

	/// <summary>
	/// Value1 is stored as the location id and Value2 as the map id. The map id also selects
	/// background music, which changes only when the database has data and a sound for it.
	/// </summary>
	private void OnLocationIdResponse(object msg)
	{
		var response = (TwoIntMessage)msg;

		UserData.CurrentLocationId = response.Value1;
		UserData.MapId = response.Value2;

		var location = LocationsDatabase.Instance.GetData(response.Value2);
		if (location != null && location.BackgroundSound != null)
		{
			AudioManager.Instance.PlayBackgroundMusic(location.BackgroundSound, location.BgSoundVolume);
		}
	}

	#endregion

	/// <summary>
	/// OnDisconnect is detached before closing, so the caller decides what happens next, as the
	/// keep-alive loop does.
	/// </summary>
	public void Disconnect()
	{
		NetworkConnection.Instance.DisconnectEvent -= OnDisconnect;
		NetworkConnection.Instance.Disconnect();
	}
}
