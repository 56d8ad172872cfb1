// Stand-in for the Unity engine's player: loading the scene, the frame loop and Unity's
// messages (Awake, Start, Update), time, input and the application. The host drives it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		private static bool loading;

		/// <summary>
		/// Set by Application.Quit: the host stops its loop.
		/// </summary>
		public static bool IsQuitting { get; internal set; }
		/// <summary>
		/// Runs each frame after the behaviours' Update (the tween engine's update).
		/// </summary>
		public static event Action onUpdate;
		/// <summary>
		/// Runs when a new scene replaces the old one.
		/// </summary>
		public static event Action onSceneLoad;

		/// <summary>
		/// Destroys the old scene, builds the new one, then wakes its active behaviours in the order
		/// they were created, after all of them exist and have their fields set.
		/// </summary>
		public static void LoadScene(Action build)
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			onSceneLoad?.Invoke();
			PlayerPrefs.Reload();
			Time.timeScale = 1f;
			Input.acceleration = Vector3.zero;
			IsQuitting = false;
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (behaviour.gameObject.activeInHierarchy)
					Wake(behaviour);
		}

		internal static void Wake(MonoBehaviour behaviour)
		{
			if (loading || behaviour.awoken)
				return;
			behaviour.awoken = true;
			Send(behaviour, "Awake");
		}

		/// <summary>
		/// One frame of the given length: Start for the behaviours that have not started, then
		/// Update, then the tweens. keyUp is a key released in this frame.
		/// </summary>
		public static void Frame(float seconds, KeyCode? keyUp = null)
		{
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Input.keyUp = keyUp;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (!behaviour.started && Alive(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				if (behaviour.started && Alive(behaviour))
					Send(behaviour, "Update");
			onUpdate?.Invoke();
			Input.keyUp = null;
		}

		private static bool Alive(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

		/// <summary>
		/// Calls the most derived method of that name, a private one of a base class included.
		/// </summary>
		private static void Send(MonoBehaviour behaviour, string message)
		{
			Type type = behaviour.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				messages[(type, message)] = method;
			}
			try
			{
				method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static KeyCode? keyUp;

		/// <summary>
		/// The device tilt; the host sets it.
		/// </summary>
		public static Vector3 acceleration { get; set; }

		public static bool GetKeyUp(KeyCode key) => keyUp == key;
	}

	public static class Application
	{
		public static void Quit() => PlayerLoop.IsQuitting = true;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
