// Plain stand-in for the Unity engine (version 4 API): only the members the scripts, example and tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine {

	public enum Space { World, Self }

	public enum ForceMode { VelocityChange }

	public static class Time {
		/// <summary>
		/// Settable here and advanced only by callers; Unity's Time.time is read-only.
		/// </summary>
		public static float time;
		public static float deltaTime;
	}

	public static class Mathf {
		public static float Sin (float f) { return (float)System.Math.Sin(f); }
		public static float Abs (float f) { return System.Math.Abs(f); }
		/// <summary>
		/// System.Math.Clamp throws when min is above max, whereas Unity's Mathf.Clamp does not
		/// throw.
		/// </summary>
		public static float Clamp (float value, float min, float max) { return System.Math.Clamp(value, min, max); }
		public static float Clamp01 (float value) { return Clamp(value, 0, 1); }
		public static float MoveTowards (float current, float target, float maxDelta) {
			return current + Clamp(target - current, -maxDelta, maxDelta);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return ((Numerics.Vector3)this).Length(); } }
		public static float Dot (Vector3 a, Vector3 b) { return Numerics.Vector3.Dot(a, b); }
		public static Vector3 Normalize (Vector3 value) {
			float length = value.magnitude;
			return length > 1e-5f ? value / length : zero;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) { return (Numerics.Vector3)a + (Numerics.Vector3)b; }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return (Numerics.Vector3)a - (Numerics.Vector3)b; }
		public static Vector3 operator * (Vector3 a, float d) { return (Numerics.Vector3)a * d; }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return (Numerics.Vector3)a / d; }
		public static implicit operator Numerics.Vector3 (Vector3 v) { return new Numerics.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3 (Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		Numerics.Quaternion value;
		Quaternion (Numerics.Quaternion value) { this.value = value; }
		public static Quaternion identity { get { return new Quaternion(Numerics.Quaternion.Identity); } }
		// Turns about Z, then X, then Y, in degrees.
		public static Quaternion Euler (Vector3 euler) {
			Vector3 r = euler * (float)(System.Math.PI / 180);
			return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(r.y, r.x, r.z));
		}
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards) {
			Numerics.Matrix4x4 axes = Numerics.Matrix4x4.CreateWorld(Numerics.Vector3.Zero, -(Numerics.Vector3)forward, upwards);
			return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(axes));
		}
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, Mathf.Clamp01(t)));
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion(a.value * b.value); }
		public static Vector3 operator * (Quaternion rotation, Vector3 point) { return Numerics.Vector3.Transform(point, rotation.value); }
	}

	public struct Color {
		public float r, g, b;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 1, 0); } }
		public static Color Lerp (Color a, Color b, float t) {
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t);
		}
	}

	public class Object {
		/// <summary>
		/// Only the bool conversion reads this: == null stays false for a destroyed object here,
		/// whereas Unity's overloaded == treats it as null.
		/// </summary>
		bool destroyed;
		// Reads as false when null or destroyed.
		public static implicit operator bool (Object obj) { return obj != null && !obj.destroyed; }
		public static void Destroy (Object obj) {
			// Takes effect at once here; Unity defers destruction to the end of the current frame.
			obj.destroyed = true;
			GameObject.scene.Remove(obj as GameObject);
		}
		public static T FindObjectOfType<T> () where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T> () where T : Object {
			// Inactive objects are returned too; Unity's FindObjectsOfType leaves them out.
			return GameObject.scene.SelectMany(go => go.components.Prepend<Object>(go)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}
		public Transform transform { get { return GetComponent<Transform>(); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component {
			T component = System.Activator.CreateInstance<T>();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject FindWithTag (string tag) { return scene.Find(go => go.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag(tag); }
		// Calls the named method on each component, with the value where it takes one.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray()) {
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A message no component takes is dropped silently, where Unity by default logs an
				// error for a missing receiver.
				if (method != null) method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : Component {
			T found = GetComponent<T>();
			foreach (Transform child in transform) found = found ?? child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component, IEnumerable {
		List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// Here rotation ignores parents and reparenting moves nothing; in Unity rotation is the
		/// world rotation and reparenting keeps the world pose.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}
		public void Rotate (Vector3 eulers, Space relativeTo) {
			Quaternion turn = Quaternion.Euler(eulers);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}
		public Transform FindChild (string name) { return children.Find(child => child.gameObject.name == name); }
		public IEnumerator GetEnumerator () { return children.GetEnumerator(); }
	}

	// No physics is simulated: a change of velocity is added straight on.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public void AddForce (Vector3 force, ForceMode mode) { velocity += force; }
		public void AddTorque (Vector3 torque, ForceMode mode) { angularVelocity += torque; }
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	public class WheelCollider : Collider {
		public float motorTorque;
	}

	public struct ContactPoint {
		public Vector3 normal;
	}

	public class Collision {
		public Transform transform;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts;
	}

	public class Material {
		// The colour it was last given, whatever the property.
		public Color color;
		public void SetColor (string propertyName, Color value) { color = value; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}
