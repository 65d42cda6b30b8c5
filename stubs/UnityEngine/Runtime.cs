// Stand-in for the game engine's player loop and the host surface that example/ and the tests drive: frames, input, scenes, data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host does: register scene builders, load scenes, step frames, set input, read the log.</summary>
	public static class Host
	{
		public static string DataFolder { get; private set; } = Path.Combine(Path.GetTempPath(), "game-data");
		public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool Quit { get; internal set; }
		public static string Scene { get; internal set; } = "";
		public static readonly List<string> Log = new List<string>();
		public static Action<string> OnLog;

		public static void Reset(string data_folder) {
			Runtime.building = true;
			foreach (GameObject g in Runtime.roots.ToList()) Runtime.DestroyNow(g);
			Runtime.building = false;
			Runtime.Clear();
			DataFolder = data_folder;
			Directory.CreateDirectory(data_folder);
			PlayerPrefs.Reload();
			Log.Clear();
			Quit = false;
			Scene = "";
		}
		public static void RegisterScene(string name, Action build) { Runtime.scenes[name] = build; }
		public static void LoadScene(string name) { Runtime.Load(name); }
		public static void Step(float dt = 1f / 30f) { Runtime.Frame(dt); }
		public static void Frames(int n) { for (int i = 0; i < n && !Quit; i++) Runtime.Frame(1f / 30f); }
		public static void PressKey(KeyCode key) { Input.next_held.Add(key); }
		public static void ReleaseKey(KeyCode key) { Input.next_held.Remove(key); }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static GameObject FindPath(string path) {
			string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
			GameObject root = Runtime.roots.FirstOrDefault(g => g.name == parts[0] && g.in_scene);
			if (root == null || parts.Length == 1) return root;
			return root.transform.Lookup(parts[1], false)?.gameObject;
		}
		internal static void Write(string line) { Log.Add(line); OnLog?.Invoke(line); }
	}

	internal static class Runtime
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float at; }
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static bool building;
		internal static AsyncOperation pending_load;

		internal static void Clear() {
			roots.Clear(); behaviours.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); deferred.Clear(); assets.Clear();
			pending_load = null;
			Time.Reset();
			Input.Reset();
		}

		internal static IEnumerable<GameObject> SceneObjects() {
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in roots.ToList()) if (r.in_scene) Walk(r, g => true, all.Add);
			return all;
		}
		internal static void Walk(GameObject g, Func<GameObject, bool> enter, Action<GameObject> visit) {
			if (g.destroyed || !enter(g)) return;
			visit(g);
			foreach (Transform c in g.transform.children.ToList()) Walk(c.gameObject, enter, visit);
		}

		internal static bool BuiltIn(Type t) {
			string asm = t.Assembly.GetName().Name;
			return (asm == "UnityEngine" || asm == "Plugins") && !t.IsAbstract && t != typeof(Transform) && t != typeof(MonoBehaviour);
		}

		// life cycle
		internal static void Added(Component c) {
			if (!(c is MonoBehaviour mb) || !c.gameObject.live) return;
			if (building) deferred.Add(mb); else Wake(mb);
		}
		static void Wake(MonoBehaviour mb) {
			if (mb.destroyed || mb.awoken) return;
			mb.awoken = true;
			if (!mb.registered) { mb.registered = true; behaviours.Add(mb); }
			Call(mb, "Awake");
			if (mb.enabled && !mb.destroyed && mb.gameObject.live) Call(mb, "OnEnable");
		}
		internal static void ActiveChanged(GameObject g, bool now_live) {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			Walk(g, x => x == g || x.active_self, x => list.AddRange(x.components.OfType<MonoBehaviour>()));
			foreach (MonoBehaviour mb in list) {
				if (mb.destroyed) continue;
				if (now_live) {
					if (!mb.awoken) { if (building) deferred.Add(mb); else Wake(mb); }
					else if (mb.enabled) Call(mb, "OnEnable");
				}
				else if (mb.awoken) {
					foreach (Coroutine c in mb.routines) c.done = true;
					if (mb.enabled) Call(mb, "OnDisable");
				}
			}
		}

		internal static void Load(string name) {
			if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject g in roots.ToList()) if (!g.keep && !g.is_asset) DestroyNow(g);
			Host.Scene = name;
			Time.level_load = Time.time;
			building = true;
			try { build(); }
			finally { building = false; }
			List<MonoBehaviour> wake = deferred.ToList();
			deferred.Clear();
			foreach (MonoBehaviour mb in wake) if (mb.gameObject.live) Wake(mb);
		}

		internal static void Frame(float dt) {
			Input.NextFrame();
			Time.Advance(dt);
			List<MonoBehaviour> list = behaviours.ToList();
			foreach (MonoBehaviour mb in list) if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			// FixedUpdate runs at most once per frame here, only when timeScale is above zero. The
			// engine instead runs it zero or more times a frame at its fixed time step.
			if (Time.timeScale > 0) foreach (MonoBehaviour mb in list) if (Runs(mb) && mb.started) Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in list) if (Runs(mb) && mb.started) Call(mb, "Update");
			foreach (Invocation inv in invokes.Where(i => i.at <= Time.time).ToList()) {
				invokes.Remove(inv);
				if (!inv.target.destroyed) Call(inv.target, inv.method);
			}
			StepRoutines();
			foreach (MonoBehaviour mb in list) if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
			// OnGUI is called once per frame here. The engine calls it once per GUI event, so
			// usually several times a frame, for layout and repaint among others.
			foreach (MonoBehaviour mb in list) if (Runs(mb) && mb.started) Call(mb, "OnGUI");
			foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList()) { doomed.Remove(d); if (!d.Key.destroyed) DestroyNow(d.Key); }
			behaviours.RemoveAll(b => b.destroyed);
			if (pending_load != null) {
				AsyncOperation op = pending_load;
				pending_load = null;
				Load(op.level);
				op.isDone = true;
				op.progress = 1f;
			}
		}
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.live; }

		// coroutines
		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method) {
			Coroutine c = new Coroutine { routine = routine, owner = owner, method = method };
			owner.routines.Add(c);
			Advance(c);
			return c;
		}
		static void Advance(Coroutine c) {
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more || c.done) { Finish(c); return; }
			object y = c.routine.Current;
			c.wait_until = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
			c.waiting_for = y as Coroutine;
			c.waiting_load = y as AsyncOperation;
			if (y is IEnumerator nested) c.waiting_for = Start(c.owner, nested, null);
			// As in the engine, a routine resumes in the order of its latest yield: routines it started meanwhile run before it.
			routines.Remove(c);
			routines.Add(c);
		}
		static void Finish(Coroutine c) { c.done = true; c.owner.routines.Remove(c); routines.Remove(c); }
		static void StepRoutines() {
			foreach (Coroutine c in routines.ToList()) {
				if (c.done || c.owner.destroyed || !c.owner.gameObject.live) { Finish(c); continue; }
				if (c.wait_until > Time.time) continue;
				if (c.waiting_for != null && !c.waiting_for.done) continue;
				if (c.waiting_load != null && !c.waiting_load.isDone) continue;
				Advance(c);
			}
		}

		// messages
		static MethodInfo[] Methods(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())));
			return methods[(type, name)] = list.ToArray();
		}
		// A life-cycle call; an IEnumerator one (such as IEnumerator Start) runs as a coroutine.
		internal static void Call(MonoBehaviour mb, string name) { if (CallWith(mb, name, null, out _) is IEnumerator e) Start(mb, e, name); }
		internal static object CallWith(MonoBehaviour mb, string name, object value, out bool found) {
			MethodInfo[] candidates = Methods(mb.GetType(), name);
			found = candidates.Length > 0;
			if (!found) return null;
			MethodInfo m = candidates.FirstOrDefault(x => Fits(x, value)) ;
			if (m == null) {
				Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": the argument " + (value?.GetType().Name ?? "null") + " does not fit");
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try {
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}
		static bool Fits(MethodInfo m, object value) {
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return true;
			return value == null || ps[0].ParameterType.IsInstanceOfType(value);
		}
		internal static bool Deliver(GameObject g, string name, object value) {
			if (!g.live) return false;
			bool any = false;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList()) {
				// Disabled behaviours are skipped here. The engine's SendMessage still calls
				// methods on disabled scripts of an active object.
				if (mb.destroyed || !mb.enabled) continue;
				MethodInfo[] candidates = Methods(mb.GetType(), name);
				if (candidates.Length == 0) continue;
				any = true;
				if (CallWith(mb, name, value, out _) is IEnumerator e) Start(mb, e, name);
			}
			return any;
		}
		static void Report(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		// objects
		internal static void Destroy(Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			if (obj is GameObject g) {
				if (g.live) ActiveChanged(g, false);
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>()) if (mb.awoken) Call(mb, "OnDestroy");
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				if (g.transform.parent_t != null) g.transform.parent_t.children.Remove(g.transform); else roots.Remove(g);
			}
			else if (obj is Component c && !(c is Transform)) {
				if (c is MonoBehaviour mb && mb.awoken) {
					if (mb.enabled && mb.gameObject.live) Call(mb, "OnDisable");
					Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static Object Asset(string path, Func<Object> make) {
			if (!assets.TryGetValue(path, out Object a) || a.destroyed) assets[path] = a = make();
			return a;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> made = new List<Component>();
			bool was_building = building;
			building = true;
			GameObject copy = CopyTree(source, null, map, made);
			building = was_building;
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Component c in made) Remap(c, map);
			foreach (MonoBehaviour mb in made.OfType<MonoBehaviour>()) if (mb.gameObject.live) { if (building) deferred.Add(mb); else Wake(mb); }
			return original is GameObject ? copy : map[original];
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made) {
			GameObject g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active_self = src.active_self };
			map[src] = g;
			Transform t = g.transform, st = src.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			map[st] = t;
			if (parent != null) t.SetParent(parent, false);
			foreach (Component c in src.components.Skip(1)) {
				if (c.destroyed) continue;
				Component n = c.CloneRaw();
				if (n is MonoBehaviour mb) { mb.awoken = mb.started = mb.registered = false; mb.routines = new List<Coroutine>(); }
				g.AddInternal(n);
				map[c] = n;
				made.Add(n);
			}
			foreach (Transform child in st.children.ToList()) CopyTree(child.gameObject, t, map, made);
			return g;
		}
		static void Remap(Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object n)) f.SetValue(c, n);
					else if (v is Array a && !f.IsInitOnly) {
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object ne)) copy.SetValue(ne, i);
						f.SetValue(c, copy);
					}
				}
		}
	}
}
