// Small working replacement for PlayerPrefsX, the array-preferences script Unity projects carry
// (not in the repo, served by no registry): bools and arrays stored through PlayerPrefs as JSON.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetBool(string name, bool value) => PlayerPrefs.SetInt(name, value ? 1 : 0);

	public static bool GetBool(string name) => PlayerPrefs.GetInt(name) == 1;

	public static void SetBoolArray(string key, bool[] boolArray) => Set(key, boolArray);

	public static bool[] GetBoolArray(string key) => Get<bool>(key);

	public static void SetIntArray(string key, int[] intArray) => Set(key, intArray);

	public static int[] GetIntArray(string key) => Get<int>(key);

	public static void SetStringArray(string key, string[] stringArray) => Set(key, stringArray);

	public static string[] GetStringArray(string key) => Get<string>(key);

	static void Set<T>(string key, T[] array) => PlayerPrefs.SetString(key, JsonSerializer.Serialize(array));

	/// <summary>A missing key reads as an empty array.</summary>
	static T[] Get<T>(string key) => PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<T[]>(PlayerPrefs.GetString(key)) : new T[0];
}
