// Stand-in for the Unity engine's value types, input, resources, audio and PlayerPrefs
// (UnityEngine). Only the members the game's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
	}

	public struct Rect
	{
		public float width;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		/// <summary>
		/// Compares each channel exactly, unlike Unity, whose Color equality allows a small
		/// tolerance, so colors that Unity would treat as equal can differ here.
		/// </summary>
		public static bool operator ==(Color l, Color r) => l.r == r.r && l.g == r.g && l.b == r.b && l.a == r.a;
		public static bool operator !=(Color l, Color r) => !(l == r);
		public override bool Equals(object other) => other is Color c && this == c;
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public static class Mathf
	{
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>An int from minInclusive up to, not including, maxExclusive.</summary>
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public class Sprite : Object
	{
	}

	public static class Resources
	{
		/// <summary>The art is not in the repo: a blank placeholder named after the path's last part.</summary>
		public static T Load<T>(string path) where T : Object, new() => new T { name = path.Substring(path.LastIndexOf('/') + 1) };
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Unity plays the source's clip; this stub instead writes a line with the object's name,
		/// and writes nothing while AudioListener.pause is set.
		/// </summary>
		public void Play()
		{
			if (!AudioListener.pause)
				Console.WriteLine("♪ " + gameObject.name);
		}
	}

	/// <summary>Kept in memory; Save writes them to a file in the working directory, read back on first use.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.json";

		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		static Store Prefs => store ??= File.Exists(FileName) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FileName)) : new Store();

		public static bool HasKey(string key) => Prefs.Ints.ContainsKey(key) || Prefs.Strings.ContainsKey(key);

		public static int GetInt(string key) => Prefs.Ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) { Prefs.Strings.Remove(key); Prefs.Ints[key] = value; }

		public static string GetString(string key) => Prefs.Strings.TryGetValue(key, out string value) ? value : "";

		public static void SetString(string key, string value) { Prefs.Ints.Remove(key); Prefs.Strings[key] = value; }

		public static void DeleteAll() => store = new Store();

		public static void Save() => File.WriteAllText(FileName, JsonSerializer.Serialize(Prefs));
	}
}
