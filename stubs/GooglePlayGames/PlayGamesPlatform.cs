// Stand-in for the Play Games plugin and its service, which cannot be had here: sign-in always
// succeeds, at the end of the frame; scores and achievements are kept in memory and logged by the
// Show*UI calls, and each saved-game snapshot is a file in a folder (the cloud), AKILRUSH_CLOUD
// or ~/.akilrush/cloud.
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesLocalUser
	{
		public bool authenticated { get; internal set; }
	}

	public class PlayGamesPlatform
	{
		private static PlayGamesPlatform instance;
		private readonly Dictionary<string, long> leaderboards = new Dictionary<string, long>();
		private readonly Dictionary<string, int> achievements = new Dictionary<string, int>();
		private PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			if (configuration.EnableSavedGames)
				SavedGame = new FolderSavedGameClient(this);
		}

		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build());

		public PlayGamesLocalUser localUser { get; } = new PlayGamesLocalUser();

		/// <summary>
		/// The saved-game client, or null when the configuration did not enable saved games.
		/// </summary>
		public ISavedGameClient SavedGame { get; }

		/// <summary>
		/// A new session of the service, as when the game starts.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration) => instance = new PlayGamesPlatform(configuration);

		// Makes the plugin the active social platform; nothing else here asks for one.
		public static void Activate()
		{
		}

		/// <summary>
		/// The service answers at the end of the frame, as a sign-in is not answered at once.
		/// </summary>
		public void Authenticate(Action<bool, string> callback)
		{
			Action answer = null;
			answer = () =>
			{
				PlayerLoop.onUpdate -= answer;
				localUser.authenticated = true;
				Debug.Log("Play Games: signed in");
				callback(true, null);
			};
			PlayerLoop.onUpdate += answer;
		}

		public void SignOut()
		{
			localUser.authenticated = false;
			Debug.Log("Play Games: signed out");
		}

		/// <summary>
		/// Keeps the best score of each board.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
				leaderboards[board] = Math.Max(score, leaderboards.GetValueOrDefault(board));
			callback(localUser.authenticated);
		}

		/// <summary>
		/// A progress of 100 unlocks the achievement.
		/// </summary>
		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (localUser.authenticated && progress >= 100.0)
				achievements[id] = -1;
			callback(localUser.authenticated);
		}

		public void IncrementAchievement(string id, int steps, Action<bool> callback)
		{
			if (localUser.authenticated && achievements.GetValueOrDefault(id) >= 0)
				achievements[id] = achievements.GetValueOrDefault(id) + steps;
			callback(localUser.authenticated);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Play Games: leaderboards");
			foreach (KeyValuePair<string, long> board in leaderboards)
				Debug.Log($"  {board.Key}: {board.Value}");
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games: achievements");
			foreach (KeyValuePair<string, int> achievement in achievements)
				Debug.Log($"  {achievement.Key}: {(achievement.Value < 0 ? "unlocked" : achievement.Value + " steps")}");
		}

		/// <summary>
		/// Each snapshot is a file of the cloud folder. Requests need a signed-in player and, but
		/// for opening, a snapshot that is open.
		/// </summary>
		private class FolderSavedGameClient : ISavedGameClient
		{
			private readonly PlayGamesPlatform platform;

			public FolderSavedGameClient(PlayGamesPlatform platform) => this.platform = platform;

			private static string Folder => Environment.GetEnvironmentVariable("AKILRUSH_CLOUD")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".akilrush", "cloud");

			private SavedGameRequestStatus Check(ISavedGameMetadata metadata) =>
				!platform.localUser.authenticated ? SavedGameRequestStatus.AuthenticationError
				: metadata == null || !metadata.IsOpen ? SavedGameRequestStatus.BadInputError
				: SavedGameRequestStatus.Success;

			public void OpenWithAutomaticConflictResolution(string filename, DataSource source, ConflictResolutionStrategy resolutionStrategy, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
			{
				// With one device writing, there are no conflicting versions to resolve.
				SavedGameMetadata metadata = new SavedGameMetadata(filename, true);
				SavedGameRequestStatus status = Check(metadata);
				callback(status, status == SavedGameRequestStatus.Success ? metadata : null);
			}

			public void ReadBinaryData(ISavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> completedCallback)
			{
				SavedGameRequestStatus status = Check(metadata);
				if (status != SavedGameRequestStatus.Success)
					completedCallback(status, null);
				else
				{
					string file = Path.Combine(Folder, metadata.Filename);
					completedCallback(status, File.Exists(file) ? File.ReadAllBytes(file) : new byte[0]);
				}
			}

			/// <summary>
			/// Writes the snapshot and closes it.
			/// </summary>
			public void CommitUpdate(ISavedGameMetadata metadata, SavedGameMetadataUpdate updateForMetadata, byte[] updatedBinaryData, Action<SavedGameRequestStatus, ISavedGameMetadata> callback)
			{
				SavedGameRequestStatus status = Check(metadata);
				if (status == SavedGameRequestStatus.Success)
				{
					Directory.CreateDirectory(Folder);
					File.WriteAllBytes(Path.Combine(Folder, metadata.Filename), updatedBinaryData);
					((SavedGameMetadata)metadata).IsOpen = false;
				}
				callback(status, metadata);
			}

			public void OpenWithManualConflictResolution(string filename, DataSource source, bool prefetchDataOnConflict, ConflictCallback conflictCallback, Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback) => throw new NotSupportedException();
			public void ShowSelectSavedGameUI(string uiTitle, uint maxDisplayedSavedGames, bool showCreateSaveUI, bool showDeleteSaveUI, Action<SelectUIStatus, ISavedGameMetadata> callback) => throw new NotSupportedException();
			public void FetchAllSavedGames(DataSource source, Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback) => throw new NotSupportedException();
			public void Delete(ISavedGameMetadata metadata) => throw new NotSupportedException();
		}

		private class SavedGameMetadata : ISavedGameMetadata
		{
			public SavedGameMetadata(string filename, bool isOpen)
			{
				Filename = filename;
				IsOpen = isOpen;
			}

			public bool IsOpen { get; set; }
			public string Filename { get; }
			public string Description => "";
			public string CoverImageURL => "";
			public TimeSpan TotalTimePlayed => TimeSpan.Zero;
			public DateTime LastModifiedTimestamp => DateTime.MinValue;
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public bool EnableSavedGames { get; private set; }

		public class Builder
		{
			private bool enableSavedGames;

			public Builder EnableSavedGames()
			{
				enableSavedGames = true;
				return this;
			}

			public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration { EnableSavedGames = enableSavedGames };
		}
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public struct SavedGameMetadataUpdate
	{
		public class Builder
		{
			public SavedGameMetadataUpdate Build() => new SavedGameMetadataUpdate();
		}
	}
}
