// Stand-in for the Unity engine: the host part that the example and the tests use. It keeps the
// scene's objects, steps frames (Start, Update, coroutines, Invoke, LateUpdate, then the destroys
// and the level load that are due), sets input for the next frame and resets all engine state.
// An exception in a script is written to the log and the frame goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
		static readonly Dictionary<Tuple<Type, string, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, bool>, MethodInfo>();
		internal static int frame;
		internal static double time;
		internal static int pendingLevel = -1;
		internal static string pendingLevelName;
		internal static bool quitRequested;

		/// <summary>Every line written by Debug.Log, print and the engine's errors.</summary>
		public static readonly List<string> log = new List<string>();

		/// <summary>Called after a level load has emptied the scene, with the new level's index and name.</summary>
		public static Action<int, string> sceneLoaded;

		public static bool QuitRequested { get { return quitRequested; } }

		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			behaviours.Clear();
			destroys.Clear();
			invokes.Clear();
			frame = 0;
			time = 0;
			pendingLevel = -1;
			pendingLevelName = null;
			quitRequested = false;
			log.Clear();
			sceneLoaded = null;
			Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Time.timeScale = 1f;
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseDown = false;
			Input.mousePosition = Vector3.zero;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll();
			AudioListener.volume = 1f;
			// Random restarts from a fixed seed on each reset, so every run repeats the same
			// numbers; Unity seeds its generator differently at each launch.
			Random.source = new System.Random(0);
		}

		/// <summary>Presses the mouse for the next frame at the screen point where cam sees target.</summary>
		public static void Tap(GameObject target, Camera cam = null)
		{
			Input.mousePosition = (cam ?? Camera.main).WorldToScreenPoint(target.transform.position);
			Input.mouseDown = true;
		}

		public static void KeyDown(KeyCode key) { Input.down.Add(key); }
		public static void KeyUp(KeyCode key) { Input.up.Add(key); }

		/// <summary>Steps frames of dt real seconds until the given real seconds have passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Step(dt);
		}

		/// <summary>Runs one frame that lasts dt real seconds.</summary>
		public static void Step(float dt = 0.02f)
		{
			frame++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Live())
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Live())
				if (b.started && Runs(b)) Call(b, "Update");
			foreach (MonoBehaviour b in Live())
				foreach (Coroutine c in b.routines.ToList())
					if (!c.done && frame >= c.resumeFrame && time >= c.resumeTime - 1e-6) Run(b, c);
			foreach (var i in invokes.Where(i => time >= i.Item3 - 1e-6).ToList())
			{
				invokes.Remove(i);
				if (i.Item1) Call(i.Item1, i.Item2);
			}
			foreach (MonoBehaviour b in Live())
				if (b.started && Runs(b)) Call(b, "LateUpdate");
			foreach (var d in destroys.Where(d => time >= d.Value - 1e-6).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseDown = false;
			if (pendingLevel != -1 || pendingLevelName != null) LoadNow();
		}

		static List<MonoBehaviour> Live() { return behaviours.Where(b => b).ToList(); }

		static bool Runs(MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		static void LoadNow()
		{
			int index = pendingLevel;
			string name = pendingLevelName ?? "";
			pendingLevel = -1;
			pendingLevelName = null;
			foreach (GameObject g in objects.ToList()) if (g) DestroyNow(g);
			destroys.Clear();
			invokes.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			Debug.Log("Loaded level " + index + (name == "" ? "" : " (" + name + ")"));
			if (sceneLoaded != null) sceneLoaded(index, name);
		}

		internal static void Write(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, double>(obj, time + t)); }

		internal static void ScheduleInvoke(MonoBehaviour b, string methodName, float t)
		{
			invokes.Add(Tuple.Create(b, methodName, time + t));
		}

		internal static void CancelInvoke(MonoBehaviour b, string methodName) { invokes.RemoveAll(i => i.Item1 == b && i.Item2 == methodName); }

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in go.Subtree().ToList())
				{
					foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) { b.StopAllCoroutines(); behaviours.Remove(b); }
					g.destroyed = true;
					objects.Remove(g);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b) { b.StopAllCoroutines(); behaviours.Remove(b); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static void Run(MonoBehaviour b, Coroutine c)
		{
			try { c.Step(); }
			catch (Exception e) { c.done = true; Report(e); }
		}

		static void Report(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Write("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>A method of any visibility declared on the type or on one of its bases.</summary>
		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			Tuple<Type, string, bool> key = Tuple.Create(type, name, withArgument);
			MethodInfo cached;
			if (!methods.TryGetValue(key, out cached)) methods[key] = cached = LookUp(type, name, withArgument);
			return cached;
		}

		static MethodInfo LookUp(Type type, string name, bool withArgument)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (withArgument ? 1 : 0) ? 0 : 1).ToArray();
				if (found.Length > 0) return found[0];
			}
			return null;
		}

		static void Call(MonoBehaviour b, string name, object arg = null, MethodInfo m = null)
		{
			m = m ?? FindMethod(b.GetType(), name, false);
			if (m == null) return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (Exception e) { Report(e); }
		}

		/// <summary>Calls the method on the behaviours of the objects; false when none has it.</summary>
		internal static bool Send(IEnumerable<GameObject> targets, string name, object arg)
		{
			bool received = false;
			foreach (GameObject g in targets.ToList())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				{
					MethodInfo m = FindMethod(b.GetType(), name, arg != null);
					if (m == null) continue;
					received = true;
					Call(b, name, arg, m);
				}
			return received;
		}

		/// <summary>Instantiate: copies the object with its components and children, named "name(Clone)".</summary>
		internal static Object Clone(GameObject source, Object original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList())
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject g in copy.Subtree().Where(g => g.activeInHierarchy).ToList()) g.AwakeAll();
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.tag = source.tag;
			if (!source.activeSelf) copy.SetActive(false);
			if (parent != null) copy.transform.parent = parent;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
			{
				Component added = (Component)Activator.CreateInstance(c.GetType(), true);
				added.owner = copy;
				copy.components.Add(added);
				if (added is MonoBehaviour b) behaviours.Add(b);
				map[c] = added;
			}
			foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Copies the serialized fields: the public ones, and the engine's own state.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private script fields are skipped here even when marked SerializeField,
					// though Unity's Instantiate copies them. A public array or list is also
					// shared by reference with the original here, whereas Unity gives the clone
					// its own copy.
					if (f.Attributes.HasFlag(FieldAttributes.NotSerialized) || f.IsInitOnly || !(f.IsPublic || t.Assembly == typeof(Object).Assembly)) continue;
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					f.SetValue(to, v);
				}
		}
	}
}
