// Stand-in for what the Unity engine and its editor do as the host, not the engine: the loaded
// level's objects, the assets under Resources, the input of a frame, the frame loop and level loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		// Makes a level's objects, as its scene in the editor holds them.
		public static Action<string> BuildLevel;
		public static AsyncOperation Loading;
		public static bool Quit;

		// Every object not kept with DontDestroyOnLoad goes; the level's own objects come.
		public static void LoadLevel (string name) {
			Objects.RemoveAll(o => !o.kept);
			Application.loadedLevelName = name;
			BuildLevel(name);
		}

		// Awake and Start once, then Update, then LateUpdate, of the objects active at that moment;
		// a load whose activation is allowed then activates.
		public static void Frame () {
			List<MonoBehaviour> behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			List<MonoBehaviour> fresh = behaviours.Where(b => !b.started && b.gameObject.activeSelf).ToList();
			fresh.ForEach(b => Call(b, "Awake"));
			fresh.ForEach(b => { b.started = true; Call(b, "Start"); });
			behaviours.ForEach(b => Call(b, "Update"));
			behaviours.ForEach(b => Call(b, "LateUpdate"));
			Keys.Clear();
			Axes.Clear();
			if (Loading != null && Loading.allowSceneActivation) {
				LoadLevel(Loading.levelName);
				Loading.progress = 1;
				Loading.isDone = true;
				Loading = null;
			}
		}

		static void Call (MonoBehaviour behaviour, string method) {
			if (behaviour.gameObject.activeSelf)
				behaviour.GetType().GetMethod(method)?.Invoke(behaviour, null);
		}
	}
}
