// Stand-in for the Unity engine's built-in components, assets and services, with the members the
// game calls. Devices are not rebuilt: nothing is drawn, and a played sound is one log line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public class Camera : Component
	{
		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main => PlayerLoop.objects.Find(go => go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() != null)?.GetComponent<Camera>();
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }

		public void Play()
		{
			if (clip != null)
				Debug.Log(FormattableString.Invariant($"Play {clip.name}{(loop ? " (loop)" : "")} volume {volume} pitch {pitch}{(mute ? " (muted)" : "")}"));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) =>
			Debug.Log(FormattableString.Invariant($"Play {clip.name} volume {volume} pitch 1"));
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		// No particles are simulated, so there are none to clear.
		public void Clear()
		{
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class TrailRenderer : Component
	{
		public bool emitting { get; set; } = true;

		// No trail is drawn, so there is none to clear.
		public void Clear()
		{
		}
	}

	/// <summary>
	/// Kept in a JSON file, AKILRUSH_PREFS or ~/.akilrush/PlayerPrefs.json, written on every change
	/// and read again when a scene loads (the game starts) or the file is moved.
	/// </summary>
	public static class PlayerPrefs
	{
		private class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		private static Store store;
		private static string storePath;

		private static string FilePath => Environment.GetEnvironmentVariable("AKILRUSH_PREFS")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".akilrush", "PlayerPrefs.json");

		private static Store Current
		{
			get
			{
				if (store == null || storePath != FilePath)
				{
					storePath = FilePath;
					store = File.Exists(storePath) ? JsonUtility.FromJson<Store>(File.ReadAllText(storePath)) : new Store();
				}
				return store;
			}
		}

		internal static void Reload() => store = null;

		public static int GetInt(string key, int defaultValue = 0) => Current.ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Current.floats.TryGetValue(key, out float value) ? value : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Current.strings.TryGetValue(key, out string value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			Current.ints[key] = value;
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			Current.floats[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Current.strings[key] = value;
			Save();
		}

		private static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, JsonUtility.ToJson(store));
		}
	}

	/// <summary>
	/// Loads the files of Resources/PATH beside the program, each named by its file name.
	/// </summary>
	public static class Resources
	{
		public static T[] LoadAll<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (!Directory.Exists(folder))
				return new T[0];
			return Directory.GetFiles(folder).OrderBy(f => f).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}

	/// <summary>
	/// JSON of public fields, as Unity writes it.
	/// </summary>
	public static class JsonUtility
	{
		private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class SpaceAttribute : Attribute
	{
	}

	public class CreateAssetMenuAttribute : Attribute
	{
		public string fileName { get; set; }
		public string menuName { get; set; }
	}
}
