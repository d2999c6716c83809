// Stand-in for the Unity engine's player loop and scene loading (UnityEngine.SceneManagement).
// Engine is not a Unity class: it is the hook through which a host registers its scenes, runs a
// frame and moves the clock on, the parts the real engine does by itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	internal class SceneState
	{
		public int index;
		public string name;
		public bool loaded;
		public readonly List<GameObject> objects = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
	}

	public static class Engine
	{
		internal static SceneState active = new SceneState { index = -1, name = "", loaded = true };
		internal static SceneState building;
		internal static float time;
		internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();

		/// <summary>Registers how the scene of a build index is built.</summary>
		public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

		/// <summary>Replaces the active scene's objects with newly built ones and awakes them.</summary>
		internal static void Load(int buildIndex)
		{
			active.loaded = false;
			var scene = new SceneState { index = buildIndex, name = scenes[buildIndex].name };
			building = scene;
			try { scenes[buildIndex].build(); }
			finally { building = null; }
			active = scene;
			scene.loaded = true;
			foreach (Component component in scene.components.ToList())
				if (active == scene && component.gameObject.activeInHierarchy)
					component.RunAwake();
		}

		/// <summary>One frame: Update on the components of active objects, with these keys down.</summary>
		public static void Frame(params KeyCode[] keysDown)
		{
			Input.keysDown.UnionWith(keysDown);
			SceneState scene = active;
			foreach (Component component in scene.components.ToList())
				if (active == scene && component.awoken && component.gameObject.activeInHierarchy)
					component.Call("Update");
			Input.keysDown.Clear();
		}

		/// <summary>Moves the clock on, running the calls queued with Invoke that fall due.</summary>
		public static void Advance(float seconds)
		{
			time += seconds;
			while (true)
			{
				var due = invokes.Where(call => call.due <= time).OrderBy(call => call.due).FirstOrDefault();
				if (due.target == null)
					return;
				invokes.Remove(due);
				if (due.target.gameObject.scene == active)
					due.target.Call(due.method);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal SceneState state;
		public int buildIndex => state.index;
		public string name => state.name;

		public GameObject[] GetRootGameObjects() => state.objects.Where(o => o.transform.parent == null).ToArray();
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);

		public static Scene GetActiveScene() => new Scene { state = Engine.active };
	}
}
