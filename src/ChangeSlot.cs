/*
 * Moves one letter button between its home spot and the answer slots that are shared through
 * PlayScene's static lists, and checks the word once the last slot fills. signChanger records
 * whether the letter is placed or home, and GetBack undoes a placement by returning the slot to
 * the free list. A correct word saves progress, may unlock the next pack and grants hint bonuses.
 * A wrong word plays an error sound and fires the red button. Bombing hides letters the word no
 * longer needs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeSlot : MonoBehaviour
{
	public AudioSource correct;
	public AudioSource incorrect;
	public AudioSource letterClick;
	public AudioSource letterBack;

	private int buttonOrder;
	/// <summary>
	/// 1 means the letter is at home; -1 means it occupies slot buttonOrder.
	/// </summary>
	private int signChanger = 1;
	private float letterInitialX;
	private float letterInitialY;
	public Button letter;
	public Text text;
	public Button BackButton;
	public Button[] letters;
	public Button redButton;
	public Transform NotificationPanel;
	public Transform Image;

	void Awake()
	{
		letterInitialX = letter.GetComponent<RectTransform> ().anchoredPosition.x;
		letterInitialY = letter.GetComponent<RectTransform> ().anchoredPosition.y;

		// Flat level index is Index + (Level-1)*packLevelCount; with a pack size of 10, Level 2
		// and Index 3 give 13. A level already bombed is bombed again on load.
		if (PlayerPrefsX.GetBoolArray("LevelBombed")[LoadScene.Index + (LoadScene.Level-1)*MarvelLetters.packLevelCount])
			Bombing ();
	}

	public void ChangeSlotX ()
	{
		// Acts when a free slot exists, or when the letter is already placed, in which case a tap
		// sends it home.
		if (PlayScene.activeSlotsOrder.Count != 0 || signChanger == -1) {
			if (signChanger == 1) {
				letterClick.Play ();
				// Uses the first free slot in activeSlotsOrder, which GetBack keeps sorted, so the
				// lowest free slot fills first.
				letter.transform.position = new Vector2 (PlayScene.activeSlotsX [PlayScene.activeSlotsOrder [0]], PlayScene.activeSlotsY [PlayScene.activeSlotsOrder [0]]);
				buttonOrder = PlayScene.activeSlotsOrder [0];
				PlayScene.activeSlotsOrder.RemoveAt (0);
				// Records the letter in that slot so the assembled word can be compared.
				PlayScene.noSpaceName[buttonOrder] = text.text;
				signChanger = -1;

				// Only the placement that fills the last free slot checks the word.
				if (PlayScene.activeSlotsOrder.Count == 0) {
					
					string name = string.Empty;
					
					for (int i = 0; i < PlayScene.noSpaceName.Count; i++)
						name += PlayScene.noSpaceName [i];
					
					if (name == PlayScene.noSpaceWord) {
						
						SaveGame.Solved[LoadScene.Index + (LoadScene.Level-1)*MarvelLetters.packLevelCount] = true;
						PlayerPrefsX.SetBoolArray("LevelSolved", SaveGame.Solved);

						SaveGame.Progress[LoadScene.Level-1]++;

						// At 8 solved levels the next pack unlocks; Locked is indexed from 0, so
						// index Level is the following pack. The last pack is excluded.
						if (SaveGame.Progress[LoadScene.Level-1] == 8  && LoadScene.Level != MarvelLetters.packsCount) {
							SaveGame.Locked[LoadScene.Level] = false;
							PlayerPrefsX.SetBoolArray("PackLocked", SaveGame.Locked);

							PlayerPrefs.SetInt("BombHintsCount", PlayerPrefs.GetInt("BombHintsCount")+MarvelLetters.winBonus);
							PlayerPrefs.SetInt("LetterHintsCount", PlayerPrefs.GetInt("LetterHintsCount")+MarvelLetters.winBonus);

							ShowNotification("New Pack Unlocked!");
						}
						else if (SaveGame.Progress[LoadScene.Level-1] == MarvelLetters.packLevelCount) {
							PlayerPrefs.SetInt("BombHintsCount", PlayerPrefs.GetInt("BombHintsCount")+MarvelLetters.winBonus);
							PlayerPrefs.SetInt("LetterHintsCount", PlayerPrefs.GetInt("LetterHintsCount")+MarvelLetters.winBonus);
						}

						PlayerPrefsX.SetIntArray("PackProgress", SaveGame.Progress);

						PlayerPrefs.Save ();

						correct.Play ();
						BackButton.gameObject.SetActive (false);
						Image.GetComponent<Button> ().interactable = false;
						// Leaves through the back button's handler after 0.5 s; hiding that button
						// and disabling the image block taps in between.
						Invoke ("TriggerBackButton", 0.5f);
					} else {
						incorrect.Play ();
						redButton.onClick.Invoke ();
					}
				}
			} else {
				letterBack.Play ();

				// If the word was marked wrong, removing any letter turns every letter back to
				// black.
				if (letter.transform.GetChild (0).GetComponent<Text> ().color == MarvelLetters.redColor) {
					for (int i = 0; i < letters.Length; i++)
						letters [i].transform.GetChild (0).GetComponent<Text> ().color = MarvelLetters.blackColor;
				}
				
				GetBack ();
			}
		}
	}

	public void TriggerBackButton ()
	{
		BackButton.onClick.Invoke ();
	}

	public void ShowNotification(string info)
	{
		NotificationPanel.Find ("NotificationText").GetComponent<Text> ().text = info;
		NotificationPanel.gameObject.SetActive (true);
	}

	public void ReallyBomb ()
	{
		// Bombs only while at least one bomb hint is stored.
		if (PlayerPrefs.GetInt("BombHintsCount") > 0)
			Bombing ();
	}

	public void Bombing ()
	{
		// Unplaces the letter first, so its slot is freed.
		GetBack ();

		// Each letter the word needs removes one matching character from wordName, and a letter
		// with no match left is hidden. Extra duplicates therefore disappear, in the order the
		// letters are bombed.
		if (!PlayScene.wordName.Contains(text.text))
			letter.gameObject.SetActive (false);
		else
			PlayScene.wordName = PlayScene.wordName.Remove (PlayScene.wordName.IndexOf (text.text), 1);
	}

	public void GetBack()
	{
		// Does nothing when the letter is already home.
		if (signChanger == -1) {
			letter.transform.GetChild (0).GetComponent<Text> ().color = MarvelLetters.blackColor;
			letter.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (letterInitialX, letterInitialY);
			PlayScene.activeSlotsOrder.Add (buttonOrder);
			// Sorting keeps the lowest free slot first for the next placement.
			PlayScene.activeSlotsOrder.Sort ();
			// A space marks the slot as empty in the assembled name.
			PlayScene.noSpaceName [buttonOrder] = " ";
			buttonOrder = -1;
			signChanger = 1;
		}
	}

	public void GetRed()
	{
		// Only a placed letter turns red.
		if (signChanger == -1)
			letter.transform.GetChild (0).GetComponent<Text> ().color = MarvelLetters.redColor;
	}
}
