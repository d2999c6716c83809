/*
 * Runs one word puzzle screen. Awake loads the puzzle image and its saved letter set, lays out two
 * rows of nine slots for the upper-cased sprite name, and fills parallel static lists that track
 * the empty slots. HintLetter reveals one empty slot, removes it from those lists and hides a
 * matching letter button; on a player press it also spends a letter hint and stores the choice in
 * PlayerPrefs, and ReleaseLetterOnStart replays stored choices for free. When no slots remain, the
 * filled letters are checked against the word, and a match saves progress and leaves through the
 * back button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[RequireComponent(typeof(Image))]
public class PlayScene : MonoBehaviour
{
    public AudioSource correct;
    public AudioSource incorrect;
    public AudioSource Hint;
    public Image image;
    public Image[] slots;
    /// <summary>
    /// Holds the active slots in word order across both rows of nine, so eighteen entries cover
    /// every slot position.
    /// </summary>
    Image[] activeSlots = new Image[18];
    /// <summary>
    /// These lists are static, so they keep their contents across instances; Reset clears them
    /// before Awake refills them.
    /// </summary>
    public static List<float> activeSlotsX = new List<float>();
    public static List<float> activeSlotsY = new List<float>();
    /// <summary>
    /// Shrinks as hints fill slots, staying index-aligned with activeSlotsOrder, activeTextsOrder
    /// and noSpaceWordChanging; activeTextsConst keeps every slot text for showing the solved word.
    /// </summary>
    public static List<Text> activeTexts = new List<Text>();
    public static List<Text> activeTextsConst = new List<Text>();
    /// <summary>
    /// Each entry is the slot's original position in the space-free word, so after removals an
    /// index into the shrinking lists can still be mapped back to noSpaceName.
    /// </summary>
    public static List<int> activeSlotsOrder = new List<int>();
    public static List<int> activeTextsOrder = new List<int>();
    public Text bombCount;
    public Text letterCount;
    public Text[] buttonTexts;
    public Text[] slotTexts;
    public Button[] buttons;
    public Button letterHint;
    public Button bombHint;
    public static string wordName;
    public static string noSpaceWord;
    /// <summary>
    /// Letters of still-empty slots, in the same order as activeTexts; HintLetter removes one
    /// character per reveal.
    /// </summary>
    string noSpaceWordChanging;
    /// <summary>
    /// One entry per letter of the word, " " while its slot is empty; the entries are joined and
    /// compared with noSpaceWord once no slot remains.
    /// </summary>
    public static List<string> noSpaceName = new List<string>();
    public static List<string> letters = new List<string>();
    /// <summary>
    /// While true, HintLetter is replaying saved hints, so it neither charges the counter nor saves
    /// the index again.
    /// </summary>
    bool start = false;
    /// <summary>
    /// -1 makes HintLetter pick a random empty slot; any other value forces that index during
    /// replay.
    /// </summary>
    int savedIndex;
    public Button BackButton;
    public Button redButton;
    public Transform NotificationPanel;
    public Transform topSlots;
    public Transform botSlots;
    public Transform letterPanel;

    public void Reset()
    {
        start = false;
        savedIndex = -1;
        wordName = string.Empty;
        noSpaceWord = string.Empty;
        noSpaceWordChanging = string.Empty;
        noSpaceName.Clear();
        letters.Clear();
        activeSlotsOrder.Clear();
        activeTextsOrder.Clear();
        activeTexts.Clear();
        activeTextsConst.Clear();
        activeSlotsX.Clear();
        activeSlotsY.Clear();
    }

    public void ReleaseLetterOnStart()
    {
        // The flat puzzle index is Index + (Level - 1) * packLevelCount. For example, Level 2 and
        // Index 3 give puzzle 15.
        if (SaveGame.LetterHintArray[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount].Count != 0)
        {
            start = true;
            for (int i = 0; i < SaveGame.LetterHintArray[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount].Count; i++)
            {
                // Saved indices refer to the shrinking lists as they were at each reveal, so they
                // must be replayed in their stored order to fill the same slots.
                savedIndex = SaveGame.LetterHintArray[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount][i];
                HintLetter();
            }
        }
    }

    public void ReleaseLetterOnPress()
    {
        if (PlayerPrefs.GetInt("LetterHintsCount") > 0)
        {
            // The hint sound is skipped for the last remaining letter, because that reveal ends
            // with the correct or incorrect sound instead.
            if (noSpaceWordChanging.Length > 1)
            {
                Hint.Play();
            }
            HintLetter();
        }
        else
        {
            // With no letter hints left, the video panel opens instead of a reveal.
            GoToStore();
        }
    }

    public void refreshLetterHint()
    {
        letterCount.text = PlayerPrefs.GetInt("LetterHintsCount").ToString();
    }

    public void HintLetter()
    {
        if (activeTexts.Count > 0)
        {
            if (start == false)
            {
                PlayerPrefs.SetInt("LetterHintsCount", PlayerPrefs.GetInt("LetterHintsCount") - 1);
                PlayerPrefs.Save();
                refreshLetterHint();
            }
            int index;
            if (savedIndex == -1)
            {
                // Range with int arguments excludes the upper bound, so the index is always a
                // valid position in activeTexts.
                index = UnityEngine.Random.Range(0, activeTexts.Count);
            }
            else
            {
                index = savedIndex;
            }
            // j is the slot's position in the whole word, needed because index only locates it in
            // the lists that have already shrunk.
            int j = activeTextsOrder[index];
            activeTexts[index].text = noSpaceWordChanging[index].ToString();
            noSpaceName[j] = noSpaceWordChanging[index].ToString();
            activeTexts.RemoveAt(index);
            activeSlotsOrder.RemoveAt(index);
            activeTextsOrder.RemoveAt(index);
            // IndexOf finds the first button holding this letter; that entry is blanked to " " so
            // a repeated letter maps to the next button on the next reveal.
            int letterIndex = letters.IndexOf(noSpaceWordChanging[index].ToString());
            letters[letterIndex] = " ";
            noSpaceWordChanging = noSpaceWordChanging.Remove(index, 1);
            buttons[letterIndex].gameObject.SetActive(false);
            if (start == false)
            {
                // The stored value is the index within the shrunk lists, which is what
                // ReleaseLetterOnStart feeds back through savedIndex.
                SaveGame.LetterHintArray[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount].Add(index);
                if (!PlayerPrefs.HasKey("Level"))
                {
                    PlayerPrefs.SetInt("Level", 1);
                }
                PlayerPrefsX.SetIntArray("Level" + (LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount), SaveGame.LetterHintArray[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount].ToArray());
                PlayerPrefs.Save();
            }
            // Runs only after the final empty slot is filled; the joined noSpaceName must equal
            // noSpaceWord for a win.
            if (noSpaceWordChanging.Length == 0 && activeSlotsOrder.Count == 0)
            {
                string name = string.Empty;
                for (int i = 0; i < noSpaceName.Count; i++)
                {
                    name += noSpaceName[i];
                }
                if (name == noSpaceWord)
                {
                    SaveGame.Solved[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount] = true;
                    PlayerPrefsX.SetBoolArray("LevelSolved", SaveGame.Solved);
                    SaveGame.Progress[LoadScene.Level - 1]++;
                    // Reaching 8 solved puzzles in a pack that is not the last unlocks the next
                    // pack, whose Locked entry sits at index Level, and grants winBonus of each
                    // hint type.
                    if (SaveGame.Progress[LoadScene.Level - 1] == 8 && LoadScene.Level != MarvelLetters.packsCount)
                    {
                        SaveGame.Locked[LoadScene.Level] = false;
                        PlayerPrefsX.SetBoolArray("PackLocked", SaveGame.Locked);
                        PlayerPrefs.SetInt("BombHintsCount", PlayerPrefs.GetInt("BombHintsCount") + MarvelLetters.winBonus);
                        PlayerPrefs.SetInt("LetterHintsCount", PlayerPrefs.GetInt("LetterHintsCount") + MarvelLetters.winBonus);
                        if (LoadScene.Level != MarvelLetters.packsCount)
                        {
                            ShowNotification("New Pack Unlocked!");
                        }
                    }
                    else if (SaveGame.Progress[LoadScene.Level - 1] == MarvelLetters.packLevelCount)
                    {
                        PlayerPrefs.SetInt("BombHintsCount", PlayerPrefs.GetInt("BombHintsCount") + MarvelLetters.winBonus);
                        PlayerPrefs.SetInt("LetterHintsCount", PlayerPrefs.GetInt("LetterHintsCount") + MarvelLetters.winBonus);
                    }
                    PlayerPrefsX.SetIntArray("PackProgress", SaveGame.Progress);
                    PlayerPrefs.Save();
                    LevelWin();
                    correct.Play();
                    // The back button is hidden and the image button disabled, then
                    // TriggerBackButton fires the back button's handlers after half a second.
                    BackButton.gameObject.SetActive(false);
                    transform.Find("Panel").Find("Image").GetComponent<Button>().interactable = false;
                    Invoke("TriggerBackButton", 0.5f);
                }
                else
                {
                    incorrect.Play();
                    // A wrong fill plays the error sound and runs whatever handlers the red button
                    // has.
                    redButton.onClick.Invoke();
                }
            }
        }
    }

    public void ShowNotification(string info)
    {
        NotificationPanel.Find("NotificationText").GetComponent<Text>().text = info;
        NotificationPanel.gameObject.SetActive(true);
    }

    public void LevelWin()
    {
        // Reads the solved flag from PlayerPrefs, so HintLetter saves LevelSolved before calling
        // this.
        if (PlayerPrefsX.GetBoolArray("LevelSolved")[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount])
        {
            letterHint.gameObject.SetActive(false);
            bombHint.gameObject.SetActive(false);
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < activeTextsConst.Count; i++)
            {
                // Fills every slot from noSpaceWord, which relies on activeTextsConst and
                // noSpaceWord having the same length, as Awake builds them.
                activeTextsConst[i].text = noSpaceWord[i].ToString();
            }
        }
    }

    public void PrepareObjects()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(true);
        }
        letterHint.gameObject.SetActive(true);
        bombHint.gameObject.SetActive(true);
        // Words whose length equals lettersLength start with the bomb hint disabled.
        if (noSpaceWord.Length == MarvelLetters.lettersLength)
        {
            bombHint.interactable = false;
        }
    }

    public void Bombed()
    {
        if (PlayerPrefs.GetInt("BombHintsCount") > 0)
        {
            Hint.Play();
            // Marks the puzzle as bombed so Awake keeps the bomb button disabled on later visits;
            // the counter drops by one and the button is disabled at once.
            SaveGame.Bombed[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount] = true;
            PlayerPrefsX.SetBoolArray("LevelBombed", SaveGame.Bombed);
            PlayerPrefs.SetInt("BombHintsCount", PlayerPrefs.GetInt("BombHintsCount") - 1);
            PlayerPrefs.Save();
            bombCount.text = PlayerPrefs.GetInt("BombHintsCount").ToString();
            bombHint.interactable = false;
        }
        else
        {
            GoToStore();
        }
    }

    public void GoToStore()
    {
        transform.Find("VideoPanel").gameObject.SetActive(true);
    }

    // Button Backward can be triggered with the call of Invoke method
    public void TriggerBackButton()
    {
        BackButton.onClick.Invoke();
    }

    void Awake()
    {
        Reset();
        image.sprite = LoadScene.image.sprite;
        wordName = LoadScene.image.sprite.name.ToUpper();
        // Each character of the saved string becomes the text of one letter button, in order.
        string currentSavedWord = PlayerPrefsX.GetStringArray("MarvelHeroes")[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount];
        for (int i = 0; i < currentSavedWord.Length; i++)
        {
            letters.Add(currentSavedWord[i].ToString());
        }
        int j = 0;
        string[] words = wordName.Split(' ');

        // Adjusting slots according to the screen
        float slotWidth = topSlots.GetComponent<RectTransform>().rect.width * 171 / 1683;
        float horizontalOffset = (topSlots.GetComponent<RectTransform>().rect.width - slotWidth * 9) / 8;
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].GetComponent<RectTransform>().sizeDelta = new Vector2(slotWidth, slots[i].GetComponent<RectTransform>().sizeDelta.y);
            // i % 9 puts slots 0-8 and 9-17 at the same x positions, one set per row.
            slots[i].GetComponent<RectTransform>().anchoredPosition = new Vector2((i % 9) * (slotWidth + horizontalOffset), slots[i].GetComponent<RectTransform>().anchoredPosition.y);
        }
        for (int i = 0; i < buttons.Length; i++)
        {
            // Buttons are made square with the width of the slot at the same index, which requires
            // at least as many slots as buttons.
            buttons[i].GetComponent<RectTransform>().sizeDelta = new Vector2(slots[i].GetComponent<RectTransform>().sizeDelta.x, slots[i].GetComponent<RectTransform>().sizeDelta.x);
        }
        for (int i = 0; i < letters.Count; i++)
        {
            buttonTexts[i].text = letters[i];
        }
        // The left edge moves by half a slot step for each unused slot in the row, centring the
        // word; a 5-letter word with a step of 189 shifts by 189 / 2 * 4 = 378.
        topSlots.GetComponent<RectTransform>().offsetMin = new Vector2((slotWidth + horizontalOffset) / 2 * (9 - Mathf.Min(words[0].Length, 9)), topSlots.GetComponent<RectTransform>().offsetMin.y);
        if (words.Length > 1)
        {
            botSlots.GetComponent<RectTransform>().offsetMin = new Vector2((slotWidth + horizontalOffset) / 2 * (9 - Mathf.Min(words[1].Length, 9)), botSlots.GetComponent<RectTransform>().offsetMin.y);
        }
        else
        {
            // A single-word name gives the bottom row the same offset as the top row.
            botSlots.GetComponent<RectTransform>().offsetMin = new Vector2(topSlots.GetComponent<RectTransform>().offsetMin.x, botSlots.GetComponent<RectTransform>().offsetMin.y);
        }

        int slotIndex = 0;
        for (int i = 0; i < wordName.Length; i++)
        {
            if (wordName[i].ToString() != " ")
            {
                slots[slotIndex].gameObject.SetActive(true);
                activeSlots[j] = slots[slotIndex];
                activeTexts.Add(slotTexts[slotIndex]);
                activeTextsConst.Add(slotTexts[slotIndex]);
                activeSlotsX.Add(activeSlots[j].transform.position.x);
                activeSlotsY.Add(activeSlots[j].transform.position.y);
                activeSlotsOrder.Add(j);
                activeTextsOrder.Add(j);
                j++;
                noSpaceName.Add(" ");
                // The saved letter string was read before this; noSpaceWord is built here one
                // non-space character at a time, and a space is skipped without adding to any
                // list.
                noSpaceWord += wordName[i].ToString();
                slotIndex++;
            }
            else
            {
                // A space moves the next letters to the start of the bottom row at slot 9.
                slotIndex = 9;
            }
        }
        // The changing copy starts as the whole word, aligned with activeTexts.
        noSpaceWordChanging = noSpaceWord;
        bombCount.text = PlayerPrefs.GetInt("BombHintsCount").ToString();
        refreshLetterHint();
        if (!PlayerPrefsX.GetBoolArray("LevelSolved")[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount])
        {
            PrepareObjects();
            // Saved letter hints are replayed before start and savedIndex go back to their
            // normal values. Later presses then charge the counter and pick a random slot.
            ReleaseLetterOnStart();
            // Resetting these after the replay makes later presses charge the counter and pick a
            // random slot.
            start = false;
            savedIndex = -1;
            // A puzzle bombed on an earlier visit keeps its bomb button disabled.
            if (PlayerPrefsX.GetBoolArray("LevelBombed")[LoadScene.Index + (LoadScene.Level - 1) * MarvelLetters.packLevelCount])
            {
                bombHint.interactable = false;
            }
        }
        else
        {
            // A puzzle that is already solved shows the full word and hides the buttons and hints.
            LevelWin();
            for (int i = 0; i < activeTextsConst.Count; i++)
            {
                activeTextsConst[i].text = noSpaceWord[i].ToString();
            }
            // Solved puzzles also show the Ball object.
            transform.Find("Ball").gameObject.SetActive(true);
        }
    }
}
