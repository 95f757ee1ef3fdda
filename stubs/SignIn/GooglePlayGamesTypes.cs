// Stand-in for the Google Play Games types the held copies (IClientImpl, AppStateClient) name; nothing creates them.
namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}
}

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
	}

	public enum CommonStatusCodes
	{
	}

	public class PlayerStats
	{
	}

	public interface OnStateLoadedListener
	{
	}
}

namespace Google.Developers
{
	public static class GoogleDevelopers
	{
	}
}
