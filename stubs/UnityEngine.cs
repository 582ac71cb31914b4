// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement), which no registry serves:
// only what the project's scripts call, plus EngineHost, through which a host program does the
// engine's part (frames, key presses, prefabs). It renders nothing; art and sounds are blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>A deep copy of a GameObject, its components and children; references inside it point to the copies.</summary>
		public static Object Instantiate(Object original)
		{
			// Takes only GameObjects and calls no Awake on the copies; Unity also clones from a
			// component and runs Awake on active copies.
			var copies = new Dictionary<Object, Object>();
			GameObject root = Copy((GameObject)original, copies);
			foreach (Component component in copies.Values.OfType<Component>())
				for (Type type = component.GetType(); type != null; type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object copy))
							field.SetValue(component, copy);
			return root;
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = (GameObject)source.MemberwiseClone();
			copies[source] = copy;
			copy.components = source.components.Select(c => (Component)(copies[c] = (Component)c.MemberwiseClone())).ToList();
			copy.transform.parent = null;
			copy.transform.children = new List<Transform>();
			GameObject.scene.Add(copy);
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copies).transform.SetParent(copy.transform);
			return copy;
		}

		/// <summary>
		/// Takes only GameObjects and removes them and their children from the scene at once; Unity
		/// also destroys single components and waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object target)
		{
			GameObject gameObject = (GameObject)target;
			gameObject.transform.SetParent(null);
			foreach (GameObject part in gameObject.Tree())
				GameObject.scene.Remove(part);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only sets the flag; no OnEnable or OnDisable is called, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			EngineHost.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>Active objects of the scene only, as in Unity.</summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no object uses gives an empty array here, while Unity throws for a tag
			// not defined in the project.
			return scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Vector3 localPosition;

		public void SetParent(Transform newParent)
		{
			if (parent != null) parent.children.Remove(this);
			parent = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		/// <summary>
		/// Matches only the name of a direct child; Unity's Find also follows paths such as a/b.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.gameObject.name == childName); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string methodName, float time) { EngineHost.invokes.Add((this, methodName, EngineHost.time + time)); }
	}

	public record struct Vector3(float x, float y, float z);
	public record struct Color(float r, float g, float b, float a);

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object { public string text; }

	public class AudioSource : MonoBehaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// No audio plays, and isPlaying stays true until Stop, whereas Unity turns it false when
		/// the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> handedIn = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load<Object>(path); }

		/// <summary>Prefabs as the host handed them in, TextAssets read from the Resources folder beside the program, other assets as blank placeholders named by their path.</summary>
		public static T Load<T>(string path) where T : Object
		{
			Object asset;
			if (handedIn.TryGetValue(path, out asset)) return asset as T;
			if (typeof(T) == typeof(Object)) return null;
			if (typeof(T) == typeof(TextAsset))
			{
				string file = new[] { ".txt", ".json" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(File.Exists);
				return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
			}
			// Any path gives a blank asset here, where Unity returns null for a missing one; a
			// missing TextAsset still gives null.
			T placeholder = (T)Activator.CreateInstance(typeof(T));
			placeholder.name = path;
			return placeholder;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public enum SystemLanguage { Chinese, English, French }

	/// <summary>Set by the host: it stands for the build and the device.</summary>
	public static class Application
	{
		public static bool isEditor;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistentDataPath");
	}

	/// <summary>A stand-in phone screen; the host may set another.</summary>
	public static class Screen
	{
		public static int width = 1080;
		public static int height = 2340;
		public static float dpi = 400f;
	}

	/// <summary>This machine's cores and memory. The host may set another device.</summary>
	public static class SystemInfo
	{
		public static int processorCount = Environment.ProcessorCount;
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
	}

	public static class Mathf
	{
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum KeyCode
	{
		None, A, D, E, Q, S, W, Z, UpArrow, DownArrow, RightArrow, LeftArrow, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6,
		RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, JoystickButton0
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	/// <summary>Unity's JsonUtility on System.Text.Json: public fields; objects are made without running a constructor.</summary>
	public static class JsonUtility
	{
		static JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver
			{
				Modifiers = { info => { if (info.Kind == JsonTypeInfoKind.Object) info.CreateObject = () => RuntimeHelpers.GetUninitializedObject(info.Type); } }
			}
		};

		/// <summary>
		/// System.Text.Json also writes public properties, which Unity's JsonUtility skips.
		/// </summary>
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	/// <summary>The Java side of a stand-in Android device: its static int fields by "class.field".</summary>
	public static class AndroidJNI
	{
		public static Dictionary<string, int> deviceStaticIntFields = new Dictionary<string, int> { ["android.os.Build$VERSION.SDK_INT"] = 30 };
		static List<string> handles = new List<string>();

		static IntPtr Handle(string javaName) { handles.Add(javaName); return (IntPtr)handles.Count; }
		public static IntPtr FindClass(string className) { return Handle(className); }
		public static IntPtr GetStaticFieldID(IntPtr clazz, string fieldName, string sig) { return Handle(handles[(int)clazz - 1] + "." + fieldName); }
		public static int GetStaticIntField(IntPtr clazz, IntPtr fieldID) { return deviceStaticIntFields[handles[(int)fieldID - 1]]; }
	}

	/// <summary>For the host program only: the engine's player loop, key presses and prefabs.</summary>
	public static class EngineHost
	{
		internal static double time;
		internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();

		/// <summary>One frame: Start once, Update, LateUpdate on active behaviours, due Invoke calls, then the frame's key presses cleared.</summary>
		public static void Frame(float seconds = 1f / 60f)
		{
			time += seconds;
			List<MonoBehaviour> live = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (string step in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour behaviour in live.Where(b => GameObject.scene.Contains(b.gameObject)))
					Call(behaviour, step);
			foreach (var due in invokes.Where(i => i.due <= time).ToList())
			{
				invokes.Remove(due);
				Call(due.target, due.method);
			}
			Input.down.Clear();
			Input.up.Clear();
		}

		public static void PressKey(KeyCode key)
		{
			Input.held.Add(key);
			Input.down.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			Input.held.Remove(key);
			Input.up.Add(key);
		}

		/// <summary>Makes the object an asset that Resources.Load(path) returns; it leaves the scene.</summary>
		public static void AddPrefab(string path, GameObject prefab)
		{
			foreach (GameObject part in prefab.Tree())
				GameObject.scene.Remove(part);
			Resources.handedIn[path] = prefab;
		}

		internal static void Call(object target, string method)
		{
			for (Type type = target.GetType(); type != typeof(Component); type = type.BaseType)
			{
				MethodInfo found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (found != null)
				{
					found.Invoke(target, null);
					return;
				}
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public record struct Scene(string name);

	public static class SceneManager
	{
		static Scene active = new Scene("");

		public static Scene GetActiveScene() { return active; }

		/// <summary>Unloads every object of the current scene; the new scene's objects are the host's to build.</summary>
		public static void LoadScene(string sceneName)
		{
			// Clears the scene at once and builds nothing; Unity loads the named scene's objects,
			// finishing on the next frame.
			GameObject.scene.Clear();
			active = new Scene(sceneName);
		}
	}
}
