// Stand-in for the game engine (not on these machines): saved prefs kept in a file, the Resources
// folder, and the phone's device and plug-in bridges, which only log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>The prefs file: PLAYERPREFS_FILE, or game.prefs in the working folder.</summary>
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "game.prefs"; } }

		static Dictionary<string, string> values;

		internal static void Reload() { values = null; }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(Path))
						foreach (string line in File.ReadAllLines(Path).Where(l => l.Contains('\t')))
							values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
				}
				return values;
			}
		}

		/// <summary>Every saved pref, "key = value", in key order.</summary>
		public static IEnumerable<string> All() { return Values.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + p.Value); }

		static void Set(string key, string value)
		{
			Values[key] = value;
			// Saves the file on every change, where Unity keeps changes in memory until Save or
			// quit.
			Save();
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save() { File.WriteAllLines(Path, Values.Select(p => p.Key + "\t" + p.Value)); }
	}

	public static class Resources
	{
		/// <summary>Set while a component's constructor runs, where the engine refuses loading.</summary>
		internal static bool constructing;

		/// <summary>Finds the file under the output's Resources folder; absent gives null.</summary>
		public static Object Load(string path, Type systemTypeInstance = null)
		{
			if (constructing)
				throw new InvalidOperationException("Resources.Load is not allowed in a component's constructor: " + path);
			string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			string name = System.IO.Path.GetFileNameWithoutExtension(file);
			byte[] data = File.ReadAllBytes(file);
			// Only a .png asked for as Sprite heeds the type; other files go by extension, and the
			// rest become a GUISkin, where Unity returns the asset's own type, or null if it is
			// not the type asked for.
			if (file.EndsWith(".png") && systemTypeInstance == typeof(Sprite))
				return new Sprite { name = name, rect = new Rect(0, 0, BigEndian(data, 16), BigEndian(data, 20)) };
			if (file.EndsWith(".png"))
				return new Texture2D { name = name, width = BigEndian(data, 16), height = BigEndian(data, 20) };
			if (file.EndsWith(".wav"))
				return new AudioClip { name = name, length = (float)BitConverter.ToInt32(data, 40) / BitConverter.ToInt32(data, 28) };
			return new GUISkin { name = name };
		}

		static int BigEndian(byte[] data, int at) { return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3]; }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Debug.Log("Android: " + className + "." + methodName + "()"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Android: " + className + "." + methodName + "()");
			// Gives a new T made from the class name, not the Java method's result as in Unity.
			return (T)Activator.CreateInstance(typeof(T), className);
		}
	}
}
