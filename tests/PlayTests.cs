/*
 * Plays levels through Host and the Player helpers and checks the play screen: which slots and
 * letters show, what right and wrong words, letter and bomb hints, videos and picture taps do, and
 * what is saved in PlayerPrefs and shown again when a level or the game is reopened.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;
using static Player;

public class PlayTests
{
	/// <summary>
	/// Indexes of the shown slots, 0 to 8 being the top row and 9 to 17 the bottom.
	/// </summary>
	static int[] ShownSlots => Enumerable.Range(0, 18).Where(i => Shown("Slot" + i)).ToArray();

	/// <summary>
	/// Sorted, so the letters compare without regard to where they sit.
	/// </summary>
	static string ShownLetters => string.Concat(Letters.Where(o => o.activeInHierarchy).Select(LetterOf).OrderBy(c => c));

	[Fact]
	public void SlotsFollowTheNameWithASpaceStartingTheSecondRowAndLongNamesWrapping()
	{
		Launch();
		Open(2, 10);
		Assert.Equal("De Rossi", Host.Find("Panel/Image").GetComponent<Image>().sprite.name);
		// "De Rossi": D and E fill slots 0 and 1, the space moves to the second row, and ROSSI
		// fills 9 to 13.
		Assert.Equal(new[] { 0, 1, 9, 10, 11, 12, 13 }, ShownSlots);
		Assert.NotEqual(Host.Find("Slot0").transform.position.y, Host.Find("Slot9").transform.position.y);
		Open(5, 4);
		Assert.Equal(Enumerable.Range(0, 12), ShownSlots);
	}

	[Fact]
	public void RightWordSolvesTheLevelAndReturnsToThePack()
	{
		Launch();
		Open(1, 1);
		string output = Spell("Mandzukic");
		// screens[0] is everything printed before the pack screen first appears, the play screen
		// after the last letter.
		string[] screens = output.Split("== 1 Pack ==");
		Assert.Contains("♪ Correct", screens[0]);
		Assert.Contains("Image <Mandzukic> [button, not interactable]", screens[0]);
		Assert.DoesNotContain("Back", screens[0]);
		Assert.Equal(1, Scene);
		Assert.True(PlayerPrefsX.GetBoolArray("LevelSolved")[0]);
		Assert.Equal(1, PlayerPrefsX.GetIntArray("PackProgress")[0]);
		Assert.True(Shown("Level1/Solved"));
	}

	[Fact]
	public void WrongWordTurnsThePlacedLettersRedUntilOneIsTakenBack()
	{
		Launch();
		Open(1, 2);
		// Four letters placed in the level-2 slots give a wrong word, and all four turn red.
		string output = Spell("ELAB");
		Assert.Contains("♪ Incorrect", output);
		GameObject[] red = Letters.Where(o => o.transform.GetChild(0).GetComponent<Text>().color == MarvelLetters.redColor).ToArray();
		Assert.Equal(4, red.Length);
		Vector2 slot = red[0].transform.position;
		// Taking one red letter back clears every red letter, moves that letter off its slot and
		// keeps the play screen.
		Tap(red[0].name);
		Assert.DoesNotContain(Letters, o => o.transform.GetChild(0).GetComponent<Text>().color == MarvelLetters.redColor);
		Assert.NotEqual(slot.y, red[0].transform.position.y);
		Assert.Equal(2, Scene);
	}

	[Fact]
	public void EighthSolvedLevelUnlocksTheNextPackAndTwelfthAddsHintsAgainButTheLastPackUnlocksNothing()
	{
		Launch();
		for (int level = 1; level <= 7; level++)
			Solve(1, level);
		Assert.True(PlayerPrefsX.GetBoolArray("PackLocked")[1]);
		Assert.Contains("\"New Pack Unlocked!\"", Solve(1, 8));
		Assert.False(PlayerPrefsX.GetBoolArray("PackLocked")[1]);
		// The eighth solved level adds to both hint counts: 6 each here, 8 after the twelfth.
		Assert.Equal(6, PlayerPrefs.GetInt("LetterHintsCount"));
		Assert.Equal(6, PlayerPrefs.GetInt("BombHintsCount"));
		for (int level = 9; level <= 12; level++)
			Solve(1, level);
		Assert.Equal(8, PlayerPrefs.GetInt("LetterHintsCount"));
		Assert.Equal(8, PlayerPrefs.GetInt("BombHintsCount"));
		Assert.True(PlayerPrefsX.GetBoolArray("PackLocked")[2]);

		// Progress 7 makes the next solve pack 15's eighth; the test treats it as the last pack,
		// so nothing unlocks and the hint count stays 8.
		SaveGame.Progress[14] = 7;
		Assert.DoesNotContain("New Pack Unlocked!", Solve(15, 1));
		Assert.Equal(8, PlayerPrefsX.GetIntArray("PackProgress")[14]);
		Assert.Equal(8, PlayerPrefs.GetInt("LetterHintsCount"));
	}

	[Fact]
	public void LetterHintFillsASlotIsSavedAndTheLastOneSolvesTheLevel()
	{
		Launch();
		Open(1, 1);
		GameObject placed = Letters.First();
		Tap(placed.name, "LetterHint");
		Assert.Equal(3, PlayerPrefs.GetInt("LetterHintsCount"));
		Assert.Equal("3", Text("LetterCount"));
		int slot = Enumerable.Range(0, 9).Single(i => Text("Slot" + i + "/Text") != "");
		Assert.Equal("MANDZUKIC"[slot].ToString(), Text("Slot" + slot + "/Text"));
		// Of the 14 letters 13 remain active and all sit below y 0, so the tapped letter came back
		// before the hint filled a slot.
		Assert.Equal(13, Letters.Count(o => o.activeInHierarchy));
		Assert.DoesNotContain(Letters, o => o.activeInHierarchy && o.transform.position.y > 0);

		// Reopened without wiping prefs, the hinted letter and the count of 3 return.
		Launch(fresh: false);
		Tap("Pack1/Button", "Level1");
		Assert.Equal("MANDZUKIC"[slot].ToString(), Text("Slot" + slot + "/Text"));
		Assert.Equal("3", Text("LetterCount"));

		PlayerPrefs.SetInt("LetterHintsCount", 0);
		Tap("LetterHint");
		Assert.True(Shown("VideoPanel"));

		// Eight more hints fill the rest of the nine letters of MANDZUKIC, which solves the level.
		PlayerPrefs.SetInt("LetterHintsCount", 8);
		for (int i = 0; i < 8; i++)
			Tap("LetterHint");
		Assert.Equal(1, Scene);
		Assert.True(PlayerPrefsX.GetBoolArray("LevelSolved")[0]);
	}

	[Fact]
	public void BombHidesTheLettersTheWordDoesNotNeedOnceAndStaysAfterReopening()
	{
		Launch();
		Open(1, 4);
		Tap("BombHint");
		// Level 4's bomb leaves only ELLMRU; it works once per level, even after reopening.
		Assert.Equal("ELLMRU", ShownLetters);
		Assert.Equal(3, PlayerPrefs.GetInt("BombHintsCount"));
		Assert.Equal("3", Text("BombCount"));
		Assert.Contains("can't be pressed", Tap("BombHint"));
		Tap("Back", "Level4");
		Assert.Equal("ELLMRU", ShownLetters);
		Assert.False(Host.Find("BombHint").GetComponent<Button>().interactable);

		PlayerPrefs.SetInt("BombHintsCount", 0);
		Tap("Back", "Level1", "BombHint");
		Assert.True(Shown("VideoPanel"));
		// With no bombs, the tap opens VideoPanel and all 14 letters stay.
		Assert.Equal(14, ShownLetters.Length);

		Open(5, 9);
		Assert.False(Host.Find("BombHint").GetComponent<Button>().interactable);
	}

	[Fact]
	public void FinishedVideoGivesOneHintAndOthersGiveNothing()
	{
		Launch();
		PlayerPrefs.SetInt("LetterHintsCount", 0);
		Open(1, 1);
		Tap("LetterHint");
		// A skipped video keeps VideoPanel open without InfoPanel, and one that is not ready shows
		// the message; neither gives a hint.
		Advertisement.result = ShowResult.Skipped;
		Tap("Watch");
		Assert.True(Shown("VideoPanel"));
		Assert.False(Shown("InfoPanel"));
		Advertisement.ready = false;
		Tap("Watch");
		Assert.Equal("No video found.\nTry again later.", Text("InfoPanel/Panel/Title"));
		Assert.Equal(0, PlayerPrefs.GetInt("LetterHintsCount"));

		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		// OK closes the message, then a finished video gives one hint.
		Tap("OK", "LetterHint", "Watch");
		Assert.Equal("You got 1 Free Hint!", Text("InfoPanel/Panel/Title"));
		Assert.Equal(1, PlayerPrefs.GetInt("LetterHintsCount"));
		Tap("OK");
		// LetterCount shows the new hint once OK has been tapped.
		Assert.Equal("1", Text("LetterCount"));
	}

	[Fact]
	public void TappingThePictureShowsItsCredit()
	{
		Launch();
		Open(1, 2);
		Tap("Panel/Image");
		Assert.Equal("Bale", Host.Find("Copyright/Image").GetComponent<Image>().sprite.name);
		Assert.Equal("©" + MarvelLetters.copyRights[1], Text("Copyright/Text"));
	}

	[Fact]
	public void SolvedLevelReopensWithTheWordTheBallAndNoLettersOrHints()
	{
		Launch();
		// Index 2 is pack 1, level 3, which reopens solved.
		SaveGame.Solved[2] = true;
		PlayerPrefsX.SetBoolArray("LevelSolved", SaveGame.Solved);
		Open(1, 3);
		Assert.Equal("RONALDO", string.Concat(Enumerable.Range(0, 7).Select(i => Text("Slot" + i + "/Text"))));
		Assert.Empty(ShownLetters);
		Assert.False(Shown("LetterHint") || Shown("BombHint"));
		Assert.True(Shown("Ball"));
	}
}
