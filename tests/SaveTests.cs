/*
 * Checks that adding the game components to a GameObject on wiped PlayerPrefs writes one shuffled
 * letter set per level plus the starting locks, hints and sound flag. A second start then restores
 * edited prefs without rebuilding the sets. The tests share PlayerPrefs and SaveGame's static
 * state, so they rely on the assembly-wide switch-off of parallel tests. A last test checks what
 * an Accordion brings with it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class SaveTests
{
	static void StartGameObject()
	{
		// Reset before each build, as Player.Launch also does.
		SaveGame.onlyOnce = true;
		var game = new GameObject("Game");
		game.AddComponent<MarvelLetters>();
		game.AddComponent<SaveGame>();
	}

	[Fact]
	public void FirstLaunchSavesShuffledLetterSetsAndTheStartingState()
	{
		PlayerPrefs.DeleteAll();
		StartGameObject();

		string[] sets = PlayerPrefsX.GetStringArray("MarvelHeroes");
		Assert.Equal(180, sets.Length);
		for (int i = 0; i < sets.Length; i++)
		{
			string name = MarvelLetters.images[i].Replace(" ", "").ToUpper();
			// A set holds at least 14 letters: a 9-letter name gives 14, a 16-letter name gives
			// 16.
			Assert.Equal(Math.Max(14, name.Length), sets[i].Length);
			var rest = sets[i].ToList();
			foreach (char c in name)
				Assert.True(rest.Remove(c), name + " in " + sets[i]);
			Assert.All(rest, c => Assert.InRange(c, 'A', 'Z'));
		}
		// At least one set must not start with its name, showing the letters were shuffled.
		Assert.Contains(Enumerable.Range(0, 180), i => !sets[i].StartsWith(MarvelLetters.images[i].Replace(" ", "").ToUpper()));
		// Of 15 packs only the first starts unlocked.
		Assert.Equal(new[] { false }.Concat(Enumerable.Repeat(true, 14)), PlayerPrefsX.GetBoolArray("PackLocked"));
		Assert.Equal(4, PlayerPrefs.GetInt("LetterHintsCount"));
		Assert.Equal(4, PlayerPrefs.GetInt("BombHintsCount"));
		Assert.True(PlayerPrefsX.GetBool("SoundOn"));
	}

	[Fact]
	public void RelaunchLoadsTheSavedStateWithoutRebuildingTheLetterSets()
	{
		PlayerPrefs.DeleteAll();
		StartGameObject();
		string[] sets = PlayerPrefsX.GetStringArray("MarvelHeroes");
		SaveGame.Solved[5] = true;
		PlayerPrefsX.SetBoolArray("LevelSolved", SaveGame.Solved);
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefsX.SetIntArray("Level5", new[] { 2, 0 });
		PlayerPrefs.SetInt("LetterHintsCount", 7);
		PlayerPrefsX.SetBool("SoundOn", false);
		// Cleared so the check below shows that the saved SoundOn false paused audio.
		AudioListener.pause = false;

		StartGameObject();

		Assert.Equal(sets, PlayerPrefsX.GetStringArray("MarvelHeroes"));
		Assert.True(SaveGame.Solved[5]);
		Assert.Equal(new[] { 2, 0 }, SaveGame.LetterHintArray[5]);
		Assert.Empty(SaveGame.LetterHintArray[4]);
		Assert.Equal(7, SaveGame.LetterHints);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void AccordionBringsItsLayoutGroupSizeFitterAndToggleGroup()
	{
		var list = new GameObject("List");
		list.AddComponent<Accordion>();
		Assert.NotNull(list.GetComponent<VerticalLayoutGroup>());
		Assert.NotNull(list.GetComponent<ContentSizeFitter>());
		Assert.NotNull(list.GetComponent<ToggleGroup>());
	}
}
