// Stands in for the Unity player's runtime: the world of objects, message dispatch, the frame loop,
// coroutines, Invoke, deferred Destroy, Instantiate and scene loading from the player's scene table.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	/// <summary>One object of an unwritten scene or prefab: its path and the scripts on it.</summary>
	public sealed class SceneEntry
	{
		public string Path;
		public bool Active = true;
		public Type[] Scripts;
		public Action<GameObject> Setup;
		public SceneEntry(string path, params Type[] scripts) { Path = path; Scripts = scripts; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal bool done, endOfFrame;
		internal int resumeFrame;
		internal float resumeTime;
		internal object waitFor;
	}

	public static class Host
	{
		public static readonly Dictionary<string, SceneEntry[]> Scenes = new Dictionary<string, SceneEntry[]>();
		public static readonly Dictionary<string, SceneEntry[]> Prefabs = new Dictionary<string, SceneEntry[]>();
		/// <summary>Names of objects that only the game's code makes: a lookup of one finds nothing until the code made it.</summary>
		public static readonly HashSet<string> MadeByCode = new HashSet<string>();
		public static string LoadedScene;
		public static bool QuitRequested;
		public static int FrameCount;
		public const float FrameTime = 1f / 30;

		static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float time, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Object obj, float time)> pendingDestroy = new List<(Object, float)>();
		static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double lastFrame;
		static int building;
		internal static string pendingScene;
		internal static AsyncOperation pendingAsync;

		internal static void Register(GameObject go) { all.Add(go); }
		internal static List<GameObject> Live()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in all) if (!go.destroyed && !go.prefab) list.Add(go);
			return list;
		}

		/// <summary>Clears the world and the engine's state (a fresh start, for tests).</summary>
		public static void Reset()
		{
			foreach (GameObject go in Live()) if (go.transform.parent == null) DestroyNow(go);
			all.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); prefabCache.Clear();
			LoadedScene = pendingScene = null; pendingAsync = null; QuitRequested = false;
			Time.Reset(); Input.Clear(); PlayerPrefs.Reload();
		}

		// ---- finding ----
		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			List<GameObject> live = Live();
			bool any = false;
			foreach (GameObject go in live)
			{
				if (go.name != parts[0]) continue;
				any = true;
				if (!go.activeInHierarchy) continue;
				if (parts.Length == 1) return go;
				Transform t = Below(go.transform.children, parts, 1);
				if (t != null) { if (t.gameObject.activeInHierarchy) return t.gameObject; any = true; }
			}
			// Unity's GameObject.Find returns null whenever nothing active matches. Here a missing
			// path is built from new empty objects instead: from the top if no object has the
			// first name, or under the first active object with that name. It gives null only for
			// a one-step path whose object exists but is inactive, for a longer path whose first
			// name exists only on inactive objects, or when the last name is in MadeByCode.
			if ((any && parts.Length == 1) || MadeByCode.Contains(parts[parts.Length - 1])) return null;
			if (any)
			{
				foreach (GameObject go in live)
					if (go.name == parts[0] && go.activeInHierarchy) return Make(go.transform, parts, 1).gameObject;
				return null;
			}
			return Make(null, parts, 0).gameObject;
		}

		/// <summary>The object at a path, active or not (for the scene table's set-up and the player). A step "Name#N" is
		/// the N-th object of that name (among its siblings, or for the first step among all objects), counting from 1.</summary>
		public static GameObject FindAny(string path)
		{
			Transform t = Below(Live().ConvertAll(go => go.transform), path.Trim('/').Split('/'), 0);
			return t == null ? null : t.gameObject;
		}

		internal static Transform FindBelow(Transform from, string path, bool make)
		{
			string[] parts = path.Trim('/').Split('/');
			Transform t = Below(from.children, parts, 0);
			return t != null || !make || MadeByCode.Contains(parts[parts.Length - 1]) ? t : Make(from, parts, 0);
		}

		static Transform Below(List<Transform> among, string[] parts, int i)
		{
			string name = parts[i];
			int nth = 0, hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth)) name = name.Substring(0, hash);
			foreach (Transform c in among)
			{
				if (c.destroyed || c.gameObject.name != name || --nth > 0) continue;
				Transform t = i + 1 == parts.Length ? c : Below(c.children, parts, i + 1);
				if (t != null || nth == 0) return t;
			}
			return null;
		}

		static Transform Make(Transform from, string[] parts, int i)
		{
			for (; i < parts.Length; i++)
			{
				Transform next = from == null ? null : Below(from.children, new[] { parts[i] }, 0);
				if (next == null)
				{
					GameObject go = new GameObject(parts[i]);
					if (from != null) go.transform.SetParent(from, false);
					next = go.transform;
				}
				from = next;
			}
			return from;
		}

		// ---- messages ----
		static MethodInfo Method(Type type, string name, int args)
		{
			var key = (type, name, args);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args && !m.IsAbstract) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static object Call(Component c, string name, object arg = null, bool withArg = false)
		{
			MethodInfo m = withArg ? Method(c.GetType(), name, 1) ?? Method(c.GetType(), name, 0) : Method(c.GetType(), name, 0);
			if (m == null) return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				// Unlike Unity's SendMessage, a string argument is converted to the parameter's
				// type: a GameObject is looked up by FindAny path, an enum is parsed by
				// case-insensitive name, and other types use invariant-culture conversion.
				if (ps.Length == 1 && arg is string && ps[0].ParameterType != typeof(string) && ps[0].ParameterType != typeof(object))
					arg = ps[0].ParameterType == typeof(GameObject) ? FindAny((string)arg) : ps[0].ParameterType.IsEnum ? Enum.Parse(ps[0].ParameterType, (string)arg, true)
						: Convert.ChangeType(arg, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
				return m.Invoke(c, ps.Length == 1 ? new[] { arg } : null);
			}
			catch (Exception e)
			{
				Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
				return null;
			}
		}

		internal static bool Send(GameObject go, string name, object arg, bool withArg)
		{
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = withArg ? Method(c.GetType(), name, 1) ?? Method(c.GetType(), name, 0) : Method(c.GetType(), name, 0);
				if (m == null) continue;
				any = true;
				Call(c, name, arg, withArg);
			}
			return any;
		}

		// ---- lifecycle ----
		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && building == 0 && c.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
		}

		static void Each(GameObject go, Action<GameObject> action)
		{
			action(go);
			foreach (Transform t in go.transform.children.ToArray()) Each(t.gameObject, action);
		}

		internal static void ActivationChanged(GameObject root, bool nowActive)
		{
			if (building > 0) return;
			Each(root, go =>
			{
				if (go.activeInHierarchy != nowActive) return;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed) continue;
					if (nowActive)
					{
						if (!mb.awoken) Wake(mb);
						else if (mb.enabled) Call(mb, "OnEnable");
					}
					else
					{
						if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
						StopCoroutines(mb, null, null);
					}
				}
			});
		}

		// ---- destroy ----
		internal static void DestroyLater(Object obj, float t) { pendingDestroy.Add((obj, Time.time + t)); }

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				Retire(c);
				c.gameObject.components.Remove(c);
				return;
			}
			Each(go, g => { foreach (Component c in g.components.ToArray()) Retire(c); });
			Each(go, g => g.destroyed = true);
			go.transform.Unlink();
			all.RemoveAll(g => g.destroyed);
		}

		static void Retire(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken && !mb.destroyed)
			{
				if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
			}
			if (mb != null) StopCoroutines(mb, null, null);
			c.destroyed = true;
		}

		// ---- coroutines and Invoke ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				co.done = true;
				return;
			}
			object y = co.routine.Current;
			co.endOfFrame = y is WaitForEndOfFrame;
			co.resumeFrame = FrameCount + 1;
			co.resumeTime = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
			co.waitFor = y is Coroutine || y is AsyncOperation || y is WWW ? y : null;
		}

		static bool Ready(Coroutine co)
		{
			if (co.waitFor is Coroutine) return ((Coroutine)co.waitFor).done;
			if (co.waitFor is AsyncOperation) return ((AsyncOperation)co.waitFor).isDone;
			if (co.waitFor is WWW) return ((WWW)co.waitFor).isDone;
			return FrameCount >= co.resumeFrame && Time.time >= co.resumeTime;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.endOfFrame != endOfFrame) continue;
				if (Object.IsNull(co.owner)) { co.done = true; continue; }
				if (endOfFrame || Ready(co)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (methodName == null || co.methodName == methodName) && (routine == null || co.routine == routine))
					co.done = true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat) { invokes.Add((owner, method, Time.time + time, repeat)); }
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Exists(i => i.owner == (object)owner && i.method == method); }

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToArray())
			{
				if (inv.time > Time.time) continue;
				invokes.Remove(inv);
				if (Object.IsNull(inv.owner)) continue;
				if (inv.repeat >= 0) invokes.Add((inv.owner, inv.method, Time.time + inv.repeat, inv.repeat));
				Call(inv.owner, inv.method);
			}
		}

		// ---- the frame ----
		static List<MonoBehaviour> ActiveScripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled && ((MonoBehaviour)c).awoken) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in ActiveScripts())
				if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, message);
		}

		/// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, end of frame.</summary>
		public static void Frame()
		{
			double now = clock.Elapsed.TotalSeconds;
			Time.Advance((float)Math.Min(now - lastFrame, 1.0 / 3));
			lastFrame = now;
			FrameCount++;
			foreach (MonoBehaviour mb in ActiveScripts())
			{
				if (mb.started || mb.destroyed) continue;
				if (!mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				mb.started = true;
				IEnumerator routine = Call(mb, "Start") as IEnumerator;
				if (routine != null) StartCoroutine(mb, routine, null);
			}
			// FixedUpdate runs exactly once per frame here, just before Update, instead of at
			// Unity's fixed time step, which can run it zero or several times in one frame.
			Each("FixedUpdate");
			Each("Update");
			RunCoroutines(false);
			RunInvokes();
			Each("LateUpdate");
			RunCoroutines(true);
			Input.EndFrame();
			foreach (var d in pendingDestroy.ToArray())
				if (d.time <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
			if (pendingAsync != null) pendingAsync.Tick();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				LoadScene(scene);
				if (pendingAsync != null && pendingAsync.allowSceneActivation) { pendingAsync.Done(); pendingAsync = null; }
			}
		}

		/// <summary>Runs frames for the given seconds of real time, at about 30 frames a second.</summary>
		public static void Run(float seconds)
		{
			double end = clock.Elapsed.TotalSeconds + seconds;
			while (!QuitRequested && clock.Elapsed.TotalSeconds < end)
			{
				double start = clock.Elapsed.TotalSeconds;
				Frame();
				double rest = FrameTime - (clock.Elapsed.TotalSeconds - start);
				if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
			}
		}

		// ---- scenes and prefabs ----
		/// <summary>Loads a scene of the table now: drops what is not kept, makes the scene's objects, then wakes them.</summary>
		public static void LoadScene(string name)
		{
			SceneEntry[] entries;
			if (!Scenes.TryGetValue(name, out entries)) { Debug.LogError("Scene '" + name + "' is not in the scene table"); return; }
			foreach (GameObject go in Live()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
			// Unity keeps Time.timeScale across scene loads; this stub sets it back to 1 on every
			// load from the table.
			Time.timeScale = 1;
			LoadedScene = name;
			List<GameObject> made = Build(entries, null);
			for (int i = 0; i < entries.Length; i++)
				foreach (Component c in made[i].components.ToArray())
					if (c is MonoBehaviour && made[i].activeInHierarchy) Wake((MonoBehaviour)c);
			foreach (GameObject go in Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour) Wake((MonoBehaviour)c);
		}

		static List<GameObject> Build(SceneEntry[] entries, GameObject root)
		{
			building++;
			List<GameObject> made = new List<GameObject>();
			try
			{
				List<GameObject> fresh = new List<GameObject>();
				foreach (SceneEntry e in entries)
				{
					GameObject go;
					if (root != null) go = e.Path == "" ? root : FindBelow(root.transform, e.Path, true).gameObject;
					else
					{
						string[] parts = e.Path.Split('/');
						GameObject top = fresh.Find(g => g.name == parts[0] && !g.destroyed);
						if (top == null) { top = new GameObject(parts[0]); fresh.Add(top); }
						go = parts.Length == 1 ? top : FindBelow(top.transform, string.Join("/", parts, 1, parts.Length - 1), true).gameObject;
					}
					foreach (Type t in e.Scripts) go.AddComponent(t);
					made.Add(go);
				}
				for (int i = 0; i < entries.Length; i++) if (!entries[i].Active) made[i].SetActive(false);
				for (int i = 0; i < entries.Length; i++) if (entries[i].Setup != null) entries[i].Setup(made[i]);
			}
			finally { building--; }
			return made;
		}

		internal static GameObject Prefab(string path)
		{
			GameObject go;
			if (prefabCache.TryGetValue(path, out go)) return go;
			go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true);
			SceneEntry[] entries;
			if (Prefabs.TryGetValue(path, out entries)) Build(entries, go);
			Each(go, g => g.prefab = true);
			prefabCache[path] = go;
			return go;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try
			{
				copy = Copy(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			finally { building--; }
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy)
				Each(copy, g => { if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Wake((MonoBehaviour)c); });
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			map[source.transform] = go.transform;
			go.tag = source.tag;
			go.layer = source.layer;
			go.selfActive = source.selfActive;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform t in source.transform.children) if (!t.destroyed) Copy(t.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null && t.Assembly != typeof(Host).Assembly) continue;
					object v = f.GetValue(from);
					Object o = v as Object;
					if (o != null && map.ContainsKey(o)) v = map[o];
					// Values that are not engine objects are assigned as they are, so a list,
					// array or other reference-type field ends up shared by the original and the
					// clone. Unity's Instantiate instead serializes the fields, so the clone gets
					// its own lists and arrays, and fields of types Unity cannot serialize, such
					// as a Dictionary, are left at their defaults.
					f.SetValue(to, v);
				}
		}
	}
}
