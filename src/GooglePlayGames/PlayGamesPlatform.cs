/*
 * Internal contracts for a platform-specific client: creating a token client and platform
 * configuration, setting popup gravity, and fetching player stats. The last two work through a
 * native API client pointer passed as IntPtr.
 */
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Video;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    /// <summary>
    /// Reports progress for an id and calls back with a success flag.
    /// </summary>
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);

    internal interface IClientImpl
    {
        TokenClient CreateTokenClient(bool reset);

        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);

        void SetGravityForPopups(System.IntPtr apiClient, Gravity gravity);

        /// <summary>
        /// The stats arrive asynchronously with a status code, not as a return value.
        /// </summary>
        void GetPlayerStats(System.IntPtr apiClientPtr, System.Action<CommonStatusCodes, PlayerStats> callback);
    }
}
