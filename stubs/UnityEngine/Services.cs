// Stand-in for the Unity engine: Time, Input, Screen, Debug, PlayerPrefs (a key=value text file), Resources, TextAsset, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Input
	{
		internal static bool held, up;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 is ever reported here, so other buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280×720 here, while Unity reports the real window size.
		/// </summary>
		public static int width { get; } = 1280;
		public static int height { get; } = 720;
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> d;
		static string at;
		static readonly CultureInfo C = CultureInfo.InvariantCulture;
		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> D
		{
			get
			{
				if (d != null && at == Path) return d;
				d = new Dictionary<string, string>();
				if (File.Exists(at = Path))
					foreach (var l in File.ReadAllLines(at))
						if (l.IndexOf('=') > 0) d[l.Substring(0, l.IndexOf('='))] = l.Substring(l.IndexOf('=') + 1);
				return d;
			}
		}

		/// <summary>
		/// Every set writes the whole file at once, while Unity keeps changes in memory until Save
		/// or quit.
		/// </summary>
		static void Put(string key, string value) { D[key] = value; Save(); }
		public static void Save() { var x = D; File.WriteAllLines(at, x.Select(p => p.Key + "=" + p.Value)); }
		public static int GetInt(string key, int defaultValue = 0) => D.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, C, out var r) ? r : defaultValue;
		public static void SetInt(string key, int value) => Put(key, value.ToString(C));
		public static void DeleteAll() { d = new Dictionary<string, string>(); at = Path; Save(); }
	}

	public class TextAsset : Object
	{
		public string text { get; }
		public TextAsset(string text) => this.text = text;
		public override string ToString() => text;
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			var f = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path);
			var dir = System.IO.Path.GetDirectoryName(f);
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, System.IO.Path.GetFileName(f) + ".*").OrderBy(x => x).FirstOrDefault() : null;
			// Only TextAsset can be loaded here, and any other requested type gives null, unlike
			// Unity, which loads other asset types too.
			return file != null && typeof(T).IsAssignableFrom(typeof(TextAsset)) ? (T)(Object)new TextAsset(File.ReadAllText(file)) { name = System.IO.Path.GetFileName(path) } : null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
	public sealed class HideInInspector : Attribute { }
	public abstract class PropertyAttribute : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height = 8) { } }
	public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type[] types;
		public RequireComponent(params Type[] types) => this.types = types;
	}
}
