namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Selects cached or network-only reads for fetch calls.
    /// </summary>
    public enum DataSource {
        // Returns cached information if it is fresher, otherwise fetch from cloud.
        ReadCacheOrNetwork,
        // Never returns cache data.
        ReadNetworkOnly,
    }
}
