// Stand-in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.Events). Only the
// members the game's scripts and the example host call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		/// <summary>Calls the listeners in the order they were added.</summary>
		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;

	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
		public bool interactable = true;
		public Image image => GetComponent<Image>();
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
		public Color color;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}

	public class VerticalLayoutGroup : MonoBehaviour
	{
	}

	public class ContentSizeFitter : MonoBehaviour
	{
	}

	public class ToggleGroup : MonoBehaviour
	{
	}
}
