// A plain stand-in for the Unity engine: the stand-in's own part, which plays the player's loop for
// the start and the tests. It holds the build list, loads scenes and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// One thing an OnGUI pass drew: its kind, texture or style name, text and shifted rect.
	public class GUIDraw {
		public string kind, name, text;
		public Rect rect;
	}

	public static class Engine {
		// The build list: each scene's name and what it creates, index = place in the list.
		public static (string name, Action create)[] scenes;
		// The objects of the scene that is loaded.
		public static readonly List<GameObject> objects = new List<GameObject>();
		// What the last OnGUI pass drew.
		public static readonly List<GUIDraw> draws = new List<GUIDraw>();
		public static bool quitAsked;
		internal static int pending = -1;

		// Starts a run at scene 0, clearing what a previous run left.
		public static void Run(params (string name, Action create)[] buildList) {
			scenes = buildList;
			quitAsked = false;
			Input.down = null;
			PlayerPrefs.keys.Clear();
			AdvertisementManager.Reset();
			Load(0);
		}

		// One frame: Start on the behaviours that are new, then Update, then OnGUI, with a tap at a
		// screen point or a key pressed; a scene asked for is loaded at its end.
		public static void Frame((float x, float y)? click = null, string key = null) {
			Input.up = Input.down;
			Input.down = key;
			List<Behaviour> behaviours = Behaviours();
			foreach (Behaviour behaviour in behaviours)
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (Behaviour behaviour in behaviours)
				if (behaviour.enabled)
					Send(behaviour, "Update");
			draws.Clear();
			GUI.click = click;
			foreach (Behaviour behaviour in behaviours)
				if (behaviour.enabled)
					Send(behaviour, "OnGUI");
			GUI.click = null;
			if (pending >= 0)
				Load(pending);
		}

		// Runs frames of Time.deltaTime for that long.
		public static void Wait(float seconds) {
			for (int frame = (int)Math.Round(seconds / Time.deltaTime); frame > 0; frame--)
				Frame();
		}

		static void Load(int index) {
			pending = -1;
			objects.Clear();
			draws.Clear();
			Application.loadedLevel = index;
			Console.WriteLine("Scene: " + scenes[index].name);
			scenes[index].create();
			foreach (Behaviour behaviour in Behaviours())
				Send(behaviour, "Awake");
		}

		// The behaviours of the loaded scene's objects, as they stand now.
		static List<Behaviour> Behaviours() {
			return objects.SelectMany(gameObject => gameObject.components).OfType<Behaviour>().ToList();
		}

		// Scripts declare their messages by name; they are not overrides.
		static void Send(Behaviour behaviour, string message) {
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null)
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
