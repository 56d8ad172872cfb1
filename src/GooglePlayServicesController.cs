/*
 * Wraps Google Play Games for sign-in, achievements, leaderboards and saved progress. OnAwake
 * configures and activates the platform with saved games enabled; Start reads the local save from
 * PlayerPrefs, raising onLocalJSONLoaded, and starts sign-in through the IsAuthenticated setter.
 * Progress travels as a JSON string: SaveData stores it in PlayerPrefs and, when signed in,
 * commits it as UTF-8 bytes to the cloud slot, while LoadCloud reads the cloud slot once and
 * raises onClodJSONLoaded. Calls that show Play Games screens try to sign in first and continue
 * only on success.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class GooglePlayServicesController : Singleton<GooglePlayServicesController>
{
    #region Events
    /// <summary>
    /// Each receives the JSON string; the local one gets an empty string when nothing is stored.
    /// </summary>
    public event Action<string> onLocalJSONLoaded;
    public event Action<string> onClodJSONLoaded;
    #endregion

    #region Events
    /// <summary>
    /// Plain delegate fields rather than events, so assigning with = replaces any earlier handler.
    /// </summary>
    public Action<bool> onAuthenticate;
    public Action onSignOut;
    #endregion

    #region Properties
    /// <summary>
    /// The getter reads the platform's state live; setting true starts an asynchronous sign-in, so
    /// the getter stays false until it succeeds, and setting false signs out.
    /// </summary>
    public bool IsAuthenticated
    {
        get
        {
            return PlayGamesPlatform.Instance.localUser.authenticated;
        }
        set
        {
            if (value)
                TryToAuthenticate();
            else
                SignOut();
        }
    }
    #endregion

    #region Constants
    private const string leaderboardID = "";
    /// <summary>
    /// Serves both as the PlayerPrefs key and as the cloud saved-game name.
    /// </summary>
    private const string SAVE_NAME = "PlayerProgress";
    #endregion

    #region MonoBehaviour
    protected override void OnAwake()
    {
        InitGPS();
    }
    private void Start()
    {
        LoadLocal();
        IsAuthenticated = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    #endregion

    #region PGS functions
    /// <summary>
    /// Must run before any PlayGamesPlatform.Instance use; the singleton's Awake runs it ahead of
    /// the sign-in in Start.
    /// </summary>
    private void InitGPS()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .EnableSavedGames()
        .Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }
    public void TryToAuthenticate(System.Action<bool> response = null)
    {
        PlayGamesPlatform.Instance.Authenticate(ProcessAuthenticate);
        // Forwards success to the caller's callback first, then to onAuthenticate; the error
        // string is ignored.
        void ProcessAuthenticate(bool success, string error)
        {
            if (response != null)
                response(success);
            if (onAuthenticate != null)
                onAuthenticate(success);
        }
    }
    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
        if (this.onSignOut != null)
            onSignOut();
    }
    #endregion

    #region Achievements
    public void ShowAchievements()
    {
        if (IsAuthenticated)
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }
        else
        {
            TryToAuthenticate(ProcessAnswer);
            void ProcessAnswer(bool success)
            {
                if (success)
                    PlayGamesPlatform.Instance.ShowAchievementsUI();
            }
        }
    }
    public void UpdateAchievement(string achievementID, double progress = 100.0)
    {
        if (IsAuthenticated)
        {
            // Exactly 100.0 reports completion; any other value is truncated to an int and added
            // as increment steps, so 2.7 adds 2.
            if (progress == 100.0)
            {
                PlayGamesPlatform.Instance.ReportProgress(achievementID, progress, ProcessResult);
                void ProcessResult(bool success)
                {
                    Debug.Log(string.Format("{0} progress - {1}", achievementID, progress));
                }
            }
            else
            {
                PlayGamesPlatform.Instance.IncrementAchievement(achievementID, (int)progress, ProcessResult);
                void ProcessResult(bool success)
                {
                    Debug.Log(string.Format("{0} progress - {1}", achievementID, progress));
                }
            }
        }
    }
    #endregion

    #region Leaderboards
    public void ShowLeaderboard()
    {
        if (IsAuthenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI();
        }
        else
        {
            TryToAuthenticate(ProcessAnswer);
            void ProcessAnswer(bool success)
            {
                if (success)
                    PlayGamesPlatform.Instance.ShowLeaderboardUI();
            }
        }
    }
    /// <summary>
    /// This parameter shadows the class constant, and its empty default is passed to ReportScore as
    /// is.
    /// </summary>
    public void UpdateLeaderboard(long score, string leaderboardID = "")
    {
        if (IsAuthenticated)
        {
            PlayGamesPlatform.Instance.ReportScore(score, leaderboardID, ProcessResult);
            void ProcessResult(bool success)
            {
                Debug.Log(string.Format("Score: {0}", score));
            }
        }
    }
    #endregion

    #region SAVE
    public string LoadLocal()
    {
        // Returns an empty string when nothing has been saved, and the event below still fires
        // with it.
        string json = PlayerPrefs.GetString(SAVE_NAME, string.Empty);
        {
            Debug.Log("Loaded");
            Debug.Log(json);
        }

        if (onLocalJSONLoaded != null)
            onLocalJSONLoaded(json);

        return json;
    }
    /// <summary>
    /// Until one cloud read has succeeded, the FirstLoad flag stays 0 and the cloud is read; after
    /// that only local data is loaded. That flag is set only in LoadGPSData.
    /// </summary>
    public void LoadCloud()
    {
        if (PlayerPrefs.GetInt("FirstLoad", 0) != 0)
        {
            LoadLocal();
            return;
        }

        // If sign-in fails, nothing is loaded and no event fires.
        if (IsAuthenticated)
        {
            LoadGPSData();
        }
        else
        {
            TryToAuthenticate(ProcessAnswer);
            void ProcessAnswer(bool success)
            {
                if (success)
                    LoadGPSData();
            }
        }
    }
    private void LoadGPSData()
    {
        ISavedGameClient savedClient = PlayGamesPlatform.Instance.SavedGame;
        // ReadNetworkOnly reads the server copy rather than a cache; conflicting copies resolve to
        // the one with the longest playtime.
        savedClient.OpenWithAutomaticConflictResolution(SAVE_NAME,
            DataSource.ReadNetworkOnly,
            ConflictResolutionStrategy.UseLongestPlaytime, OnSavedGameOpened);

        void OnSavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata data)
        {
            // A failed open ends the load silently.
            if (status == SavedGameRequestStatus.Success)
            {
                savedClient.ReadBinaryData(data, OnSavedGameDataRead);
            }

            void OnSavedGameDataRead(SavedGameRequestStatus s, byte[] d)
            {
                if (s == SavedGameRequestStatus.Success)
                {
                    // The bytes are decoded as UTF-8 to match SaveData.
                    string json = System.Text.Encoding.UTF8.GetString(d);
                    // Set before the event fires, so any later LoadCloud call loads local data.
                    PlayerPrefs.SetInt("FirstLoad", 1);

                    if (onClodJSONLoaded != null)
                        onClodJSONLoaded(json);
                }
            }
        }
    }
    public void SaveData(string json)
    {
        // The local copy is always written; the cloud write happens only when already signed in,
        // with no sign-in attempt.
        SaveLocal(json);

        if (IsAuthenticated)
        {
            PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution(SAVE_NAME,
                    DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, OnSaedGameOpen);
        }

        void OnSaedGameOpen(SavedGameRequestStatus status, ISavedGameMetadata data)
        {
            if (status == SavedGameRequestStatus.Success)
            {
                byte[] saveBytes = System.Text.Encoding.UTF8.GetBytes(json);

                // An empty metadata update, so only the data bytes change.
                SavedGameMetadataUpdate updatedMetadata = new SavedGameMetadataUpdate.Builder().Build();
                PlayGamesPlatform.Instance.SavedGame.CommitUpdate(data, updatedMetadata, saveBytes, OnSavedGameWriten);

                void OnSavedGameWriten(SavedGameRequestStatus saveStatus, ISavedGameMetadata saveData)
                {
                    if (saveStatus != SavedGameRequestStatus.Success)
                    {
                        Debug.Log("Saving error.");
                    }
                }
            }
        }
    }
    public void SaveLocal(string json)
    {
        // Overwrites the single stored string; the read-back log shows what is now stored.
        PlayerPrefs.SetString(SAVE_NAME, json);
        {
            Debug.Log("Saved");
            Debug.Log(PlayerPrefs.GetString(SAVE_NAME));
        }
    }
    #endregion
}
