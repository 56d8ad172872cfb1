/*
 * Drives the main menu, settings, credits, escape handling and sound through the Host's text
 * commands, then checks the menu state, the Status text and the captured log. Calling Start a
 * second time in one test builds a new Host but keeps the test's PlayerPrefs file, so the asserts
 * after it check what the first session saved.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartShowsTheMainMenuWithMusicAnAdAndSignInWhileTheDemoTubeRuns()
	{
		Start();

		Assert.Equal(MenuState.MAIN, UI.State);
		Assert.False(UI.IsBusy);
		// Log holds everything written to the console since the test began, so these strings are
		// the lines the audio and ads code print at start-up.
		Assert.Contains("Play Background (loop) volume 0.5 pitch 1", Log.ToString());
		Assert.Contains("Ads: interstitial asked for", Log.ToString());
		Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
		Assert.Equal(SceneMode.DEMO, Game.SceneMode);
		Assert.Equal(Game.settings.velocityModifier[0], Game.Speed);
		// Start has already waited two seconds, which gives the demo frames in which to move the
		// tube.
		Assert.True(Host.Scene.Tube.transform.position.z > 0);
	}

	[Fact]
	public void SettingsChangeModeDifficultyAndSoundAndKeepThemAfterARestart()
	{
		Start();
		// Each setting is clicked once, so the expected text shows one click moving the mode from
		// TOUCH to GYRO and the difficulty from EASY to NORMAL, and switching the sound off.
		Run("click OnSettingsClick", "wait 1", "click OnModeClick", "click OnDifficultyClick", "click OnSoundClick");
		Assert.Contains("Mode: GYRO\n  Difficulty: NORMAL\n  Sound: OFF", Host.Status());

		// This is a second session on the same device: the settings panel must show the saved
		// values without any new clicks.
		Start();
		Run("click OnSettingsClick", "wait 1");
		Assert.Contains("Mode: GYRO\n  Difficulty: NORMAL\n  Sound: OFF", Host.Status());
		Assert.Equal(InputMode.GYRO, Game.InputMode);
		Assert.Equal(Game.settings.velocityModifier[(int)Difficulty.NORMAL], Game.Speed);
		Assert.True(Singleton<AudioManager>.Instance.IsMute);
	}

	[Fact]
	public void SkinRoadAndBallColourCycleApplyAndAreKept()
	{
		Start();
		// The first OnSkinClick opens the skin panel, and the second, sent after the panel's fade,
		// moves the skin on by one.
		Run("click OnSettingsClick", "wait 1", "click OnSkinClick", "wait 1", "click OnSkinClick", "click OnRoadClick", "click OnBallClick");
		Assert.Contains("Skin: TYPE01\n  Road: GREEN\n  Ball: GREEN", Host.Status());

		Start();
		// The stub lists a part's own renderers before its children's, so index 1 is the renderer
		// after the part's own one, and here it carries the skin sprite.
		Transform part = Host.Scene.Tube.parts[0];
		// TYPE01 is the second skin, so it uses skins[1].
		Assert.Same(Game.settings.skins[1], part.GetComponentsInChildren<SpriteRenderer>()[1].sprite);
		Assert.Equal(Color.green, part.GetComponent<SpriteRenderer>().color);
		Assert.Equal(Color.green, GameObject.Find("Ball").GetComponent<SpriteRenderer>().color);
		Assert.Equal(SkinType.TYPE01, Game.CurrentSkin);

		// WHITE wraps round to ORANGE.
		Run("click OnSettingsClick", "wait 1", "click OnSkinClick", "wait 1");
		for (int i = 0; i < 4; i++)
			Run("click OnRoadClick");
		Assert.Equal(ColorType.ORANGE, Game.RoadColor);
	}

	[Fact]
	public void CreditsOpenAndGoBack()
	{
		Start();
		Run("click OnCreditClick", "wait 1");
		Assert.Equal(MenuState.CREDIT, UI.State);

		Run("click OnBackClick", "wait 1");
		Assert.Equal(MenuState.MAIN, UI.State);
		// Going back removed the credits panel, which leaves only the main menu on the stack.
		Assert.Single(UI.UIStack);
	}

	[Fact]
	public void EscapeGoesBackOnEveryPanelAndQuitsFromTheMainMenu()
	{
		Start();
		foreach ((string open, MenuState state) in new[] { ("OnSettingsClick", MenuState.SETTINGS), ("OnScoreScore", MenuState.SCORE), ("OnCreditClick", MenuState.CREDIT) })
		{
			Run($"click {open}", "wait 1");
			Assert.Equal(state, UI.State);
			Run("escape", "wait 1");
			Assert.Equal(MenuState.MAIN, UI.State);
		}
		// Escape on the skin panel goes back one level, to SETTINGS, not all the way to MAIN.
		Run("click OnSettingsClick", "wait 1", "click OnSkinClick", "wait 1", "escape", "wait 1");
		Assert.Equal(MenuState.SETTINGS, UI.State);
		Run("escape", "wait 1");

		StartRun();
		// During a run, the first escape pauses and the second resumes.
		Run("escape");
		Assert.True(Game.IsPaused);
		Assert.Equal(MenuState.PAUSE, UI.State);
		Run("escape");
		Assert.False(Game.IsPaused);
		Assert.Equal(MenuState.GAME, UI.State);

		// Sixty seconds without steering loses the run, so this escape acts on the game-over panel
		// and returns to the menu.
		Run("wait 60", "escape", "wait 3");
		Assert.Equal(MenuState.MAIN, UI.State);

		// Escape on MAIN quits only after a delay: it has not happened 0.4 s later but has by 0.6
		// s.
		Run("escape", "wait 0.4");
		Assert.False(PlayerLoop.IsQuitting);
		Run("wait 0.2");
		Assert.True(PlayerLoop.IsQuitting);
		Assert.Contains("Exit", Log.ToString());
	}

	[Fact]
	public void ClicksSoundUnlessMutedAndPitchedSoundsTakeTheSourcesInTurn()
	{
		Start();
		Run("click OnSettingsClick");
		Assert.Contains("Play OnClick volume 1 pitch 1", Log.ToString());

		// The sound click mutes the game, and the log is cleared so the next assert sees only the
		// difficulty click.
		Run("wait 1", "click OnSoundClick");
		Log.GetStringBuilder().Clear();
		Run("click OnDifficultyClick");
		Assert.DoesNotContain("Play OnClick", Log.ToString());

		AudioManager audio = Singleton<AudioManager>.Instance;
		// Unmuting directly lets PlaySound log again without going through the settings panel.
		audio.IsMute = false;
		// Pitches 1 to 4 take the four sources after the first one in turn, and pitch 5 wraps back
		// to the first of them, which gives {5, 2, 3, 4}; Skip(1) leaves the first AudioSource out
		// of the comparison.
		for (int pitch = 1; pitch <= 5; pitch++)
			audio.PlaySound(pitch, "OnClick");
		Assert.Contains("Play OnClick volume 1 pitch 5", Log.ToString());
		Assert.Equal(new float[] { 5, 2, 3, 4 }, audio.GetComponents<AudioSource>().Skip(1).Select(s => s.pitch));
	}
}
