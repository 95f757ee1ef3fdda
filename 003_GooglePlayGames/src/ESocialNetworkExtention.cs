/*
 * Tests whether a social network is attached in an int mask, each network owning one power-of-two
 * bit.
 */
using System;

public static class ESocialNetworkExtention
{
    /// <summary>
    /// Any network not listed throws ArgumentOutOfRangeException, so IsNetworkAttached throws for
    /// it as well.
    /// </summary>
    private static int GetMaskBySocialNetwork(ESocialNetwork network)
    {
        switch (network)
        {
            case ESocialNetwork.ODNOKLASSNIKY_SERVER:
                return 1;
            case ESocialNetwork.VKONTAKTE:
                return 2;
            case ESocialNetwork.EMAIL_ACCOUNT:
                return 4;
            case ESocialNetwork.DIRECT_LOGIN:
                return 8;
            case ESocialNetwork.FACEBOOK:
                return 16;
            case ESocialNetwork.GOOGLE:
                return 32;
            case ESocialNetwork.ANONYMOUS:
                return 64;
            case ESocialNetwork.MYWORLD:
                return 128;
            case ESocialNetwork.ODNOKLASSNIKY:
                return 256;
            case ESocialNetwork.GOOGLE_PLAY:
                return 512;
            case ESocialNetwork.IOS_GAME_CENTER:
                return 1024;
            case ESocialNetwork.ANDROID_DEVICE:
                return 2048;
            case ESocialNetwork.IOS_DEVICE:
                return 4096;
            default:
                throw new ArgumentOutOfRangeException("network");
        }
    }

    /// <summary>
    /// For example, mask 34 (32 + 2) reports GOOGLE and VKONTAKTE as attached and every other
    /// listed network as not attached.
    /// </summary>
    public static bool IsNetworkAttached(this ESocialNetwork socialNetwork, int mask)
    {
        var socialNetworkMask = GetMaskBySocialNetwork(socialNetwork);
        return (mask & socialNetworkMask) > 0;
    }
}
