/*
 * Loads or initialises the game's saved state into static fields that other scenes read. Awake
 * does the work only once per run, then either restores the pack, level and hint arrays from
 * PlayerPrefs or, on first launch, calls ResetPlayerPrefs to write defaults. Per-level letter
 * hints are rebuilt from "Level"+i keys into LetterHintArray.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveGame : MonoBehaviour {

	public static bool[] Solved, Bombed, Locked;
	public static int[] Progress;

	public static List<List<int>> LetterHintArray;

	public static int LetterHints, BombHints;

	public static bool adLoaded;

	public static bool onlyOnce = true;

	// --- Load or reset game ---
	void Awake () {
		// The flag is static, so Awake on later instances, such as after a scene reload, skips
		// loading and keeps the in-memory state.
		if (onlyOnce) {
			onlyOnce = false;

			LetterHintArray = new List<List<int>>();
			for (int i = 0; i < MarvelLetters.arraysLength; i++) {
				LetterHintArray.Add (new List<int>());
			}

			// turn off/on sound if player turned it off during the game
			if (!PlayerPrefs.HasKey ("SoundOn")) {
				PlayerPrefsX.SetBool ("SoundOn", true);
				PlayerPrefs.Save ();
			} else {
				// On first launch the default is stored and the listener is left unchanged;
				// otherwise it is paused when sound is off.
				AudioListener.pause = !PlayerPrefsX.GetBool ("SoundOn");
			}

			if (PlayerPrefs.HasKey ("Level")) {
				SetLevelHints ();
			}

			// reset preferences on first init
			if (!PlayerPrefs.HasKey ("PackLocked")) {
				ResetPlayerPrefs ();
			} else {
				Locked = PlayerPrefsX.GetBoolArray ("PackLocked");
				Solved = PlayerPrefsX.GetBoolArray ("LevelSolved");
				Progress = PlayerPrefsX.GetIntArray ("PackProgress");
				Bombed = PlayerPrefsX.GetBoolArray ("LevelBombed");
				LetterHints = PlayerPrefs.GetInt ("LetterHintsCount");
				BombHints = PlayerPrefs.GetInt ("BombHintsCount");
			}
		}
	}
	
	public void SetLevelHints() {
		for (int i = 0; i < MarvelLetters.arraysLength; i++) {
			if (PlayerPrefs.HasKey ("Level" + i)) {
				// Appends to the existing lists, so it relies on them being freshly created.
				for (int j = 0; j < PlayerPrefsX.GetIntArray ("Level" + i).Length; j++) {
					LetterHintArray [i].Add (PlayerPrefsX.GetIntArray ("Level" + i) [j]);
				}
			}
		}
	}

	// set game preferences to beginning state
	public void ResetPlayerPrefs() {
		LoadScene.Level = 1;

		// Sound and hero names are read before DeleteAll so they survive the wipe; on first run
		// SoundOn was just stored as true.
		bool soundState = PlayerPrefsX.GetBool ("SoundOn");
		string[] heroes = PlayerPrefsX.GetStringArray ("MarvelHeroes");

		PlayerPrefs.DeleteAll ();
		PlayerPrefsX.SetStringArray ("MarvelHeroes", heroes);

		Solved = new bool[MarvelLetters.arraysLength];
		Bombed = new bool[MarvelLetters.arraysLength];
		Locked = new bool[MarvelLetters.packsCount];
		Progress = new int[MarvelLetters.packsCount];

		LetterHintArray = new List<List<int>>();
		for (int i = 0; i < MarvelLetters.arraysLength; i++) {
			LetterHintArray.Add (new List<int>());
		}

		LetterHints = 4;
		BombHints = 4;

		for (int i = 0; i < Solved.Length; i++) {
			Solved [i] = false;
			Bombed [i] = false;
		}

		// Only the first pack starts unlocked, e.g. three packs give [false, true, true].
		Locked[0] = false;
		for (int i = 1; i < Locked.Length; i++) {
			Locked[i] = true;
		}

		for (int i = 0; i < Progress.Length; i++) {
			Progress [i] = 0;
		}
			
		PlayerPrefsX.SetBool ("SoundOn", soundState);
		PlayerPrefsX.SetBoolArray ("PackLocked", Locked);
		PlayerPrefsX.SetBoolArray ("LevelSolved", Solved);
		PlayerPrefsX.SetIntArray ("PackProgress", Progress);
		PlayerPrefsX.SetBoolArray ("LevelBombed", Bombed);
		PlayerPrefs.SetInt ("LetterHintsCount", LetterHints);
		PlayerPrefs.SetInt ("BombHintsCount", BombHints);
		PlayerPrefs.Save ();

		if (PlayerPrefs.HasKey ("Level")) {
			SetLevelHints ();
		}
	}
}
