/*
 * Read-only getters for one player's engagement and spending figures: session count and average
 * length, days since last played, number of purchases, and float percentiles, probabilities and a
 * 28-day spend estimate.
 */
namespace Com.Google.Android.Gms.Games.Stats
{
public partial interface PlayerStats
{
    float getAverageSessionLength();
    float getChurnProbability();
    int getDaysSinceLastPlayed();
    int getNumberOfPurchases();
    int getNumberOfSessions();
    float getSessionPercentile();
    float getSpendPercentile();
    float getSpendProbability();
    float getHighSpenderProbability();
    float getTotalSpendNext28Days();
} // PlayerStats



} // Com.Google.Android.Gms.Games.Stats
