// Stand-in for Unity Ads (UnityEngine.Advertisements): initialized, but no ad is ever ready; Show reports Failed.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported
		{
			get { return true; }
		}

		public static bool isInitialized
		{
			get { return true; }
		}

		public static bool isShowing
		{
			get { return false; }
		}

		public static bool IsReady()
		{
			return false;
		}

		public static bool IsReady(string zoneId)
		{
			return false;
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(ShowResult.Failed);
			}
		}
	}
}
