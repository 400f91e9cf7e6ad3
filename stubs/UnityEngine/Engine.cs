// Engine stand-in: the frame loop (scene loads, Awake/Start/Update, Invoke, coroutines, OnGUI,
// Destroy) at a fixed step, and the engine's static services: Time, Input, Application, Screen,
// PlayerPrefs, Debug, Resources, Handheld. Members marked "host" are for the program that drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 1f / 30;

		sealed class Invocation { public MonoBehaviour owner; public string method; public float time; }
		sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pendingLevel = -1, frame;
		static bool building;

		/// <summary>host: set by Application.Quit.</summary>
		public static bool QuitRequested;
		/// <summary>host: exceptions thrown by scripts; the engine logs them and carries on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>host: every object of the loaded scene, in creation order.</summary>
		public static IReadOnlyList<GameObject> Objects => objects;
		public static bool LoadPending => pendingLevel >= 0;

		/// <summary>host: the builder of one scene; it creates the objects and sets their fields, as a scene file would.</summary>
		public static void AddScene(int buildIndex, Action build) => scenes[buildIndex] = build;

		/// <summary>host: takes an object out of the scene so that it serves only as a template for Instantiate.</summary>
		public static GameObject AsPrefab(GameObject go)
		{
			objects.Remove(go);
			return go;
		}

		internal static void RequestLoad(int buildIndex) => pendingLevel = buildIndex;
		internal static void Register(GameObject go) => objects.Add(go);

		/// <summary>host: runs one frame.</summary>
		public static void Frame()
		{
			if (pendingLevel >= 0) Load();
			Time.deltaTime = Step * Time.timeScale;
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awoken && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Runs(mb)) Call(mb, "Update");
			RunInvokes();
			RunRoutines();
			GUI.BeginPass();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && Runs(mb)) Call(mb, "OnGUI");
			GUI.EndPass();
			RunDestroys();
			Time.time += Time.deltaTime;
			frame++;
			Input.Clear();
		}

		/// <summary>host: drops the scene and every engine state, as a new start of the player would.</summary>
		public static void Reset()
		{
			Drop();
			Errors.Clear();
			pendingLevel = -1; frame = 0; QuitRequested = false;
			Time.time = 0; Time.timeScale = 1; Application.loadedLevel = 0;
			PlayerPrefs.Reset(); Input.Clear(); GUI.Reset();
			AudioListener.pause = false; AudioSource.clipsAtPoint.Clear();
		}

		static void Load()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			Drop();
			Application.loadedLevel = level;
			building = true;
			try { scenes[level](); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray()) Wake(g, false);
		}

		static void Drop()
		{
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		static bool Runs(MonoBehaviour mb) => mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;

		static void Wake(GameObject g, bool deep)
		{
			if (building || !g.activeInHierarchy) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (deep) foreach (Transform t in g.transform.children.ToArray()) Wake(t.gameObject, true);
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && !building && c.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
		}

		internal static void ActiveChanged(GameObject g)
		{
			if (g.activeSelf) Wake(g, true);
			else routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		internal static GameObject Clone(GameObject original, Transform parent, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.SetActive(original.activeSelf);
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component k = (Component)c.Copy();
				if (k is MonoBehaviour mb) mb.awoken = mb.started = false;
				copy.Attach(k);
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform, child.localPosition, child.localRotation);
			if (parent == null) Wake(copy, true);
			return copy;
		}

		internal static void Destroy(Object obj, float delay) => destroys.Add((obj, Time.time + delay));

		static void RunDestroys()
		{
			foreach (var d in destroys.Where(d => d.time <= Time.time).ToList())
			{
				destroys.Remove(d);
				if (d.obj is GameObject g) Kill(g);
				else if (d.obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			}
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
			invokes.RemoveAll(i => i.owner.gameObject == g);
			routines.RemoveAll(r => r.owner.gameObject == g);
			foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
		}

		/// <summary>Calls a parameterless method of the script by name, public or not, as the engine's messages do.</summary>
		internal static void Call(Component c, string method)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[(type, method)] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Debug.Log(e);
		}

		internal static void Invoke(MonoBehaviour mb, string method, float delay) =>
			invokes.Add(new Invocation { owner = mb, method = method, time = Time.time + delay });

		internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.owner == mb && i.method == method);

		static void RunInvokes()
		{
			Invocation due;
			while ((due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).FirstOrDefault()) != null)
			{
				invokes.Remove(due);
				if (Runs(due.owner)) Call(due.owner, due.method);
			}
		}

		/// <summary>Runs the routine to its first yield, as the engine does; it goes on in later frames.</summary>
		internal static void StartCoroutine(MonoBehaviour mb, IEnumerator body)
		{
			Routine r = new Routine { owner = mb, body = body };
			if (Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			r.until = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			r.frame = frame;
			return r.owner.gameObject.activeInHierarchy;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || r.frame == frame || r.until > Time.time) continue;
				routines.Remove(r);
				if (Advance(r)) routines.Add(r);
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static float mouseX, mouseY;

		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keys.Contains(key);
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;

		/// <summary>host: the key goes down and up within the next frame.</summary>
		public static void PressKey(KeyCode key) => keys.Add(key);
		/// <summary>host: the mouse axes of the next frame.</summary>
		public static void MoveMouse(float x, float y) { mouseX = x; mouseY = y; }

		internal static void Clear()
		{
			keys.Clear();
			mouseX = mouseY = 0;
		}
	}

	public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, BB10Player = 22 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>The scene changes at the start of the next frame.</summary>
		public static void LoadLevel(int index) => Engine.RequestLoad(index);
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);
		static string file;

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, Lines());
		}

		/// <summary>host: one line a key, "name:int=5" or "name:string=text".</summary>
		public static IEnumerable<string> Lines() => prefs.Select(p => p.Key + (p.Value is int ? ":int=" : ":string=") + p.Value);

		/// <summary>host: loads the file, when it exists, and writes it on every Save.</summary>
		public static void UseFile(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int colon = line.IndexOf(':'), equals = line.IndexOf('=', colon + 1);
				if (colon < 0 || equals < 0) continue;
				string key = line.Substring(0, colon), value = line.Substring(equals + 1);
				if (line.Substring(colon + 1, equals - colon - 1) == "int") SetInt(key, int.Parse(value));
				else SetString(key, value);
			}
		}

		internal static void Reset()
		{
			prefs.Clear();
			file = null;
		}
	}

	/// <summary>The player's log is standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources
	{
		/// <summary>Art is not here: a blank placeholder texture named after the path.</summary>
		public static Object Load(string path) => new Texture2D(64, 64) { name = path };
	}

	public enum AndroidActivityIndicatorStyle { Large = 0 }

	/// <summary>A device's activity indicator; there is no device here.</summary>
	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}
}
