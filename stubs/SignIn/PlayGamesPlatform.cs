// Stand-in for Google Play Games' PlayGamesPlatform: Activate does nothing, Social stays not signed in.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		private static PlayGamesPlatform _instance;

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Activate()
		{
			return _instance ?? (_instance = new PlayGamesPlatform());
		}
	}
}
