/*
 * Platform hooks for the Play Games client. They build a PlatformConfiguration from the client
 * configuration and create a TokenClient, with reset passed as a flag. They also fetch PlayerStats
 * through a native API client pointer, reporting a status code to a callback, and set the gravity
 * for popups.
 */
using Google.Developers;
using System;


namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(System.IntPtr apiClientPtr, Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);

        void SetGravityForPopups(System.IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
    }
}
