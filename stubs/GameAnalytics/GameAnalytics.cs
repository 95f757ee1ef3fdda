// Stand-in for the GameAnalytics SDK: events are not sent anywhere.
namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType)
		{
		}

		public static void NewDesignEvent(string eventName)
		{
		}
	}
}
