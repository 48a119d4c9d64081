// Stand-in for the Unity engine (not the engine): the frame loop, messages, coroutines, game time,
// scene loading, PlayerPrefs, input and the typed commands that stand in for the player's screen,
// keys and touch.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// In this stub every frame advances game time by this fixed 1/30 second. Unity's frame
		/// time follows the real frame rate.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<Transform> kept = new HashSet<Transform>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>(), started = new HashSet<Behaviour>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double clock;
		internal static string pendingScene;
		internal static KeyCode? pendingKey, key;
		static int frame;

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string name; public double resumeAt; public int frame; }

		// Objects in the scene that are active in the hierarchy, in the order they were made.
		public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);

		// Keeps a built object out of the scene, as a prefab is: not found, not run, not drawn.
		public static GameObject Prefab(GameObject root)
		{
			objects.Remove(root);
			foreach (Transform child in root.transform.children) Prefab(child.gameObject);
			return root;
		}

		internal static void Destroy(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			g.transform.parentTransform?.children.Remove(g.transform);
			foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			var pairs = new List<(Component, Component)>();
			GameObject copy = CloneTree(original, null, map, pairs);
			foreach ((Component from, Component to) in pairs)
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(to, Map(f.GetValue(from), map));
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject CloneTree(GameObject g, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(g.name) { tag = g.tag, active = g.active };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			copy.transform.parentTransform = parent;
			parent?.children.Add(copy.transform);
			foreach (Component c in g.components.Where(c => !(c is Transform)))
			{
				Component k = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
				map[c] = k;
				pairs.Add((c, k));
			}
			foreach (Transform child in g.transform.children) CloneTree(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		static object Map(object value, Dictionary<object, object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out object copy) ? copy : o;
			if (value is Array a && a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
			{
				var b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
				return b;
			}
			return value is Array v ? v.Clone() : value;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		// Calls a message by name on one script, private ones too; an error is printed, as the engine logs it.
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			try { Method(b.GetType(), message)?.Invoke(b, args); }
			catch (TargetInvocationException e) { Console.WriteLine("error: " + e.InnerException); }
		}

		static MonoBehaviour[] Scripts(GameObject g) => g.components.OfType<MonoBehaviour>().ToArray();

		static void Phase(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (MonoBehaviour b in Active().SelectMany(Scripts).ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy && when(b)) Send(b, message);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			var r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.WriteLine("error: " + e); more = false; }
			if (!more) { routines.Remove(r); return; }
			r.resumeAt = clock + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
			r.frame = frame;
		}

		public static void Frame()
		{
			frame++;
			string loading = pendingScene;
			pendingScene = null;
			Application.isLoadingLevel = loading != null;
			if (loading != null)
				foreach (GameObject g in objects.Where(g => g.transform.parent == null && !kept.Contains(g.transform)).ToArray())
					Destroy(g);
			key = pendingKey;
			pendingKey = null;
			clock += Time.deltaTime;
			Wake();
			Phase("Update", b => b.enabled && started.Contains(b));
			foreach (Routine r in routines.ToArray())
				if (!r.owner) routines.Remove(r);
				else if (routines.Contains(r) && r.frame < frame && clock >= r.resumeAt - 1e-6) Step(r);
			Phase("LateUpdate", b => b.enabled && started.Contains(b));
			Phase("OnGUI", b => b.enabled && started.Contains(b));
			key = null;
			if (loading != null)
			{
				sceneName = loading;
				scenes[loading]();
				Application.isLoadingLevel = false;
				Wake();
			}
		}

		// Awake and Start for the scripts that have not had them; a new scene has them as soon as it
		// is built, so that the player meets it started.
		static void Wake()
		{
			Phase("Awake", b => awoken.Add(b));
			Phase("Start", b => b.enabled && started.Add(b));
		}

		// Runs the typed commands, one a line, until the input ends or the game quits.
		public static void Run(TextReader input)
		{
			string line;
			while (!quit && (line = input.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				Command(line);
			}
		}

		public static void Command(string line)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (w[0])
			{
				case "wait":
					for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / FrameTime); n > 0 && !quit; n--) Frame();
					return;
				case "screen":
					Screen.Print();
					return;
				case "click":
					Button button = GameObject.Find(w[1])?.GetComponent<Button>();
					if (button == null || !button.interactable)
					{
						Console.WriteLine(button == null ? "no active button " + w[1] : "button " + w[1] + " is not interactable");
						return;
					}
					button.onClick.Invoke();
					break;
				case "key":
					pendingKey = Enum.Parse<KeyCode>(w[1]);
					break;
				case "enter":
				case "exit":
				case "hit":
				case "sweep":
					GameObject a = GameObject.Find(w[1]);
					GameObject[] others = w[0] == "sweep"
						? Active().Where(g => g.tag == w[2]).Take(w.Length > 3 ? int.Parse(w[3]) : int.MaxValue).ToArray()
						: new[] { GameObject.Find(w[2]) };
					if (a == null || others.Any(o => o == null))
					{
						Console.WriteLine("no active object " + (a == null ? w[1] : w[2]));
						return;
					}
					foreach (GameObject b in others)
					{
						if (w[0] == "hit")
						{
							var point = new[] { new ContactPoint { point = b.transform.position } };
							Touch(a, b, "OnCollisionEnter", new Collision { gameObject = b, contacts = point }, new Collision { gameObject = a, contacts = point });
						}
						else
						{
							if (w[0] != "exit") Touch(a, b, "OnTriggerEnter", b.GetComponent<Collider>(), a.GetComponent<Collider>());
							if (w[0] != "enter") Touch(a, b, "OnTriggerExit", b.GetComponent<Collider>(), a.GetComponent<Collider>());
						}
					}
					break;
				default:
					Console.WriteLine("unknown command " + w[0]);
					return;
			}
			Frame();
		}

		// Contacts reach disabled scripts too, but never inactive objects, and only between enabled colliders.
		static void Touch(GameObject a, GameObject b, string message, object toA, object toB)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (!a || !b || !a.activeInHierarchy || !b.activeInHierarchy || !ca || !cb || !ca.enabled || !cb.enabled) return;
			foreach (MonoBehaviour s in Scripts(a)) Send(s, message, toA);
			foreach (MonoBehaviour s in Scripts(b)) Send(s, message, toB);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed step scaled by timeScale in this stub; in Unity it is the measured time of the
		/// last frame.
		/// </summary>
		public static float deltaTime => Engine.FrameTime * timeScale;
		public static float time => (float)Engine.clock;
	}

	/// <summary>
	/// Only Escape exists in this stub; Unity's KeyCode has a member for every key.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>
		/// In this stub this is true only during the frame run right after a typed key command,
		/// which stands in for the keyboard Unity reads.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Handheld
	{
		/// <summary>
		/// Prints a line in this stub; Unity makes the device vibrate.
		/// </summary>
		public static void Vibrate() => Console.WriteLine("vibrate");
	}

	public static class Application
	{
		public static bool isLoadingLevel { get; internal set; }
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		/// <summary>
		/// Prints the URL in this stub; Unity opens it with the system.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
		/// <summary>
		/// In this stub this prints and sets the flag that stops Run after the current command and
		/// cuts a running wait short; Unity closes the player.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	// Saved values; the start reads and writes them as lines "NAME TYPE VALUE".
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();

		/// <summary>
		/// Load and Save exist only in this stub. Unity keeps PlayerPrefs itself, in a store that
		/// depends on the platform.
		/// </summary>
		public static void Load(string path)
		{
			if (!File.Exists(path)) return;
			foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split(' ', 3)).Where(p => p.Length == 3))
				values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
		}

		public static void Save(string path) => File.WriteAllLines(path, values.Select(v =>
			v.Key + " " + (v.Value is int ? "int" : v.Value is float ? "float" : "string") + " " + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene is built and started at the end of the next frame, in which only kept objects run.
		public static void LoadScene(string name)
		{
			if (Engine.scenes.ContainsKey(name)) Engine.pendingScene = name;
			else Console.WriteLine("error: no scene " + name);
		}
	}
}
