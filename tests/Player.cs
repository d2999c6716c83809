using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the example host, as a player would.</summary>
static class Player
{
	/// <summary>Starts a new run of the game, from a new install unless fresh is false.</summary>
	public static void Launch(bool fresh = true)
	{
		if (fresh)
			PlayerPrefs.DeleteAll();
		SaveGame.onlyOnce = true;
		AudioListener.pause = false;
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		Host.Start();
	}

	/// <summary>Runs the commands and returns all they print, sounds included.</summary>
	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (string command in commands)
				output.Write(Host.Command(command));
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static string Tap(params string[] paths) => Run(paths.Select(path => "tap " + path).ToArray());

	public static int Scene => SceneManager.GetActiveScene().buildIndex;

	public static bool Shown(string path) => Host.Find(path)?.activeInHierarchy == true;

	public static string Text(string path) => Host.Find(path).GetComponent<Text>().text;

	public static int Index(int pack, int level) => (pack - 1) * MarvelLetters.packLevelCount + level - 1;

	/// <summary>Unlocks the pack in the save, opens it from the main screen and taps the level.</summary>
	public static void Open(int pack, int level)
	{
		SaveGame.Locked[pack - 1] = false;
		PlayerPrefsX.SetBoolArray("PackLocked", SaveGame.Locked);
		SceneManager.LoadScene(0);
		Tap("Pack" + pack + "/Button", "Level" + level);
	}

	public static IEnumerable<GameObject> Letters => Enumerable.Range(1, MarvelLetters.lettersLength).Select(i => Host.Find("Letter" + i));

	public static string LetterOf(GameObject letter) => letter.transform.GetChild(0).GetComponent<Text>().text;

	/// <summary>Taps free letter buttons that spell the word; returns what the last tap printed.</summary>
	public static string Spell(string word)
	{
		var used = new List<GameObject>();
		string output = "";
		foreach (char c in word.Replace(" ", "").ToUpper())
		{
			GameObject letter = Letters.First(o => o.activeInHierarchy && !used.Contains(o) && LetterOf(o) == c.ToString());
			used.Add(letter);
			output = Tap(letter.name);
		}
		return output;
	}

	public static string Solve(int pack, int level)
	{
		Open(pack, level);
		return Spell(MarvelLetters.images[Index(pack, level)]);
	}
}
