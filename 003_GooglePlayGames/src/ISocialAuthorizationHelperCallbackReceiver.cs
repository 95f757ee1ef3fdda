/*
 * Receives social login progress. BeginAuthorization opens the wait, optionally with text and a
 * cancel callback. It ends with success (network and uid) or error (network, caption and message),
 * and coroutines run on the returned MonoBehaviour.
 */
using UnityEngine;
using UnityEngine.Events;

public interface ISocialAuthorizationHelperCallbackReceiver {
	void BeginAuthorization();
	void BeginAuthorization(string text, UnityAction cancelButtonCallback);
	void EndAuthorizationWithSuccess(ESocialNetwork network, string uid);
	void EndAuthorizationWithError(ESocialNetwork network, string caption, string message);
	MonoBehaviour GetOwnerForCoroutines();
}
