/*
 * Reads thing names and descriptions from one shared string manager using keys "t" + id + ".n" and
 * ".d" (id 42 gives "t42.n"). ClearUnusedAtlases clears that manager.
 */
using UnityEngine;

	public static class ThingNameResolver
	{
        static readonly TextAssetBundleManager Manager = new ThingNamesTextAssetBundleManager();
	    public static string GetName(int thingId)
	    {
	        return Manager.GetString("t" + thingId + ".n");
	    }

	    public static string GetDescription(int thingId)
	    {
	        return Manager.GetString("t" + thingId + ".d");
	    }

		/// <summary>
		/// Очистка неиспользуемого контента
		/// </summary>
		public static void ClearUnusedAtlases()
		{
			Manager.Clear();
		}
	}
