// The game's start: an example host that plays the engine's part. It builds the scenes, reads a
// player's taps from standard input, runs a frame after each and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	const string Usage = "usage: tap PATH | key escape | quit";

	static void Main()
	{
		Start();
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Command(line));
		// The engine writes PlayerPrefs to disk when the application quits.
		PlayerPrefs.Save();
	}

	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene(0);
	}

	/// <summary>Carries out one command, runs a frame and returns the screen, and again when the
	/// clock moving on a second changed it.</summary>
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string said = "";
		if (words.Length == 2 && words[0] == "tap")
			said = Tap(words[1]);
		else if (words.Length != 2 || words[0] != "key" || words[1] != "escape")
			return Usage + "\n";
		Engine.Frame(words[0] == "key" ? new[] { KeyCode.Escape } : new KeyCode[0]);
		string screen = Screen();
		Engine.Advance(1);
		string later = Screen();
		return said + screen + (later != screen ? later : "");
	}

	/// <summary>Presses the Button of the active object whose path ends with path.</summary>
	static string Tap(string path)
	{
		GameObject target = Find(path);
		Button button = target?.GetComponent<Button>();
		if (button == null)
			return "There is no " + path + " to tap.\n";
		if (!target.activeInHierarchy || !button.interactable)
			return path + " can't be pressed.\n";
		button.onClick.Invoke();
		return "";
	}

	/// <summary>The object of the active scene whose path ends with path, an active one first.</summary>
	public static GameObject Find(string path) =>
		Objects().Where(o => o.path == path || o.path.EndsWith("/" + path)).Select(o => o.gameObject)
			.OrderByDescending(o => o.activeInHierarchy).FirstOrDefault();

	static IEnumerable<(GameObject gameObject, string path)> Objects() =>
		SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(root => Walk(root.transform, root.name));

	static IEnumerable<(GameObject, string)> Walk(Transform transform, string path)
	{
		yield return (transform.gameObject, path);
		for (int i = 0; i < transform.childCount; i++)
			foreach (var child in Walk(transform.GetChild(i), path + "/" + transform.GetChild(i).gameObject.name))
				yield return child;
	}

	/// <summary>Every active object that shows something, indented by hierarchy. A letter that
	/// sits on a slot is shown on that slot.</summary>
	public static string Screen()
	{
		Scene scene = SceneManager.GetActiveScene();
		Dictionary<Transform, Transform> placed = Objects().Select(o => o.gameObject)
			.Where(o => o.activeInHierarchy && o.GetComponent<ChangeSlot>() != null && SlotAt(o.transform) != null)
			.ToDictionary(o => o.transform, o => SlotAt(o.transform));
		var text = new StringBuilder("== " + scene.buildIndex + " " + scene.name + " ==\n");
		foreach (GameObject root in scene.GetRootGameObjects())
			text.Append(Lines(root.transform, 0, placed));
		return text.ToString();
	}

	static Transform SlotAt(Transform letter) =>
		Objects().Select(o => o.gameObject.transform).FirstOrDefault(t => t.gameObject.activeInHierarchy && t.gameObject.name.StartsWith("Slot")
			&& Math.Abs(t.position.x - letter.position.x) < 0.01f && Math.Abs(t.position.y - letter.position.y) < 0.01f);

	static string Lines(Transform transform, int depth, Dictionary<Transform, Transform> placed)
	{
		GameObject o = transform.gameObject;
		if (!o.activeInHierarchy)
			return "";
		var children = new StringBuilder();
		for (int i = 0; i < transform.childCount; i++)
			if (!placed.ContainsKey(transform.GetChild(i)))
				children.Append(Lines(transform.GetChild(i), depth + 1, placed));
		foreach (Transform letter in placed.Keys.Where(letter => placed[letter] == transform))
			children.Append(Lines(letter, depth + 1, placed));
		Text label = o.GetComponent<Text>();
		label = label?.text == "" ? null : label;
		Image image = o.GetComponent<Image>();
		Slider slider = o.GetComponent<Slider>();
		Button button = o.GetComponent<Button>();
		if (label == null && image == null && slider == null && button == null && children.Length == 0)
			return "";
		return new string(' ', depth * 2) + o.name
			+ (label != null ? " \"" + label.text + "\"" : "")
			+ (label?.color == MarvelLetters.redColor ? " (red)" : "")
			+ (image?.sprite != null ? " <" + image.sprite.name + ">" : "")
			+ (slider != null ? " = " + slider.value : "")
			+ (button == null ? "" : button.interactable ? " [button]" : " [button, not interactable]")
			+ "\n" + children;
	}
}
