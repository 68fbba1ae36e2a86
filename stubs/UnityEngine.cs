/*
 * Stand-in for the Unity engine (the host program that loads the scripts of src/), with only the
 * members those scripts call plus the few a host needs to run them (Engine). It keeps a registry of
 * the objects of the loaded scene, calls Awake/OnEnable/Start/Update/OnDestroy on active objects,
 * runs Invoke, InvokeRepeating and coroutines on game time scaled by Time.timeScale, loads scenes
 * by name or build index (DontDestroyOnLoad objects stay) and keeps PlayerPrefs in a plain file.
 * Nothing is rendered: positions, scales and colours are plain values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]
[assembly: InternalsVisibleTo("Example")]

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// A destroyed object converts to false, but == is not overloaded, so here a destroyed
		/// object does not equal null, unlike Unity.
		/// </summary>
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

		public static void DestroyImmediate(Object obj)
		{
			// Only a GameObject is accepted here and no OnDisable is sent; Unity also destroys a
			// single component and calls OnDisable before OnDestroy.
			var go = (GameObject)obj;
			go.destroyed = true;
			GameObject.all.Remove(go);
			foreach (var c in go.components.ToList())
			{
				c.destroyed = true;
				if (c is MonoBehaviour mb && c.awoken) Engine.Send(mb, "OnDestroy");
			}
		}

		/// <summary>The copy of a prefab (an inactive object the scene keeps apart) starts active.</summary>
		public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, Quaternion.identity);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = false };
			copy.transform.position = position;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components)
			{
				var clone = (Component)c.MemberwiseCopy();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			// The copy is always activated, and its fields are copied shallowly, so arrays are
			// shared. Unity keeps the copy of an inactive original inactive and copies serialized
			// arrays.
			copy.SetActive(true);
			return copy;
		}

		internal object MemberwiseCopy() => MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; } = new Transform();
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (activeSelf && !Engine.building) Engine.Enable(c);
			return c;
		}

		/// <summary>
		/// The Transform is not in components, so GetComponent&lt;Transform&gt; gives null here,
		/// unlike Unity, which returns the object's Transform.
		/// </summary>
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			// Deactivating sends no OnDisable here; Unity calls it on each enabled script.
			if (activeSelf == value) return;
			activeSelf = value;
			if (value && !Engine.building)
				foreach (var c in components.ToList()) Engine.Enable(c);
		}

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeSelf && g.name == name);

		/// <summary>
		/// An undefined tag gives an empty array here; Unity throws for a tag not defined in the
		/// project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
		public void SetParent(Transform parent) => this.parent = parent;
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Changing enabled calls neither OnEnable nor OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Call(this, methodName, Time.now + time, 0));

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.invokes.Add(new Engine.Call(this, methodName, Time.now + time, repeatRate));

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, body = routine };
			Engine.Resume(r);
			return new Coroutine();
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("AudioSource: PlayOneShot " + clip.name);
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) => Debug.Log("Animation: " + gameObject.name + " plays " + animation);
	}

	public class Animator : Behaviour { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Comparison is exact here; Unity's Vector3 == counts nearly equal vectors as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
	}

	public static class Debug
	{
		// The host runs as a release player, not the editor or a development build.
		public static bool isDebugBuild => false;
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { D, Escape }

	public static class Input
	{
		internal static KeyCode? pressed;
		/// <summary>
		/// Down and up both hold for the one frame a key is set; in Unity the release comes in a
		/// later frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => pressed == key;
		public static bool GetKeyUp(KeyCode key) => pressed == key;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static int loadedLevel => Engine.scene;
		public static string loadedLevelName => Engine.scenes[Engine.scene].name;
		public static void LoadLevel(int index) => Engine.pending = index;
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
		public static void Quit() => Debug.Log("Application.Quit");
	}

	/// <summary>Kept in a plain file of lines "key, kind, value", written on every change.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string path;

		internal static void Load(string file)
		{
			path = file;
			values.Clear();
			if (File.Exists(file))
				foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t', 3)))
					values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
		}

		static void Save() => File.WriteAllLines(path, values.OrderBy(v => v.Key, StringComparer.Ordinal)
			.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		/// <summary>
		/// Each change is written to the file at once; Unity writes PlayerPrefs to disk on
		/// PlayerPrefs.Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value; Save(); }
		public static void SetString(string key, string value) { values[key] = value; Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}

	/// <summary>
	/// The host's side of the stand-in: scenes to load, the frame loop and key presses.
	/// </summary>
	public static class Engine
	{
		internal record Call(MonoBehaviour owner, string method, double at, float repeat);
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; }

		internal static readonly List<Call> invokes = new List<Call>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int scene = -1;
		internal static int? pending;
		/// <summary>True while a scene's objects are made: their Awake and OnEnable wait for the end.</summary>
		internal static bool building;
		public const float frame = 0.05f;

		public static IReadOnlyList<GameObject> Objects => GameObject.all;

		/// <summary>A new run of the game: no objects, no scenes, fresh time and ads, prefs read from the file.</summary>
		public static void Reset(string prefsFile)
		{
			GameObject.all.Clear();
			invokes.Clear();
			routines.Clear();
			scenes.Clear();
			scene = -1;
			pending = null;
			Time.now = 0;
			Time.timeScale = 1;
			Advertisements.Advertisement.initialized = false;
			Advertisements.Advertisement.failsToPlay = false;
			PlayerPrefs.Load(prefsFile);
		}

		/// <summary>Adds a scene to the build list, in build index order.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		internal static void Load(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build list");
			else pending = index;
		}

		/// <summary>Carries out a scene load that was asked for and calls Start where it is due.</summary>
		public static void Settle()
		{
			while (pending is int index)
			{
				pending = null;
				foreach (var go in GameObject.all.Where(g => !g.keep).ToList()) Object.DestroyImmediate(go);
				scene = index;
				int first = GameObject.all.Count;
				building = true;
				try { scenes[index].build(); }
				finally { building = false; }
				foreach (var go in GameObject.all.Skip(first).ToList())
					if (go.activeSelf && !go.destroyed)
						foreach (var c in go.components.Where(c => !c.awoken).ToList()) Enable(c);
			}
			foreach (var mb in Behaviours().Where(b => !b.started).ToList())
				if (Live(mb) && !mb.started)
				{
					mb.started = true;
					if (Send(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
				}
		}

		/// <summary>Lets the given seconds pass in frames of 1/20 s; game time moves by Time.timeScale.</summary>
		public static void Run(float seconds)
		{
			Settle();
			for (int n = (int)Math.Round(seconds / frame); n > 0; n--) Frame();
		}

		/// <summary>Holds a key down for one frame.</summary>
		public static void Press(KeyCode key)
		{
			Input.pressed = key;
			try { Frame(); }
			finally { Input.pressed = null; }
		}

		static void Frame()
		{
			Time.deltaTime = frame * Time.timeScale;
			Time.now += Time.deltaTime;
			Settle();
			foreach (var mb in Behaviours().ToList())
				if (Live(mb) && mb.started) Send(mb, "Update");
			foreach (var call in invokes.Where(c => c.at <= Time.now + 1e-6).ToList())
			{
				invokes.Remove(call);
				if (call.owner.destroyed) continue;
				if (call.repeat > 0) invokes.Add(call with { at = call.at + call.repeat });
				Send(call.owner, call.method);
			}
			foreach (var r in routines.Where(r => r.at <= Time.now + 1e-6).ToList())
			{
				routines.Remove(r);
				if (r.owner.gameObject.activeSelf && !r.owner.destroyed) Resume(r);
			}
			Settle();
		}

		internal static void Resume(Routine r)
		{
			if (!r.body.MoveNext()) return;
			// Any yielded value other than WaitForSeconds counts as a zero wait here; in Unity,
			// yielding a Coroutine waits until that coroutine ends.
			r.at = Time.now + (r.body.Current is WaitForSeconds w ? w.seconds : 0) + 1e-9;
			routines.Add(r);
		}

		internal static void Enable(Component c)
		{
			if (c.destroyed || !c.gameObject.activeSelf || c is not MonoBehaviour mb) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && Live(mb)) Send(mb, "OnEnable");
		}

		static IEnumerable<MonoBehaviour> Behaviours() => GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>();

		static bool Live(MonoBehaviour mb) => mb.awoken && mb.enabled && !mb.destroyed && mb.gameObject.activeSelf;

		internal static object Send(MonoBehaviour mb, string method)
		{
			var m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try { return m?.Invoke(mb, null); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
		public static Scene GetActiveScene() => new Scene { name = Application.loadedLevelName };
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		/// <summary>
		/// current is always set here; in Unity it is null when the scene has no EventSystem.
		/// </summary>
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;
	}
}
