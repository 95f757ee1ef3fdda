/*
 * Setters choose which of email, auth code and ID token to request, together with the web client
 * id, account name, extra OAuth scopes and popup hiding. NeedsToRun and FetchTokens drive
 * retrieval, with an int result passed to the callback. The getters and Signout then act on the
 * account. ReportProgress is a separate callback signature for id-based progress.
 */
using System;


namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    internal interface TokenClient
    {
        string GetEmail();

        string GetAuthCode();

        string GetIdToken();

        void Signout();

        void SetRequestAuthCode(bool flag, bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(string webClientId);

        void SetAccountName(string accountName);

        void AddOauthScopes(string[] scopes);

        void SetHidePopups(bool flag);

        bool NeedsToRun();

        void FetchTokens(Action<int> callback);
    }
}
