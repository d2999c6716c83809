// Stand-in for the Unity engine's object model (UnityEngine): game objects, components,
// transforms, Awake, Update and Invoke. Only the members the game's scripts and the example host
// call. It is not Unity; the engine can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly SceneState scene = Engine.building ?? Engine.active;
		bool active = true;

		public Transform transform { get; }
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			scene.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			active = value;
			if (!wasActive && activeInHierarchy && scene.loaded)
				transform.AwakeTree();
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type needed in require.types)
					if (GetComponent(needed) == null)
						AddComponent(needed);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			scene.components.Add(component);
			if (scene.loaded && activeInHierarchy)
				component.RunAwake();
			return component;
		}

		Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal bool awoken;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void RunAwake()
		{
			if (awoken)
				return;
			awoken = true;
			Call("Awake");
		}

		internal void Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) =>
			Engine.invokes.Add((Engine.time + time, this, methodName));
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector2 anchoredPosition;
		public int childCount => children.Count;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		/// <summary>The parent's position plus this one's anchoredPosition.</summary>
		public Vector2 position
		{
			get => parent == null ? anchoredPosition : parent.position + anchoredPosition;
			set => anchoredPosition = parent == null ? value : value - parent.position;
		}

		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// Only a direct child with exactly this name is found, unlike Unity, where the argument
		/// may be a slash-separated path further down the hierarchy.
		/// </summary>
		public Transform Find(string n) => children.FirstOrDefault(child => child.gameObject.name == n);

		internal void AwakeTree()
		{
			if (!gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.components.ToList())
				component.RunAwake();
			foreach (Transform child in children.ToList())
				child.AwakeTree();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 offsetMin;
		public Rect rect => new Rect { width = sizeDelta.x };
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type[] types;
		public RequireComponent(params Type[] types) { this.types = types; }
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
