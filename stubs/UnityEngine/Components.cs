// Stand-in for the game engine's built-in components and assets; they keep only their state (no physics, rendering or sound), written from the callers in src/.
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}
	public class Texture : Object { }
	public class Texture2D : Texture { public Texture2D(int width, int height) { } }
	public class AudioClip : Object { }
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Collider : Component { public bool enabled = true; public bool isTrigger; }
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] slots;
		public Material[] materials {
			// An unset array gives three blank materials in this stub, where Unity gives the
			// renderer's assigned materials.
			get { if (slots == null) slots = new[] { new Material(), new Material(), new Material() }; return slots; }
			set { slots = value; }
		}
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		/// <summary>
		/// Adds the force straight to velocity, ignoring mass and time step, unlike Unity's default
		/// force mode.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force; }
	}
	public struct JointSpring { public float spring; public float damper; public float targetPosition; }
	public class HingeJoint : Component { public JointSpring spring; }

	public class AnimationState { public float speed = 1f; public float time; public string name; }
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name] { get { if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name }; return s; } }
		public bool isPlaying { get { return playing != null; } }
		public bool Play() { playing = "default"; return true; }
		/// <summary>
		/// Returns true for any name, where Unity returns false when no clip of that name can be
		/// played.
		/// </summary>
		public bool Play(string name) { playing = name; return true; }
		public void CrossFade(string name) { playing = name; }
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) playing = null; }
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Here isPlaying stays true until Stop or Pause, where Unity clears it when a non-looping
		/// clip ends.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		float Span { get { return 2f * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float z = v.z == 0 ? 1e-6f : v.z;
			return new Vector3(0.5f + v.x / (z * Span * Aspect), 0.5f + v.y / (z * Span), v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 p) {
			Vector3 v = new Vector3((p.x - 0.5f) * p.z * Span * Aspect, (p.y - 0.5f) * p.z * Span, p.z);
			return transform.position + transform.rotation * v;
		}
	}
	public class ParticleEmitter : Component { public bool emit; }

	public class ContactPoint { public Vector3 point; public Vector3 normal; }
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.GetComponent<Rigidbody>(); } }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
	}
	public class GUIStyle { }
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
}
