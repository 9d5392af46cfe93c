// A plain stand-in for the Unity engine, which can't be had here: only the members that the game's
// scripts call, doing what the scripts rely on the engine to do. The player's loop is in Engine.cs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {

	public class Object {
		public string name;

		// "if(trailer)" asks whether the object exists.
		public static implicit operator bool(Object exists) {
			return !ReferenceEquals(exists, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		// Finds a component beside this one by its class name.
		public Component GetComponent(string type) {
			return gameObject.components.Find(component => component.GetType().Name == type);
		}
	}

	public class Behaviour : Component {
		// A disabled behaviour gets no more calls from the engine. It's the engine's state, so it holds
		// even where the script's field initializers fail.
		public bool enabled {
			get { return !disabled; }
			set { disabled = !value; }
		}
		bool disabled;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class GameObject : Object {
		public string tag;
		internal readonly List<Component> components = new List<Component>();

		// A new object joins the scene that is loaded.
		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
		}

		// The engine makes the component itself: an error in its field initializers is logged, and
		// the fields from there on stay unset.
		public T AddComponent<T>() where T : Component, new() {
			T component = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
			Screen.constructing = true;
			try {
				typeof(T).GetConstructor(System.Type.EmptyTypes).Invoke(component, null);
			} catch (TargetInvocationException error) {
				System.Console.WriteLine("Exception: " + error.InnerException.Message);
			} finally {
				Screen.constructing = false;
			}
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(gameObject => gameObject.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.Find(gameObject => gameObject.tag == tag);
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen {
		public static int sleepTimeout;
		static int screenWidth, screenHeight;
		internal static bool constructing;

		// The engine rejects a read of the screen's size while a component is constructed.
		public static int width {
			get { return Size(screenWidth, "width"); }
			set { screenWidth = value; }
		}

		public static int height {
			get { return Size(screenHeight, "height"); }
			set { screenHeight = value; }
		}

		static int Size(int size, string name) {
			if (constructing)
				throw new System.InvalidOperationException("Screen." + name + " can't be read in a constructor or field initializer; read it in Awake or Start");
			return size;
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		// The frame's step, which the player sets.
		public static float deltaTime;
	}

	public static class Application {
		public static bool runInBackground;
		public static int loadedLevel;

		public static int levelCount {
			get { return Engine.scenes.Length; }
		}

		// The scene is loaded at the end of the frame, so the rest of the frame still sees the old
		// objects.
		public static void LoadLevel(string name) {
			Ask(System.Array.FindIndex(Engine.scenes, scene => scene.name == name), "'" + name + "'");
		}

		public static void LoadLevel(int index) {
			Ask(index, index.ToString());
		}

		static void Ask(int index, string scene) {
			if (index < 0 || index >= levelCount)
				System.Console.WriteLine("Error: scene " + scene + " is not in the build list");
			else
				Engine.pending = index;
		}

		public static void Quit() {
			Engine.quitAsked = true;
			System.Console.WriteLine("Quit");
		}

		// There is no browser here, so the URL is printed.
		public static void OpenURL(string url) {
			System.Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine("Debug.Log: " + message);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, string> keys = new Dictionary<string, string>();

		public static bool HasKey(string key) {
			return keys.ContainsKey(key);
		}

		public static string GetString(string key) {
			string value;
			return keys.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			keys[key] = value;
		}
	}

	public enum KeyCode { R, F1, Escape }

	// A key is named by its KeyCode in lower case; it is down in one frame and up in the next.
	public static class Input {
		internal static string down, up;

		public static bool GetKeyDown(string name) {
			return name == down;
		}

		public static bool GetKeyDown(KeyCode key) {
			return GetKeyDown(key.ToString().ToLowerInvariant());
		}

		public static bool GetKeyUp(KeyCode key) {
			return key.ToString().ToLowerInvariant() == up;
		}
	}

	public enum ScaleMode { ScaleToFit }

	public class GUIStyle {
		public string name;

		public static implicit operator GUIStyle(string name) {
			return new GUIStyle { name = name };
		}
	}

	public class GUISkin : Object {
		public GUIStyle label = "label";
	}

	// Rects are in screen space from the top left, shifted by the groups that are open.
	public static class GUI {
		public static int depth;
		public static GUISkin skin;
		// The tap of this frame, until a button takes it.
		internal static (float x, float y)? click;
		static readonly Stack<Rect> groups = new Stack<Rect>();

		public static void BeginGroup(Rect position) {
			groups.Push(position);
		}

		public static void EndGroup() {
			groups.Pop();
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {
			Draw("DrawTexture", image.name, "", position);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			return Press(Draw("Button", style.name, text, position));
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) {
			return Press(Draw("Button", image.name, "", position));
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("Label", style.name, text, position);
		}

		static Rect Draw(string kind, string name, string text, Rect position) {
			foreach (Rect group in groups) {
				position.x += group.x;
				position.y += group.y;
			}
			Engine.draws.Add(new GUIDraw { kind = kind, name = name, text = text, rect = position });
			return position;
		}

		// The first button whose rect holds the tap takes it.
		static bool Press(Rect position) {
			bool pressed = click.HasValue
				&& position.x <= click.Value.x && click.Value.x < position.x + position.width
				&& position.y <= click.Value.y && click.Value.y < position.y + position.height;
			if (pressed)
				click = null;
			return pressed;
		}
	}

	public class HideInInspector : System.Attribute {
	}
}
