/*
 * loadPlayerStats takes a GoogleApiClient and a bool and returns a PendingResult of
 * Stats_LoadPlayerStatsResultObject. The load result interface extends Result, so it carries a
 * Status and also the PlayerStats returned by getPlayerStats.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
public partial interface Stats
{
    global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1,bool arg_bool_2);
} // Stats

public partial interface Stats_LoadPlayerStatsResult: global::Com.Google.Android.Gms.Common.Api.Result
{
    global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
} // Stats_LoadPlayerStatsResult

} // Com.Google.Android.Gms.Games.Stats
