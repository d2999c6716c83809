/*
 * Plays the game through Host with the Player helpers and checks the main, pack and store screens:
 * which objects show, which scene index is active, what PlayerPrefs hold, and where Back and
 * escape lead.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class HostTests
{
	[Fact]
	public void MainScreenOpensPackOneLocksTheOthersShowsProgressAndScrollsToTheLastPack()
	{
		Launch();
		Assert.True(Shown("Pack1/Button"));
		Assert.False(Shown("Pack1/LockImage"));
		Assert.True(Shown("Pack2/LockImage"));
		Assert.False(Shown("Pack2/Button") || Shown("Pack2/Text") || Shown("Pack2/ProgressBar"));
		Assert.Contains("can't be pressed", Tap("Pack2/Button"));
		Assert.Equal(0, Scene);

		// Progress is saved before the main screen is reopened, so Pack1's slider reads the saved
		// 3.
		SaveGame.Progress[0] = 3;
		PlayerPrefsX.SetIntArray("PackProgress", SaveGame.Progress);
		Open(2, 1);
		Tap("Back", "Back");
		Assert.Equal(0, Scene);
		Assert.Equal(3, Host.Find("Pack1/ProgressBar").GetComponent<Slider>().value);
		Assert.True(Shown("Pack2/Button"));
		Assert.Equal(85, Host.Find("ScrollList").transform.anchoredPosition.y);
	}

	[Fact]
	public void PackScreenShowsThePacksPicturesAndSolvedMarksAndOpensALevel()
	{
		Launch();
		// Pack 2, level 3 is marked solved before pack 2 opens, so Level3/Solved should be the
		// only mark shown.
		SaveGame.Solved[Index(2, 3)] = true;
		PlayerPrefsX.SetBoolArray("LevelSolved", SaveGame.Solved);
		Open(2, 5);
		Tap("Back");
		for (int level = 1; level <= 12; level++)
		{
			Assert.Equal(MarvelLetters.images[Index(2, level)], Host.Find("Level" + level + "/Image").GetComponent<Image>().sprite.name);
			Assert.Equal(level == 3, Shown("Level" + level + "/Solved"));
		}
		Tap("Level5");
		Assert.Equal(2, Scene);
		Assert.Equal(MarvelLetters.images[Index(2, 5)], Host.Find("Panel/Image").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void SoundSwitchTogglesTheSavedStateAudioAndIcon()
	{
		Launch();
		Tap("Sound");
		Assert.False(PlayerPrefsX.GetBool("SoundOn"));
		Assert.True(AudioListener.pause);
		Assert.Equal("soundOff", Host.Find("Sound").GetComponent<Image>().sprite.name);
		Tap("Sound");
		Assert.True(PlayerPrefsX.GetBool("SoundOn"));
		Assert.False(AudioListener.pause);
		Assert.Equal("soundOn", Host.Find("Sound").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void StoreReturnsToTheScreenItWasOpenedFrom()
	{
		Launch();
		Tap("Store");
		Assert.Equal(3, Scene);
		Tap("Back");
		Assert.Equal(0, Scene);

		// With no letter hints, the LetterHint tap opens VideoPanel, and its Store button is
		// tapped from the play screen, so Back returns to scene 2.
		PlayerPrefs.SetInt("LetterHintsCount", 0);
		Tap("Pack1/Button", "Level1", "LetterHint", "VideoPanel/Store");
		Assert.Equal(3, Scene);
		Tap("Back");
		Assert.Equal(2, Scene);
	}

	[Fact]
	public void EscapePressesBackOnThePackPlayAndStoreScreens()
	{
		Launch();
		Tap("Pack1/Button", "Level1");
		// Escape walks back from play to pack to main; from the store it returns to main, where
		// the store was opened.
		Run("key escape");
		Assert.Equal(1, Scene);
		Run("key escape");
		Assert.Equal(0, Scene);
		Tap("Store");
		Run("key escape");
		Assert.Equal(0, Scene);
	}
}
