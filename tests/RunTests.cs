/*
 * Plays whole runs through the Host and checks the fade in, the speed ramp, turning by touch and
 * by tilt, scoring, losing, restarting, pausing and the way road directions are chosen. The Steer
 * helper keeps the ball over the road, while a wait with no input lets the run be lost. Fixed
 * waits and assert ranges follow from timings: the fade ends 1.8 s after the click, and the speed
 * then eases up over about a second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
	[Fact]
	public void StartingARunFadesInThenEasesUpToTheDifficultySpeed()
	{
		Start();
		// The difficulty is set directly, so its speed is known before the click: NORMAL is
		// expected to settle between 1.5 and 1.6.
		Game.CurrentDifficulty = Difficulty.NORMAL;
		Run("click OnStartClick", "wait 0.5");
		Assert.Equal(MenuState.GAME, UI.State);
		Assert.Equal(SceneMode.GAME, Game.SceneMode);
		Assert.Contains("Score: 0\n  Best: 0", Host.Status());

		// The fade ends 1.8 s after the click; the speed then eases up over a second.
		Run("wait 1.5");
		// At 2 s after the click the ramp is part of the way up; after 0.9 s more (2.9 s, past 1.8
		// + 1) it has reached full speed.
		Assert.InRange(Game.Speed, 1f, 1.4f);
		Steer(0.9f);
		Assert.InRange(Game.Speed, 1.5f, 1.6f);
		Assert.False(UI.IsBusy);
	}

	[Fact]
	public void TouchingAHalfOfTheScreenTurnsTheBallThatWayUntilLifted()
	{
		Start();
		StartRun();
		float start = Game.BallAngle;
		// A press held for 0.1 s turns the ball 5 to 12 degrees, and the delta is negative for
		// LEFT.
		Run("press LEFT", "wait 0.1");
		float left = Game.BallAngle;
		Assert.InRange(Mathf.DeltaAngle(start, left), -12f, -5f);

		Run("release LEFT", "wait 0.1");
		// Releasing the press stops the turn completely, so the angle stays exactly where it was.
		Assert.Equal(left, Game.BallAngle);

		Run("press RIGHT", "wait 0.1");
		Assert.InRange(Mathf.DeltaAngle(left, Game.BallAngle), 5f, 12f);
		Assert.False(Game.IsLosed);
	}

	[Fact]
	public void TiltTurnsTheBallInGyroModeWithTheTiltsStrength()
	{
		Start();
		Run("click OnSettingsClick", "wait 1", "click OnModeClick", "escape", "wait 1");
		StartRun();
		InputManager input = Singleton<InputManager>.Instance;
		float start = Game.BallAngle;
		// A tilt of -0.075 reads as LEFT at strength 0.5, and its turn in 0.1 s, 2.5 to 6 degrees,
		// is about half the 5 to 12 degrees of a touch.
		Run("tilt -0.075", "wait 0.1");
		Assert.Equal(Dirrection.LEFT, input.Current);
		Assert.Equal(0.5f, input.RotateStrength, 3);
		float left = Game.BallAngle;
		Assert.InRange(Mathf.DeltaAngle(start, left), -6f, -2.5f);

		Run("tilt 0", "wait 0.1");
		Assert.Equal(Dirrection.NONE, input.Current);
		Assert.Equal(left, Game.BallAngle);

		// A tilt of 0.3 turns as far as a full touch does.
		Run("tilt 0.3", "wait 0.1");
		Assert.Equal(Dirrection.RIGHT, input.Current);
		Assert.InRange(Mathf.DeltaAngle(left, Game.BallAngle), 5f, 12f);

		// Touching does nothing in gyro mode.
		Run("tilt 0", "press LEFT", "wait 0.1");
		Assert.Equal(Dirrection.NONE, input.Current);
	}

	[Fact]
	public void TheRoadBendsTheScoreCountsThePartsPassedAndTheSpeedRisesToItsMaximum()
	{
		Start();
		Run("click OnStartClick", "wait 0.5");
		// This z, taken before the run moves far, is the baseline for the distance that the score
		// is checked against.
		float z = Host.Scene.Tube.transform.position.z;
		Run("wait 1");
		HashSet<double> angles = new HashSet<double>();
		// The ball angle is recorded in whole angleSteps once a second; more than one distinct
		// value shows that the road changed direction.
		for (int second = 0; second < 45; second++)
		{
			Steer(1);
			angles.Add(System.Math.Round(Game.BallAngle / Game.settings.angleStep));
		}

		Assert.False(Game.IsLosed);
		Assert.Equal(Game.settings.maxSpeed, Game.Speed);
		Assert.InRange(Game.Score, 500, 2000);
		// The score counts the parts passed, each one step long: if the tube moved 600 steps, the
		// score must be 600 or 601.
		Assert.InRange(Game.Score - (Host.Scene.Tube.transform.position.z - z) / Game.settings.step, 0, 1);
		Assert.Contains($"Score: {Game.Score}", Host.Status());
		Assert.True(angles.Count > 1);
		// The newest part lies at Game.Angle, to three decimal places.
		Assert.Equal(0, Mathf.DeltaAngle(Game.Angle, Host.Scene.Tube.parts[^1].localEulerAngles.z), 3);
		Assert.True(Host.Scene.PointsEffect.isPlaying);
		// The lines effect plays only once the score has reached 1500.
		Assert.Equal(Game.Score >= 1500, Host.Scene.LinesEffect.isPlaying);
	}

	[Fact]
	public void LeavingTheBallAloneLosesTheRunOnTheGameOverPanel()
	{
		Start();
		StartRun();
		Run("wait 60");

		Assert.True(Game.IsLosed);
		Assert.Equal(MenuState.GAME_OVER, UI.State);
		// The panel calls the score a new record while Best still shows 0.
		Assert.Contains($"New Record: NEW RECORD\n  Score: {Game.Score}\n  Best: 0", Host.Status());
		Assert.False(UI[MenuState.GAME].transform.Cast<Transform>().Single(child => child.name == "Score Label").gameObject.activeSelf);

		// Points stop counting once the run is lost.
		int score = Game.Score;
		Run("wait 1");
		Assert.Equal(score, Game.Score);
	}

	[Fact]
	public void RestartFromGameOverStartsAFreshRunAndKeepsTheBest()
	{
		Start();
		StartRun();
		Run("wait 60");
		int score = Game.Score;

		// Restart clears the score and the lost flag at once, before any frame has run.
		Run("click OnRestartClick");
		Assert.Equal(0, Game.Score);
		Assert.False(Game.IsLosed);
		Run("wait 1.5");
		Steer(1);
		Assert.Equal(MenuState.GAME, UI.State);
		Assert.Equal(score, Game.GetProgress(InputMode.TOUCH, Difficulty.EASY));

		// Lost while the resume ramp runs, and restarted at once: the new run still speeds up.
		Run("press LEFT");
		while (Mathf.DeltaAngle(Host.RoadAngle, Game.BallAngle) > -20)
			Run("wait 0.02");
		Run("click OnPauseClick", "click OnResumeClick", "wait 0.6");
		Assert.True(Game.IsLosed);
		Run("release LEFT", "click OnRestartClick", "wait 1.5");
		Steer(3);
		// The speed is read after both the fade and the ramp should have finished, and it must
		// have risen rather than stayed low.
		Assert.InRange(Game.Speed, 1.1f, 1.3f);

		// Paused and resumed as the restart fades in, the ramp outlasting the fade: it still speeds up.
		Run("wait 60", "click OnRestartClick", "wait 0.5", "click OnPauseClick", "wait 0.7", "click OnResumeClick", "wait 0.3");
		Steer(3);
		Assert.InRange(Game.Speed, 1.1f, 1.3f);
	}

	[Fact]
	public void BackToTheMenuFromGameOverReturnsToTheDemoAndKeepsTheBest()
	{
		Start();
		StartRun();
		Run("wait 60");
		int score = Game.Score;

		Run("click OnBackToMenuClick", "wait 3");
		Assert.Equal(MenuState.MAIN, UI.State);
		Assert.Single(UI.UIStack);
		Assert.Equal(SceneMode.DEMO, Game.SceneMode);
		Assert.Equal(score, Game.GetProgress(InputMode.TOUCH, Difficulty.EASY));
		Assert.False(Host.Scene.PointsEffect.isPlaying);
		// Splitting on the message and subtracting one counts the requests: one at start-up and
		// one on the return to the menu.
		Assert.Equal(2, Log.ToString().Split("Ads: interstitial asked for").Length - 1);
	}

	[Fact]
	public void PauseFreezesTheWorldResumeEasesBackAndQuitGoesToTheMenu()
	{
		Start();
		StartRun();
		float speed = Game.Speed;
		Run("click OnPauseClick");
		Assert.Equal(MenuState.PAUSE, UI.State);
		Assert.True(Game.IsPaused);
		// Pausing drops the speed to 0, so the tube does not move during the wait.
		Assert.Equal(0, Game.Speed);
		float z = Host.Scene.Tube.transform.position.z;
		Run("wait 1");
		Assert.Equal(z, Host.Scene.Tube.transform.position.z);

		Run("click OnResumeClick");
		Assert.Equal(MenuState.GAME, UI.State);
		Assert.False(Game.IsPaused);
		Steer(0.5f);
		// Half a second into the resume ramp the speed is above 0.1 but still below what it was;
		// 1.1 s in, it is back to the earlier speed to two decimals.
		Assert.InRange(Game.Speed, 0.1f, speed - 0.1f);
		Steer(0.6f);
		Assert.Equal(speed, Game.Speed, 2);

		Run("escape");
		Assert.Equal(MenuState.PAUSE, UI.State);
		Run("click OnQuitClick", "wait 2");
		Assert.Equal(MenuState.MAIN, UI.State);
		Assert.Equal(SceneMode.DEMO, Game.SceneMode);
		Assert.False(Game.IsPaused);
	}

	[Fact]
	public void BelowNightmareADirectionMayRepeatOnceButOnNightmareItAlwaysChanges()
	{
		Start();
		foreach (Difficulty difficulty in new[] { Difficulty.EASY, Difficulty.NIGHTMARE })
		{
			Game.CurrentDifficulty = difficulty;
			// SceneMode is set directly and Next is called with no frames in between, so only the
			// choice of direction is tested.
			Game.SceneMode = SceneMode.GAME;
			int longest = 0, run = 0;
			Dirrection last = Dirrection.NONE;
			for (int i = 0; i < 20000; i++)
			{
				Dirrection dirrection = Game.Next();
				// run counts how many times in a row the same direction has come up, and longest
				// keeps the highest count.
				run = dirrection == last ? run + 1 : 1;
				last = dirrection;
				longest = System.Math.Max(longest, run);
			}
			// The longest sequence is one less than maxRotateSequence, times sequenceStep.
			int sequence = (Game.settings.maxRotateSequence[(int)difficulty] - 1) * Game.settings.sequenceStep;
			if (difficulty == Difficulty.NIGHTMARE)
				Assert.Equal(sequence, longest);
			else
				Assert.InRange(longest, sequence + Game.settings.sequenceStep, 2 * sequence);
		}
	}
}
