using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: loads the scene and plays it with commands from standard input, one a line (see
/// README.md), printing the game's state after each.
/// </summary>
public class Host
{
	private const float FrameTime = 1f / 60f;

	public GameScene Scene { get; } = GameScene.Load();

	/// <summary>
	/// The angle of the road under the ball, the one the ball must stay near.
	/// </summary>
	public float RoadAngle => Scene.Tube.PartAt(Singleton<GameManager>.Instance.BallZ).localEulerAngles.z;

	public static void Main()
	{
		Host host = new Host();
		Console.WriteLine(host.Status());
		string line;
		while ((line = Console.ReadLine()) != null && host.Execute(line))
		{
		}
	}

	/// <summary>
	/// Runs one command and prints the state; false once the game has quit.
	/// </summary>
	public bool Execute(string line)
	{
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		string argument = words.Length > 1 ? words[1] : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "":
				return true;
			case "quit":
				return false;
			case "click":
				Click(argument);
				break;
			case "press":
			case "release":
				Touch(words[0] == "press", argument);
				break;
			case "tilt":
			case "wait":
				if (!float.TryParse(argument, CultureInfo.InvariantCulture, out float number))
					Console.WriteLine($"Not a number: {line}");
				else if (words[0] == "tilt")
					Input.acceleration = new Vector3(number, 0, 0);
				else
					Wait(number);
				break;
			case "escape":
				PlayerLoop.Frame(FrameTime, KeyCode.Escape);
				break;
			default:
				Console.WriteLine($"Unknown command: {line}");
				break;
		}
		Console.WriteLine(Status());
		return !PlayerLoop.IsQuitting;
	}

	/// <summary>
	/// Runs frames of 1/60 s for that long, or until the game quits.
	/// </summary>
	public void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FrameTime) && !PlayerLoop.IsQuitting; i++)
			PlayerLoop.Frame(FrameTime);
	}

	/// <summary>
	/// Taps a button of the panel on top: one of its public methods without arguments.
	/// </summary>
	private static void Click(string name)
	{
		UIPanel top = Singleton<UIManager>.Instance.UIStack.Peek();
		MethodInfo button = top.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
		if (button == null || !button.DeclaringType.IsSubclassOf(typeof(UIPanel)))
			Console.WriteLine($"No button {name} on {top.StateName}");
		else
			button.Invoke(top, null);
	}

	/// <summary>
	/// Touches or lifts one half of the screen, where the game panel is showing.
	/// </summary>
	private void Touch(bool press, string side)
	{
		TapCatcher catcher = side == "LEFT" ? Scene.Left : side == "RIGHT" ? Scene.Right : null;
		if (catcher == null || !catcher.gameObject.activeInHierarchy)
			Console.WriteLine($"Nothing to touch at {side}");
		else if (press)
			catcher.OnPointerDown(new PointerEventData());
		else
			catcher.OnPointerUp(new PointerEventData());
	}

	/// <summary>
	/// One line of the game's state, then each active label of the panel on top.
	/// </summary>
	public string Status()
	{
		GameManager game = Singleton<GameManager>.Instance;
		UIManager ui = Singleton<UIManager>.Instance;
		string status = FormattableString.Invariant($"state={ui.State} score={game.Score} best={game.GetProgress(game.InputMode, game.CurrentDifficulty)} speed={game.Speed:F2} paused={game.IsPaused} lost={game.IsLosed} mode={game.InputMode} difficulty={game.CurrentDifficulty} ball={game.BallAngle:F1} road={RoadAngle:F1}");
		foreach (Text label in ui.UIStack.Peek().GetComponentsInChildren<Text>())
			status += $"\n  {label.name}: {label.text}";
		return status;
	}
}
