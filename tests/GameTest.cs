using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, as in Unity: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on a device of its own: its PlayerPrefs file and cloud folder, with the log
/// captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly TextWriter console = Console.Out;
	protected readonly StringWriter Log = new StringWriter();
	protected readonly string Folder = Directory.CreateTempSubdirectory("akilrush-").FullName;
	protected Host Host;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("AKILRUSH_PREFS", Path.Combine(Folder, "PlayerPrefs.json"));
		Environment.SetEnvironmentVariable("AKILRUSH_CLOUD", CloudFolder);
		Console.SetOut(Log);
	}

	protected string CloudFolder => Path.Combine(Folder, "cloud");
	protected string CloudSave => Path.Combine(CloudFolder, "PlayerProgress");
	protected static GameManager Game => Singleton<GameManager>.Instance;
	protected static UIManager UI => Singleton<UIManager>.Instance;

	/// <summary>
	/// Starts the game, as with the README's command, and waits out the opening fade.
	/// </summary>
	protected void Start()
	{
		Host = new Host();
		Host.Wait(2);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands)
			Host.Execute(command);
	}

	/// <summary>
	/// Starts a run from the main menu and plays its first seconds.
	/// </summary>
	protected void StartRun()
	{
		Run("click OnStartClick", "wait 1.5");
		Steer(1.5f);
	}

	/// <summary>
	/// Plays as a player would, by touch or tilt: turns the ball toward the road under it.
	/// </summary>
	protected void Steer(float seconds)
	{
		for (int frame = 0; frame < seconds * 60 && !Game.IsLosed; frame++)
		{
			float off = Mathf.DeltaAngle(Game.BallAngle, Host.RoadAngle);
			int turn = off < -1 ? -1 : off > 1 ? 1 : 0;
			Touch(turn);
			Input.acceleration = new Vector3(turn, 0, 0);
			Host.Wait(1 / 60f);
		}
		Touch(0);
		Input.acceleration = Vector3.zero;
	}

	private void Touch(int turn)
	{
		Host.Scene.Left.OnPointerUp(null);
		Host.Scene.Right.OnPointerUp(null);
		if (turn != 0)
			(turn < 0 ? Host.Scene.Left : Host.Scene.Right).OnPointerDown(null);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(Folder, true);
	}
}
