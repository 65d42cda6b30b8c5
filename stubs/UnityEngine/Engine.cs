// Stand-in for the game engine's object model (Object, GameObject, Component, MonoBehaviour, Transform), written from the callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum Space { World = 0, Self = 1 }

	public class Object
	{
		internal bool destroyed;
		string object_name = "";
		public virtual string name { get { return object_name; } set { object_name = value; } }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && destroyed); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Gone(o); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (!Gone(obj)) Runtime.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (!Gone(obj)) Runtime.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return Runtime.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Runtime.Clone(original, position, rotation); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active_self = true;
		internal bool keep;
		internal bool is_asset;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			AddInternal(new Transform());
			Runtime.roots.Add(this);
		}
		internal GameObject(string name, bool asset) : this(name) { is_asset = asset; }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active_self; } }
		public bool activeInHierarchy {
			get { for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.active_self) return false; return !destroyed; }
		}
		internal bool in_scene { get { return !transform.root.gameObject.is_asset && !destroyed; } }
		internal bool live { get { return in_scene && activeInHierarchy; } }

		public void SetActive(bool value) {
			if (active_self == value) return;
			bool before = live;
			active_self = value;
			if (before != live) Runtime.ActiveChanged(this, live);
		}
		public bool CompareTag(string t) { return tag == t; }

		internal Component AddInternal(Component c) {
			c.game_object = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			AddInternal(c);
			Runtime.Added(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			// A built-in component type that is missing (as Runtime.BuiltIn judges) is added and
			// returned by this stub, unlike Unity, which returns null.
			return Runtime.BuiltIn(type) ? AddComponent(type) : null;
		}
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) {
			if (!Runtime.Deliver(this, method, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) {
			bool any = false;
			Runtime.Walk(this, g => g.active_self, g => any |= Runtime.Deliver(g, method, value));
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + method + " has no receiver!");
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public static GameObject Find(string name) {
			if (name.Contains("/")) {
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				GameObject root = Runtime.roots.FirstOrDefault(g => g.name == parts[0] && g.live);
				Transform t = root == null ? null : root.transform.Lookup(parts[1], false);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Runtime.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject game_object;
		public GameObject gameObject { get { return game_object; } }
		public Transform transform { get { return game_object.transform; } }
		public override string name { get { return game_object.name; } set { game_object.name = value; } }
		public string tag { get { return game_object.tag; } set { game_object.tag = value; } }
		public bool CompareTag(string t) { return game_object.tag == t; }
		public T GetComponent<T>() where T : Component { return game_object.GetComponent<T>(); }
		public Component GetComponent(Type type) { return game_object.GetComponent(type); }
		public Component GetComponent(string type) { return game_object.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return game_object.GetComponents<T>(); }
		public void SendMessage(string method) { game_object.SendMessage(method); }
		public void SendMessage(string method, object value) { game_object.SendMessage(method, value); }
		public void SendMessage(string method, SendMessageOptions options) { game_object.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { game_object.SendMessage(method, value, options); }
		public void BroadcastMessage(string method) { game_object.BroadcastMessage(method); }
		public void BroadcastMessage(string method, object value) { game_object.BroadcastMessage(method, value); }
		public void BroadcastMessage(string method, object value, SendMessageOptions options) { game_object.BroadcastMessage(method, value, options); }
		public Renderer renderer { get { return game_object.renderer; } }
		public Collider collider { get { return game_object.collider; } }
		public Rigidbody rigidbody { get { return game_object.rigidbody; } }
		public Animation animation { get { return game_object.animation; } }
		public AudioSource audio { get { return game_object.audio; } }
		public Camera camera { get { return game_object.camera; } }
		public HingeJoint hingeJoint { get { return game_object.hingeJoint; } }
		public ParticleEmitter particleEmitter { get { return game_object.particleEmitter; } }
		internal Component CloneRaw() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool is_enabled = true;
		public bool enabled {
			get { return is_enabled; }
			set {
				if (is_enabled == value) return;
				is_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && game_object.live) Runtime.Call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string method;
		internal float wait_until;
		internal Coroutine waiting_for;
		internal AsyncOperation waiting_load;
		internal bool done;
	}
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, registered;
		internal List<Coroutine> routines = new List<Coroutine>();

		public void Invoke(string method, float time) { Runtime.invokes.Add(new Runtime.Invocation { target = this, method = method, at = Time.time + time }); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.Start(this, routine, null); }
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value) {
			object r = Runtime.CallWith(this, method, value, out bool found);
			if (!found) Debug.LogError("Coroutine '" + method + "' couldn't be started!");
			return r is IEnumerator e ? Runtime.Start(this, e, method) : null;
		}
		public void StopCoroutine(string method) { foreach (Coroutine c in routines.Where(c => c.method == method)) c.done = true; }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in routines.Where(c => c.routine == routine)) c.done = true; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parent_t;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parent_t; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p, bool keep_world) {
			Vector3 pos = position; Quaternion rot = rotation;
			bool before = gameObject.live;
			if (parent_t != null) parent_t.children.Remove(this); else Runtime.roots.Remove(gameObject);
			parent_t = p;
			if (p != null) p.children.Add(this); else Runtime.roots.Add(gameObject);
			if (keep_world) { position = pos; rotation = rot; }
			if (before != gameObject.live) Runtime.ActiveChanged(gameObject, gameObject.live);
		}
		public Transform root { get { Transform t = this; while (t.parent_t != null) t = t.parent_t; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		/// <summary>
		/// Find and FindChild create every missing child along the path in this stub, unlike Unity,
		/// which returns null when a child is not found.
		/// </summary>
		public Transform Find(string path) { return Lookup(path, true); }
		public Transform FindChild(string path) { return Lookup(path, true); }
		internal Transform Lookup(string path, bool create) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				if (part.Length == 0) continue;
				Transform next = t.children.FirstOrDefault(c => c.name == part && !c.destroyed);
				if (next == null) {
					if (!create) return null;
					next = new GameObject(part).transform;
					next.SetParent(t, false);
				}
				t = next;
			}
			return t;
		}

		public Vector3 lossyScale { get { return parent_t == null ? localScale : Vector3.Scale(parent_t.lossyScale, localScale); } }
		public Vector3 position {
			get { return parent_t == null ? localPosition : parent_t.position + parent_t.rotation * Vector3.Scale(parent_t.lossyScale, localPosition); }
			set {
				if (parent_t == null) { localPosition = value; return; }
				Vector3 s = parent_t.lossyScale;
				Vector3 v = Quaternion.Inverse(parent_t.rotation) * (value - parent_t.position);
				localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}
		public Quaternion rotation {
			get { return parent_t == null ? localRotation : parent_t.rotation * localRotation; }
			set { localRotation = parent_t == null ? value : Quaternion.Inverse(parent_t.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Space relative_to) { position = position + (relative_to == Space.Self ? rotation * translation : translation); }
		public void Translate(float x, float y, float z, Space relative_to) { Translate(new Vector3(x, y, z), relative_to); }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 euler, Space relative_to) {
			Quaternion q = Quaternion.Euler(euler);
			if (relative_to == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z, Space relative_to) { Rotate(new Vector3(x, y, z), relative_to); }
	}
}
