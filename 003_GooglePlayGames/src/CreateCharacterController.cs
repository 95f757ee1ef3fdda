/*
 * Drives the character creation screen. On injection it reads a one-shot flag, wires the view
 * events and three server response listeners, requests a random male login and shows the view. A
 * submitted form is validated and sent as a creation request. A successful creation answer
 * triggers a login request, and a successful login puts the session online. OnDestroy removes the
 * same handlers again.
 */
using System;
using Transport.Messages.Common;
using Transport.Messages.Requests;
using UnityDI;
using UnityEngine;

public class CreateCharacterController : IController, IDependent
{
    public CreateCharacterController()
    {
    }

    [Dependency]
    public CreateCharacterView View { private get; set; }

    #region IController implementation

    /// <summary>
    /// Removes exactly the handlers added in OnInjected, so the view and the connection stop
    /// calling into this controller.
    /// </summary>
    public void OnDestroy()
    {
        View.OnNeedGenerateLoginEvent -= OnNeedGenerateLogin;
        View.OnCreateCharacterFormSubmitEvent -= OnCreateCharacterFormSubmit;
        NetworkConnection.Instance.RemoveMessageListener((short)ResponseConsts.GENERATE_RANDOM_LOGIN_RESPONSE, OnGenerateRandomLoginResponse);
        NetworkConnection.Instance.RemoveMessageListener((short)ResponseConsts.CREATE_CHARACTER_RESPONCE, OnCreateCharacterResponse);
        NetworkConnection.Instance.RemoveMessageListener((short)ResponseConsts.LOGIN_RESPONCE, OnLoginResponse);
    }

    public void OnInjected()
    {
        // The flag is read and cleared in one call, so it counts only once per scene entry; when
        // it is absent, the nullable result falls back to false.
        View.FirstCharacterOnAccount = TransportBetweenScenesHolder.GetSingleValueAndClear<bool?>(ETransportKey.IsFirstCharacterOnAccount) ?? false;

        View.OnNeedGenerateLoginEvent += OnNeedGenerateLogin;
        View.OnCreateCharacterFormSubmitEvent += OnCreateCharacterFormSubmit;
        NetworkConnection.Instance.AddMessageListener((short)ResponseConsts.GENERATE_RANDOM_LOGIN_RESPONSE, OnGenerateRandomLoginResponse);
        NetworkConnection.Instance.AddMessageListener((short)ResponseConsts.CREATE_CHARACTER_RESPONCE, OnCreateCharacterResponse);
        NetworkConnection.Instance.AddMessageListener((short)ResponseConsts.LOGIN_RESPONCE, OnLoginResponse);

        // Sent after the listeners above are registered; the answer reaches
        // OnGenerateRandomLoginResponse and fills the view's default login.
        NetworkConnection.Instance.SendRequest(new GenerateRandomLoginsRequest(EGender.MALE));
        View.Show();
    }

    [Dependency]
    public TransportBetweenScenesHolder TransportBetweenScenesHolder { private get; set; }

    private void OnCreateCharacterFormSubmit(EGender gender, ERaces race, ERPGClass rpgClass, string login)
    {
        // Checks run on the trimmed text in the order empty, shorter than 4, longer than 25. For
        // example "  ab  " trims to "ab" (length 2) and shows only the too-short notice.
        login = login.Trim();

        if (login.Length == 0)
        {
            AirMessageScript.ShowErrorNotification("messages.errors.create_new_character.empty_login");
            return;
        }

        if (login.Length < 4)
        {
            AirMessageScript.ShowErrorNotification("messages.errors.create_new_character.login_too_short");
            return;
        }

        if (login.Length > 25)
        {
            AirMessageScript.ShowErrorNotification("messages.errors.create_new_character.login_too_long");
            return;
        }

        string key = PlayerPrefs.GetString("gkey");

        // With no stored key no request is sent, and the app returns to the Launch scene.
        if (string.IsNullOrEmpty(key))
        {
            SceneWorkFlow.LoadScene(EUnityScene.Launch);
            return;
        }

        NetworkConnection.Instance.SendRequest(new CreateCharacterRequest(key, race, gender, rpgClass, login));
    }

    private void OnCreateCharacterResponse(object msg)
    {
        BooleanStringIntegerMessage message = (BooleanStringIntegerMessage)msg;
        if (message.Success)
        {
            string key = PlayerPrefs.GetString("gkey");
            if (string.IsNullOrEmpty(key))
            {
                SceneWorkFlow.LoadScene(EUnityScene.Launch);
                return;
            }

            // The integer from the creation answer goes into the login request, or 0 when the
            // server left it null.
            NetworkConnection.Instance.SendRequest(new LoginRequest(PlayerPrefs.GetString("gkey"), message.Value.GetValueOrDefault()));

        }
        else
            AirMessageScript.ShowErrorNotification(message.Message);
    }

    private void OnGenerateRandomLoginResponse(object msg)
    {
        IntegerStringMessage message = (IntegerStringMessage)msg;
        // The integer value is narrowed to a byte before the cast to EGender, and the view gets
        // both the gender and the suggested login.
        View.SetDefaultLogin((EGender)(byte)message.Value, message.Message);
    }

    private void OnLoginResponse(object msg)
    {
        BooleanStringMessage message = (BooleanStringMessage)msg;
        if (message.Success)
            SessionController.MakeOnline();
        else
            DialogFactory.ShowErrorMessageBox(message.Message);
    }

    [Dependency]
    public SessionController SessionController { private get; set; }

    private void OnNeedGenerateLogin(EGender gender)
    {
        NetworkConnection.Instance.SendRequest(new GenerateRandomLoginsRequest(gender));
    }

    #endregion
}
