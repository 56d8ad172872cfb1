/*
 * Checks how the best score for each mode and difficulty is kept: in PlayerPrefs under
 * "PlayerProgress", in the cloud file that GameTest places in the test's own folder, and in the
 * Play Games achievements and leaderboards. Writing the cloud file or the prefs before Start plays
 * the part of progress saved on another device or in an earlier session. Keys such as "easyTouch"
 * join a difficulty to a mode.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void ANewBestIsSavedLocallyAndToTheCloudAndSentToItsLeaderboardAndAchievements()
	{
		Start();
		StartRun();
		// Forty seconds of steering builds the score, then the wait with no input loses the run; a
		// score from 500 to 999 reaches the 500 achievement but not the 1000 one.
		Steer(40);
		Run("wait 60");
		int score = Game.Score;
		Assert.InRange(score, 500, 999);

		// The best is read after going back to the menu, and it is then found in the game, in the
		// prefs and in the cloud copy.
		Run("click OnBackToMenuClick", "wait 3");
		Assert.Equal(score, Game.GetProgress(InputMode.TOUCH, Difficulty.EASY));
		Assert.Contains($"\"easyTouch\":{score},", PlayerPrefs.GetString("PlayerProgress"));
		Assert.Contains($"\"easyTouch\":{score},", File.ReadAllText(CloudSave));
		// Play Games counts 100 as full progress, so the 500 achievement is complete, and the 1000
		// achievement is not reported at all.
		Assert.Contains("ACHIEVEMENT_TOUCH_500_ID progress - 100", Log.ToString());
		Assert.DoesNotContain("ACHIEVEMENT_TOUCH_1000_ID", Log.ToString());

		Singleton<GooglePlayServicesController>.Instance.ShowLeaderboard();
		Assert.Contains($"LEADERBOARD_TOUCH_EASY_ID: {score}", Log.ToString());
	}

	[Fact]
	public void RestoreOnANewDeviceBringsBackTheCloudBestsAndLocalDataIsReadAfterThat()
	{
		Directory.CreateDirectory(CloudFolder);
		// The cloud save holds only the NORMAL gyro best, and every other key is missing.
		File.WriteAllText(CloudSave, "{\"normalGyro\":40}");
		Start();
		// The restore happens on the settings panel; escape goes back to the main menu so that the
		// score panel can be opened.
		Run("click OnSettingsClick", "wait 1", "click OnRestoreClick", "escape", "wait 1", "click OnScoreScore", "wait 1");
		Assert.Contains("Gyro normal: 40", Host.Status());

		// Once the cloud has been read, a restore reads the local copy.
		File.WriteAllText(CloudSave, "{\"normalGyro\":90}");
		// The cloud now says 90, but the best stays at 40 because this restore reads the local
		// copy.
		Run("escape", "wait 1", "click OnSettingsClick", "wait 1", "click OnRestoreClick");
		Assert.Equal(40, Game.GetProgress(InputMode.GYRO, Difficulty.NORMAL));

		// A new start on the same device still shows the restored best.
		Start();
		Run("click OnScoreScore", "wait 1");
		Assert.Contains("Gyro normal: 40", Host.Status());
	}

	[Fact]
	public void LoadedProgressMergesKeepingTheHigherBestAndAMalformedOneChangesNothing()
	{
		// Each key keeps the higher of the two values: easyTouch takes the cloud's 500 over the
		// local 300, and hardGyro keeps the local 70 over the cloud's 10.
		PlayerPrefs.SetString("PlayerProgress", "{\"easyTouch\":300,\"hardGyro\":70}");
		Directory.CreateDirectory(CloudFolder);
		File.WriteAllText(CloudSave, "{\"easyTouch\":500,\"hardGyro\":10}");
		Start();
		Assert.Equal(500, Game.GetProgress(InputMode.TOUCH, Difficulty.EASY));
		Assert.Equal(70, Game.GetProgress(InputMode.GYRO, Difficulty.HARD));

		// The value is cut off in the middle, so parsing fails, and the restore leaves both bests
		// as they were.
		PlayerPrefs.SetString("PlayerProgress", "{\"easyTouch\":");
		Run("click OnSettingsClick", "wait 1", "click OnRestoreClick");
		Assert.Equal(500, Game.GetProgress(InputMode.TOUCH, Difficulty.EASY));
		Assert.Equal(70, Game.GetProgress(InputMode.GYRO, Difficulty.HARD));
	}

	[Fact]
	public void ScoresShowEveryBestAndThePlayGamesScreensSignInFirst()
	{
		Directory.CreateDirectory(CloudFolder);
		// The keys are given out of order, and 2600 is above 2500, so all three touch achievements
		// count as unlocked.
		File.WriteAllText(CloudSave, "{\"hardGyro\":321,\"easyTouch\":2600}");
		Start();
		Run("click OnScoreScore", "wait 1");
		Assert.Contains("Touch easy: 2600\n  Touch normal: 0\n  Touch hard: 0\n  Touch nightmare: 0\n  Gyro easy: 0\n  Gyro normal: 0\n  Gyro hard: 321\n  Gyro nightmare: 0", Host.Status());

		// After signing out, each Play Games screen has to sign in first, so the log shows "signed
		// in" before the list.
		Singleton<GooglePlayServicesController>.Instance.SignOut();
		Log.GetStringBuilder().Clear();
		Run("click OnAchievementsClick", "wait 0.1", "click OnLeaderboardClick");
		string log = Log.ToString();
		Assert.Contains("Play Games: signed in\nPlay Games: achievements\n  ACHIEVEMENT_TOUCH_500_ID: unlocked\n  ACHIEVEMENT_TOUCH_1000_ID: unlocked\n  ACHIEVEMENT_TOUCH_2500_ID: unlocked\nstate=SCORE", log);
		Assert.Contains("Play Games: leaderboards", log);
		Assert.Contains("LEADERBOARD_GYRO_HARD_ID: 321", log);
	}
}
