/*
 * Whether reads may be served from cache or must go to the network; the default value 0 is
 * ReadCacheOrNetwork.
 */
namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,

        ReadNetworkOnly
    }
}
