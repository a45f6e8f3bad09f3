// Stand-in for UnityEngine.PlayerPrefs: int/float/string values by key, kept in PlayerPrefs.json under
// Application.persistentDataPath (memory only while that is empty). Loaded on first use, written on Save
// and, through SaveIfDirty, at the end of a frame where something changed.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, float> floats = new Dictionary<string, float>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static readonly JsonSerializerOptions options = new JsonSerializerOptions {
			IncludeFields = true,
			WriteIndented = true,
			NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals
		};
		static Store store;
		static bool dirty;

		static string FilePath
		{
			// Unity keeps these values in the platform's own store (the registry, a plist or
			// shared preferences), not in a JSON file under persistentDataPath.
			get { return string.IsNullOrEmpty(Application.persistentDataPath) ? null : Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		static Store Values
		{
			get
			{
				if (store == null)
				{
					string path = FilePath;
					try
					{
						if (path != null && File.Exists(path))
							store = JsonSerializer.Deserialize<Store>(File.ReadAllText(path), options);
					}
					catch (System.Exception e)
					{
						Debug.LogWarning("PlayerPrefs: unreadable " + path + ": " + e.Message);
					}
					if (store == null || store.ints == null || store.floats == null || store.strings == null)
						store = new Store();
					dirty = false;
				}
				return store;
			}
		}

		// Forgets the values in memory, so the next use reads the file under the current persistentDataPath.
		public static void Reload()
		{
			store = null;
			dirty = false;
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Values.ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			float v;
			return Values.floats.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values.strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			DeleteKey(key);
			store.ints[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			DeleteKey(key);
			store.floats[key] = value;
		}

		public static void SetString(string key, string value)
		{
			DeleteKey(key);
			store.strings[key] = value ?? "";
		}

		public static bool HasKey(string key)
		{
			Store s = Values;
			return s.ints.ContainsKey(key) || s.floats.ContainsKey(key) || s.strings.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Store s = Values;
			s.ints.Remove(key);
			s.floats.Remove(key);
			s.strings.Remove(key);
			dirty = true;
		}

		public static void DeleteAll()
		{
			store = new Store();
			dirty = true;
		}

		public static void Save()
		{
			string path = FilePath;
			if (store == null || path == null)
				return;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(store, options));
			dirty = false;
		}

		/// <summary>
		/// Unity writes changes to disk only on Save or when the application quits, not after each
		/// frame that changed something.
		/// </summary>
		internal static void SaveIfDirty()
		{
			if (dirty)
				Save();
		}
	}
}
