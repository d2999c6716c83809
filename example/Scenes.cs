// The game's four scenes, built in code as the engine would load them from its scene files: the
// objects, their components and fields, and each button's listeners in order.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load while Engine.building is set, so every GameObject it
/// creates joins the new scene, and no Awake runs until the builder has returned; fields assigned
/// after AddComponent, as in the loop that ends PlayScreen, are therefore already set when the
/// scripts awake.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The indexes are the ones SceneManager.LoadScene and LoadScene.GetScene receive: Host.Start
	/// loads 0, and the tests read 1 as the pack screen, 2 as play and 3 as the store.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(0, "Main", MainScreen);
		Engine.RegisterScene(1, "Pack", PackScreen);
		Engine.RegisterScene(2, "Play", PlayScreen);
		Engine.RegisterScene(3, "Store", StoreScreen);
	}

	static void MainScreen()
	{
		// Root gives every scene one LoadScene on its root, and all of that scene's scene-changing
		// taps go through it.
		GameObject root = Root("Main", out LoadScene load);
		GameObject game = Child("Game", root);
		game.AddComponent<MarvelLetters>();
		game.AddComponent<SaveGame>();
		GameObject sound = Child("Sound", root);
		sound.AddComponent<Button>();
		sound.AddComponent<Image>();
		OnTap(sound, sound.AddComponent<SoundButton>().SoundChange);
		// Listeners run in the order added, so SetPrevScene is called before GetScene(3); the
		// store test relies on Back returning to where it was opened.
		OnTap(Child("Store", root), load.SetPrevScene, () => load.GetScene(3));
		GameObject list = Child("ScrollList", root);
		root.AddComponent<MainScene>().scrollList = list.transform;
		// Only pack 1 starts with Button, Text and ProgressBar active and LockImage inactive;
		// every other pack is the reverse, so a Pack2/Button tap is refused.
		for (int p = 1; p <= MarvelLetters.packsCount; p++)
		{
			// A copy per iteration: a lambda capturing p would see the loop variable's final
			// value, packsCount + 1, on every button.
			int pack = p;
			GameObject item = Child("Pack" + p, list);
			OnTap(Child("Button", item, p == 1), () => load.GetLevel(pack), () => load.GetScene(1));
			Child("LockImage", item, p != 1).AddComponent<Image>();
			Label("Text", item, "Pack " + p, p == 1);
			Child("ProgressBar", item, p == 1).AddComponent<Slider>();
		}
	}

	static void PackScreen()
	{
		GameObject root = Root("Pack", out LoadScene load);
		PackScene scene = root.AddComponent<PackScene>();
		scene.buttons = new Button[MarvelLetters.packLevelCount];
		scene.solved = new Image[MarvelLetters.packLevelCount];
		for (int i = 0; i < scene.buttons.Length; i++)
		{
			// Copied for the same capture reason as pack in MainScreen.
			int index = i;
			GameObject level = Child("Level" + (i + 1), root);
			scene.buttons[i] = level.AddComponent<Button>();
			level.AddComponent<Image>();
			Image picture = Child("Image", level).AddComponent<Image>();
			scene.solved[i] = Child("Solved", level, false).AddComponent<Image>();
			// Five listeners in order: the level index is set first, then this level's picture and
			// credit, and scene 2 loads last.
			OnTap(level, () => load.GetIndex(index), () => load.GetImage(picture), () => load.setCopyrightImage(picture),
				load.setCopyrightText, () => load.GetScene(2));
		}
		BackButton(root, () => load.GetScene(0));
	}

	static void PlayScreen()
	{
		GameObject root = Root("Play", out LoadScene load);
		root.AddComponent<Image>();
		PlayScene play = root.AddComponent<PlayScene>();
		play.correct = Child("Correct", root).AddComponent<AudioSource>();
		play.incorrect = Child("Incorrect", root).AddComponent<AudioSource>();
		play.Hint = Child("Hint", root).AddComponent<AudioSource>();
		AudioSource click = Child("Click", root).AddComponent<AudioSource>();
		AudioSource back = Child("Return", root).AddComponent<AudioSource>();

		GameObject picture = Child("Image", Child("Panel", root));
		OnTap(picture, () => root.transform.Find("Copyright").gameObject.SetActive(true));
		play.image = picture.AddComponent<Image>();

		// Host.SlotAt pairs letters with slots by x and y position, so these offsets put the two
		// slot rows at different heights.
		GameObject top = Child("TopSlots", root), bottom = Child("BotSlots", root);
		top.GetComponent<RectTransform>().sizeDelta = new Vector2(1683, 171);
		top.transform.anchoredPosition = new Vector2(0, 400);
		bottom.transform.anchoredPosition = new Vector2(0, 200);
		play.topSlots = top.transform;
		play.botSlots = bottom.transform;
		play.slots = new Image[18];
		play.slotTexts = new Text[18];
		for (int i = 0; i < play.slots.Length; i++)
		{
			// Slots 0 to 8 go under TopSlots and 9 to 17 under BotSlots, all inactive; for example
			// i = 9 is the first slot of the second row.
			GameObject slot = Child("Slot" + i, i < 9 ? top : bottom, false);
			play.slots[i] = slot.AddComponent<Image>();
			play.slotTexts[i] = Label("Text", slot);
		}

		GameObject letters = Child("Letters", root);
		letters.transform.anchoredPosition = new Vector2(0, -200);
		play.letterPanel = letters.transform;
		play.buttons = new Button[MarvelLetters.lettersLength];
		play.buttonTexts = new Text[MarvelLetters.lettersLength];
		var changes = new ChangeSlot[MarvelLetters.lettersLength];
		for (int i = 0; i < changes.Length; i++)
		{
			GameObject letter = Child("Letter" + (i + 1), letters, false);
			// A grid of 7 columns 200 apart: i = 8 gives (200, -200), which under Letters at y
			// -200 sits at (200, -400), so every letter starts below y 0.
			letter.transform.anchoredPosition = new Vector2(i % 7 * 200, i / 7 * -200);
			play.buttons[i] = letter.AddComponent<Button>();
			letter.AddComponent<Image>();
			changes[i] = letter.AddComponent<ChangeSlot>();
			play.buttonTexts[i] = Label("Text", letter);
			// Each letter's button calls its own ChangeSlot.
			OnTap(letter, changes[i].ChangeSlotX);
		}

		GameObject letterHint = Child("LetterHint", root);
		// The cast gives the lambda a delegate type that Select can infer; every ChangeSlot's
		// GetBack runs first, and ReleaseLetterOnPress is appended so it runs last.
		play.letterHint = OnTap(letterHint, changes.Select(c => (UnityAction)c.GetBack).Append(play.ReleaseLetterOnPress).ToArray());
		play.letterCount = Label("LetterCount", letterHint);
		GameObject bombHint = Child("BombHint", root);
		// Built like LetterHint: ReallyBomb on every letter, then Bombed.
		play.bombHint = OnTap(bombHint, changes.Select(c => (UnityAction)c.ReallyBomb).Append(play.Bombed).ToArray());
		play.bombCount = Label("BombCount", bombHint);
		// The same Back button is stored on PlayScene and on every ChangeSlot below.
		play.BackButton = BackButton(root, () => load.GetScene(1));
		play.redButton = OnTap(Child("Red", root, false), changes.Select(c => (UnityAction)c.GetRed).ToArray());

		GameObject notification = Child("NotificationPanel", root, false);
		Label("NotificationText", notification);
		OnTap(Child("Close", notification), () => notification.SetActive(false));
		play.NotificationPanel = notification.transform;

		GameObject video = Child("VideoPanel", root, false), info = Child("InfoPanel", root, false);
		WatchVideo watch = video.AddComponent<WatchVideo>();
		watch.VideoPanel = video.transform;
		watch.InfoPanel = info.transform;
		OnTap(Child("Watch", video), watch.ShowRewardedAd);
		OnTap(Child("Store", video), load.SetPrevScene, () => load.GetScene(3));
		OnTap(Child("Close", video), () => video.SetActive(false));
		Label("Title", Child("Panel", info));
		// refreshLetterHint runs before the panel hides, so LetterCount shows a hint earned from a
		// video once OK is tapped.
		OnTap(Child("OK", info), play.refreshLetterHint, () => info.SetActive(false));

		Child("Ball", root, false).AddComponent<Image>();
		GameObject copyright = Child("Copyright", root, false);
		copyright.AddComponent<CopyrightInfo>();
		Child("Image", copyright, false).AddComponent<Image>();
		Label("Text", copyright, "", false);
		OnTap(Child("Close", copyright), () => copyright.SetActive(false));

		foreach (ChangeSlot change in changes)
		{
			change.correct = play.correct;
			change.incorrect = play.incorrect;
			change.letterClick = click;
			change.letterBack = back;
			change.letter = change.GetComponent<Button>();
			// GetChild(0) is the letter's Text, since Label added it as the letter's only child.
			change.text = change.transform.GetChild(0).GetComponent<Text>();
			change.letters = play.buttons;
			change.BackButton = play.BackButton;
			change.redButton = play.redButton;
			change.NotificationPanel = notification.transform;
			change.Image = picture.transform;
		}
	}

	static void StoreScreen()
	{
		GameObject root = Root("Store", out LoadScene load);
		StoreScene store = root.AddComponent<StoreScene>();
		root.AddComponent<InAppPurchase>();
		BackButton(root, store.StoreBackButton);
	}

	/// <summary>
	/// Every screen's root carries the LoadScene its buttons use.
	/// </summary>
	static GameObject Root(string name, out LoadScene load)
	{
		var root = new GameObject(name);
		load = root.AddComponent<LoadScene>();
		return root;
	}

	/// <summary>
	/// An object made inactive here has no Awake run, because the scene is not yet loaded; the
	/// Awake follows its later activation.
	/// </summary>
	static GameObject Child(string name, GameObject parent, bool active = true)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	static Text Label(string name, GameObject parent, string text = "", bool active = true)
	{
		Text label = Child(name, parent, active).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// An existing Button is reused, so a second OnTap on the same object adds listeners to the
	/// same onClick; each Level object gets its Button from PackScreen before OnTap runs.
	/// </summary>
	static Button OnTap(GameObject target, params UnityAction[] taps)
	{
		Button button = target.GetComponent<Button>() ?? target.AddComponent<Button>();
		foreach (UnityAction tap in taps)
			button.onClick.AddListener(tap);
		return button;
	}

	static Button BackButton(GameObject root, UnityAction tap)
	{
		GameObject back = Child("Back", root);
		Button button = OnTap(back, tap);
		// AndroidBackButton sits on each Back; the tests press escape on the pack, play and store
		// screens and expect Back's effect.
		back.AddComponent<AndroidBackButton>();
		return button;
	}
}
