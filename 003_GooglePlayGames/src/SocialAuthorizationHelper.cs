/*
 * Runs the client side of each social login and reports the outcome to an
 * ISocialAuthorizationHelperCallbackReceiver. The default-platform login uses Unity's
 * Social.localUser and succeeds only when both the callback flag and localUser.authenticated are
 * true. Facebook and VKontakte open a web portal on the network's authorization page and wait for
 * a page URL that matches the success or fail pattern. On success the page body must be a GUID,
 * which is passed on as the uid.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class SocialAuthorizationHelper
{
	/// <summary>
	/// Singleline lets the dot cross line breaks, so the pattern still matches a URL that contains
	/// one.
	/// </summary>
	private static readonly Regex SuccessSocialAuthRegex = new Regex("^.*game.example/common/authorization/mobile/success.*$", RegexOptions.Singleline);
	private static readonly Regex FailSocialAuthRegex = new Regex("^.*game.example/common/authorization/mobile/fail.*$", RegexOptions.Singleline);
	/// <summary>
	/// Checks the body text for the 8-4-4-4-12 GUID shape; \w also admits non-hex letters and
	/// underscores. For example, 0f8fad5b-d9cb-469f-a165-70867728950e matches, while an HTML error
	/// page does not.
	/// </summary>
	private static readonly Regex GuidRegex = new Regex(@"^\w{8}(?:-\w{4}){3}-\w{12}$", RegexOptions.Singleline | RegexOptions.IgnoreCase);

	/// <summary>
	/// Authorization page URLs that the web portal opens for each network.
	/// </summary>
	private const string FacebookAuthUrl = "https://www.facebook.com/dialog/oauth/?client_id=YOUR_FACEBOOK_APP_ID&response_type=code&redirect_uri=https%3A%2F%2Fgame.example%2Fsocial%2Foauth%2Ffbweb%2F%3Fr%3D5&display=touch";
	private const string VKontakteAuthUrl = "https://oauth.vk.com/authorize?client_id=YOUR_VK_APP_ID&scope=0&response_type=code&redirect_uri=https%3A%2F%2Fgame.example%2Fsocial%2Foauth%2Fvkweb%3Fr%3D5&display=mobile";

	private readonly ISocialAuthorizationHelperCallbackReceiver _callbackReceiver;

	/// <summary>
	/// Both patterns go to the web portal, which calls back when a loaded URL matches one of them.
	/// </summary>
	private static readonly IList<Regex> ExpressionsForCheckList = new List<Regex>() {
		SuccessSocialAuthRegex,
		FailSocialAuthRegex
	};

	public SocialAuthorizationHelper(ISocialAuthorizationHelperCallbackReceiver callbackReceiver) {
		_callbackReceiver = callbackReceiver;
	}

	public void OnLoginDefaultPlatformButtonClick() {
		_callbackReceiver.BeginAuthorization();
		UnityEngine.Social.localUser.Authenticate(authenticated =>
		{
			var localUserAuthenticated = UnityEngine.Social.localUser.authenticated;
			DefaultPlatformAuthentication(authenticated, localUserAuthenticated, ESocialNetwork.GOOGLE_PLAY, null);
		});	
	}

	/// <summary>
	/// A non-empty errorMessage replaces the default localization key. The caption is always null,
	/// so the receiver shows a plain error box.
	/// </summary>
	void DefaultPlatformAuthentication(bool authenticated, bool localUserAuthenticated, ESocialNetwork platformSocialNetwork, string errorMessage) {
		UnityEngine.Debug.Log("Default platform authenticated callback value: " + authenticated);
		UnityEngine.Debug.Log("Local user authenticated: " + localUserAuthenticated);
		if (authenticated && localUserAuthenticated) {
			_callbackReceiver.EndAuthorizationWithSuccess(platformSocialNetwork, UnityEngine.Social.localUser.id);
		} else {
			string errorCaption = null;
			string errorText = "messages.errors.authorization.socialloginerror";
			if (!string.IsNullOrEmpty(errorMessage)) {
				errorText = errorMessage;
			}
			_callbackReceiver.EndAuthorizationWithError(platformSocialNetwork, errorCaption, errorText);
		}
	}

	public void OnLoginFacebookAccountButtonClick() {
		DialogFactory.ShowWebPortal("gui.webportal.captions.facebookauth", FacebookAuthUrl,
			(webportal, webview, matchedregex, matchedurl) => {
				OnSocialAuthorization(ESocialNetwork.FACEBOOK, webportal, webview, matchedregex);					
			}, ExpressionsForCheckList);
	}

    public void OnLoginVKontakteAccountButtonClick() {
		DialogFactory.ShowWebPortal("gui.webportal.captions.vkontakteauth", VKontakteAuthUrl,
            (webportal, webview, matchedregex, matchedurl) => {
                OnSocialAuthorization(ESocialNetwork.VKONTAKTE, webportal, webview, matchedregex);					
            }, ExpressionsForCheckList);
	}

    private void OnSocialAuthorization(ESocialNetwork socialNetwork, WebPortal webportal, UniWebView webview, Regex matchedregex) {
		// Identity check against the instance in ExpressionsForCheckList, so the portal must hand
		// back that same object.
		if (ReferenceEquals(matchedregex, SuccessSocialAuthRegex)) {
			_callbackReceiver.BeginAuthorization();
			
			// Declared first so the lambda can refer to itself and unsubscribe, which makes it
			// handle only one evaluation.
			UniWebView.EvalJavaScriptFinishedDelegate evalDelegate = null;
			evalDelegate = (view, result) => {
				webview.OnEvalJavaScriptFinished -= evalDelegate;
				
				if (GuidRegex.IsMatch(result)) {
					_callbackReceiver.EndAuthorizationWithSuccess(socialNetwork, result);
					webportal.Close();
				} else {
					webportal.Close();
					_callbackReceiver.EndAuthorizationWithError(socialNetwork, null, "messages.errors.authorization.socialloginerror");
				}
			};
			
			webview.OnEvalJavaScriptFinished += evalDelegate;
			// Reads the page body; the result arrives in evalDelegate.
			webview.EvaluatingJavaScript("document.body.innerHTML");				
		} else {
			webportal.Close();
			_callbackReceiver.EndAuthorizationWithError(socialNetwork, null, "messages.errors.authorization.socialloginerror");
		}
	}
	
	public void OnLoginMyWorldAccountButtonClick() {
	}
	
	public void OnLoginGooglePlusAccountButtonClick() {
	}
	
    public void OnLoginOdnoklassnikiAccountButtonClick() {
    }
}
