// Stand-in for the game engine: objects, components, scenes and the frame loop that runs the
// scripts, driven by the host through Engine. Only what the scripts call, plus what the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = !x, yNull = !y;
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static GameObject Instantiate(GameObject original)
		{
			return Engine.Copy(original);
		}

		/// <summary>
		/// Only a GameObject is destroyed here; a component passed in is ignored, unlike Unity,
		/// which removes that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go) Engine.toDestroy.Add(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			// A component target throws here, unlike Unity, which keeps that component's object.
			// Also, only objects that are roots at the next load are spared.
			GameObject go = target as GameObject;
			go.kept = true;
		}

		internal object Clone()
		{
			return MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene = true;
		internal bool kept;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			// Every new object gets a RectTransform, unlike Unity, where a plain GameObject gets a
			// plain Transform.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal GameObject() { }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool live { get { return inScene && !destroyed && !Engine.loading; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (live) Engine.Changed(this, was);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed) return t;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t && !c.destroyed) list.Add(t);
			}
			return list.ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && live && activeInHierarchy) Engine.Enable(mb);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started, isEnabled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.Step(c);
			return c;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentTransform; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// worldPositionStays is ignored and localPosition is always kept, unlike Unity, which by
		/// default changes it to keep the world position.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (gameObject.live) Engine.Changed(gameObject, was);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles = new Vector3((localEulerAngles.x + xAngle) % 360f, (localEulerAngles.y + yAngle) % 360f, (localEulerAngles.z + zAngle) % 360f);
		}
	}

	public struct Rect
	{
		public float width;
		public float height;
	}

	/// <summary>
	/// Anchors are taken as collapsed at one point, so the offsets give the size, and the anchored
	/// position is the local position.
	/// </summary>
	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		public Vector2 offsetMin;
		public Vector2 offsetMax;

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Rect rect
		{
			get { return new Rect { width = offsetMax.x - offsetMin.x, height = offsetMax.y - offsetMin.y }; }
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			if (axis == Axis.Horizontal)
			{
				float c = (offsetMin.x + offsetMax.x) / 2;
				offsetMin.x = c - size / 2;
				offsetMax.x = c + size / 2;
			}
			else
			{
				float c = (offsetMin.y + offsetMax.y) / 2;
				offsetMin.y = c - size / 2;
				offsetMax.y = c + size / 2;
			}
		}
	}

	/// <summary>
	/// There is no gravity, drag or collision. Engine.Frame only moves the object by its velocity,
	/// unlike Unity's physics.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float spatialBlend;
		public bool loop;
		public float pitch = 1f;
		public float volume = 1f;
		bool playing, paused;

		public bool isPlaying { get { return playing; } }

		/// <summary>
		/// No sound is played. isPlaying stays true until Stop or Pause, unlike Unity, where a clip
		/// that is not looping stops at its end.
		/// </summary>
		public void Play()
		{
			playing = true;
			paused = false;
		}

		public void Stop()
		{
			playing = paused = false;
		}

		public void Pause()
		{
			paused = playing;
			playing = false;
		}

		public void UnPause()
		{
			if (paused) Play();
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float sqrMagnitude { get { return x * x + y * y; } }

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.#") + ", " + y.ToString("0.#") + ")";
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.#") + ", " + y.ToString("0.#") + ", " + z.ToString("0.#") + ")";
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Cos(float f)
		{
			return (float)Math.Cos(f);
		}

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	public static class Random
	{
		internal static System.Random rng = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : rng.Next(min, max);
		}

		/// <summary>
		/// max is never returned, because NextDouble stays below 1, unlike Unity, whose float range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)rng.NextDouble() * (max - min);
		}

		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Input
	{
		public static bool GetKey(string name)
		{
			// A key counts only during the frame after the host adds it, because Engine.Frame
			// clears the set. Unity reports a key for as long as it is held.
			return Engine.keys.Contains(name);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum SystemLanguage { English, French, German, Italian, Portuguese, Russian, Spanish, Unknown }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage> {
			{ "en", SystemLanguage.English }, { "fr", SystemLanguage.French }, { "de", SystemLanguage.German }, { "it", SystemLanguage.Italian },
			{ "pt", SystemLanguage.Portuguese }, { "ru", SystemLanguage.Russian }, { "es", SystemLanguage.Spanish }
		};

		public static string loadedLevelName { get; internal set; }
		public static string persistentDataPath { get; internal set; }

		/// <summary>
		/// From the machine's culture in LANG, e.g. es_ES.UTF-8 gives Spanish.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				SystemLanguage language;
				return lang.Length >= 2 && languages.TryGetValue(lang.Substring(0, 2).ToLowerInvariant(), out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// Always NotReachable, unlike Unity, which reports the device's actual network.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }

		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Kept in a plain text file in persistentDataPath, one "type key value" line per entry, written
	/// on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			if (!System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Unescape(p[1]);
				if (p[0] == "int") values[key] = int.Parse(p[2]);
				else values[key] = Unescape(p[2]);
			}
		}

		static void Write()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				lines.Add((kv.Value is int ? "int" : "string") + "\t" + Escape(kv.Key) + "\t" + Escape(kv.Value.ToString()));
			}
			System.IO.File.WriteAllLines(File, lines);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (values.Remove(key)) Write();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Write();
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
			Write();
		}
	}

	/// <summary>
	/// The host's side of the engine: it starts the game, builds scenes through BuildScene, runs
	/// frames and holds the keys pressed in this frame.
	/// </summary>
	public static class Engine
	{
		public static Action<string> BuildScene;
		public static bool quit;
		public static readonly HashSet<string> keys = new HashSet<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		internal static string pendingLevel;
		internal static bool loading;
		static List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Every object in the scene, prefabs left out, in creation order.
		/// </summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>
		/// Forgets every object and loads the first scene with the data folder given.
		/// </summary>
		public static void Start(string dataPath, string firstScene)
		{
			Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = Path.GetFullPath(dataPath);
			PlayerPrefs.Load();
			objects.Clear();
			toDestroy.Clear();
			toStart.Clear();
			coroutines.Clear();
			keys.Clear();
			quit = false;
			pendingLevel = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1f;
			Load(firstScene);
			RunStarts();
		}

		/// <summary>
		/// Takes an object and its children out of the scene: it gets no calls, and its copies join
		/// the scene.
		/// </summary>
		public static void MakePrefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
		}

		/// <summary>
		/// One frame: pending Starts, Updates, coroutines, moving bodies, then destroys and a
		/// requested scene load, whose Starts run at once.
		/// </summary>
		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			// Only Awake, OnEnable, Start, Update and OnDisable are ever called; FixedUpdate,
			// LateUpdate and OnDestroy never are, unlike Unity. Bodies move after Updates and
			// coroutines, whereas Unity runs physics before Update.
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started && mb.isEnabled && !mb.destroyed) Call(mb, "Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (Time.time >= c.resumeAt) Step(c);
			}
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody2D rb = go.GetComponent<Rigidbody2D>();
				if (rb != null && go.activeInHierarchy)
				{
					Vector3 p = go.transform.localPosition;
					go.transform.localPosition = new Vector3(p.x + rb.velocity.x * Time.deltaTime, p.y + rb.velocity.y * Time.deltaTime, p.z);
				}
			}
			DestroyPending();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
				RunStarts();
			}
			keys.Clear();
		}

		static void Load(string level)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.kept) toDestroy.Add(go);
			}
			DestroyPending();
			int first = objects.Count;
			loading = true;
			try
			{
				BuildScene(level);
			}
			finally
			{
				loading = false;
			}
			Application.loadedLevelName = level;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
			{
				if (go.transform.parent == null && go.active && !go.destroyed) Activate(go);
			}
			DestroyPending();
		}

		static void RunStarts()
		{
			while (toStart.Count > 0)
			{
				MonoBehaviour mb = toStart[0];
				toStart.RemoveAt(0);
				if (mb.destroyed || mb.started || !mb.isEnabled) continue;
				mb.started = true;
				Call(mb, "Start");
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb) list.Add(mb);
				}
			}
			return list;
		}

		static void Call(MonoBehaviour mb, string method)
		{
			Type type = mb.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, method), out m))
			{
				// Only methods without parameters are found, and each lookup is cached per type. A
				// message such as Start that returns IEnumerator is invoked, but its enumerator is
				// dropped, unlike Unity, which runs it as a coroutine.
				m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[(type, method)] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal static void Step(Coroutine c)
		{
			coroutines.Remove(c);
			if (c.owner.destroyed || !c.owner.isEnabled) return;
			try
			{
				if (!c.routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Debug.Log(e);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + (wait != null ? wait.seconds : 0f);
			coroutines.Add(c);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (mb.isEnabled) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			mb.isEnabled = true;
			Call(mb, "OnEnable");
			if (!mb.started) toStart.Add(mb);
		}

		internal static void Changed(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (!was && now) Activate(go);
			else if (was && !now) Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && go.activeInHierarchy) Enable(mb);
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.active && go.activeInHierarchy) Activate(child.gameObject);
			}
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.isEnabled)
				{
					mb.isEnabled = false;
					coroutines.RemoveAll(co => co.owner == mb);
					Call(mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.active) Deactivate(child.gameObject);
			}
		}

		static void DestroyPending()
		{
			while (toDestroy.Count > 0)
			{
				GameObject go = toDestroy[0];
				toDestroy.RemoveAt(0);
				if (go.destroyed) continue;
				if (go.activeInHierarchy && go.inScene) Deactivate(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.transform.parentTransform = null;
				MarkDestroyed(go);
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		/// <summary>
		/// A copy of an object with its children and components, whose references into the
		/// original point at the copy; the copy joins the scene as a root.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				if (o is Component c) Remap(c, map);
			}
			if (!loading && copy.active) Activate(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject();
			go.name = src.name;
			go.active = src.active;
			map[src] = go;
			objects.Add(go);
			foreach (Component c in src.components)
			{
				// Every field, private ones included, is copied, unlike Unity, which copies only
				// serialized fields and leaves the rest at their defaults.
				Component cc = (Component)c.Clone();
				cc.gameObject = go;
				if (cc is MonoBehaviour mb) mb.awoken = mb.started = mb.isEnabled = false;
				go.components.Add(cc);
				map[c] = cc;
			}
			go.transform = (Transform)map[src.transform];
			go.transform.parentTransform = null;
			go.transform.children = new List<Transform>();
			foreach (Transform child in src.transform.children)
			{
				GameObject cgo = CopyTree(child.gameObject, map);
				cgo.transform.parentTransform = go.transform;
				go.transform.children.Add(cgo.transform);
			}
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType == typeof(Transform)) continue;
					object v = f.GetValue(c);
					Object found;
					if (v is Object o && map.TryGetValue(o, out found))
					{
						f.SetValue(c, found);
					}
					else if (v is Array a)
					{
						Array b = (Array)a.Clone();
						for (int i = 0; i < b.Length; i++)
						{
							if (b.GetValue(i) is Object e && map.TryGetValue(e, out found)) b.SetValue(found, i);
						}
						f.SetValue(c, b);
					}
				}
			}
		}
	}

	/// <summary>
	/// Android classes are not reached: a class answers its statics with their names, and an
	/// object keeps what is set on it; startActivity prints the intent.
	/// </summary>
	public class AndroidJavaObject
	{
		protected string className;
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly List<string> extras = new List<string>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "putExtra") extras.Add(args[0] + "=" + args[1]);
			else if (methodName == "startActivity")
			{
				AndroidJavaObject intent = (AndroidJavaObject)args[0];
				Debug.Log("startActivity action: " + intent.values["setAction"] + " type: " + intent.values["setType"] + " extras: " + string.Join(" | ", intent.extras));
			}
			else values[methodName] = args.Length > 0 ? args[0] : null;
		}

		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(string)) return (T)(object)(className + "." + fieldName);
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// g.cs and ChooseMode.cs name this namespace and call nothing in it; a namespace needs a type
	// to be seen from another assembly.
	internal static class SceneManager
	{
	}
}

namespace UnityEngine.Analytics
{
	// SharkLeaderBoard.cs names this namespace and calls nothing in it.
	internal static class Analytics
	{
	}
}
