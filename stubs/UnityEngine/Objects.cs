// Stand-in for the Unity engine's object model (UnityEngine): objects, components, transforms,
// bodies, colliders, sound, text and camera. Written for this project from the scripts' calls;
// it is not the engine maker's code. No renderer: art is named, never drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		internal bool destroyPending;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsGone { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsGone; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : ReferenceEquals(o, null) && IsGone; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal Object CloneShallow() { return (Object)MemberwiseClone(); }

		/// <summary>The object goes at the end of the frame; a component alone goes at once.</summary>
		public static void Destroy(Object o)
		{
			if (IsNull(o)) return;
			if (o is GameObject go) Engine.MarkDestroy(go);
			else if (o is Transform t) Engine.MarkDestroy(t.gameObject);
			else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject clone = Engine.Clone(source, position, rotation);
			if (original is GameObject) return clone;
			return original is Transform ? clone.transform : clone.GetComponent(original.GetType());
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.Live())
			{
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		readonly Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Only the flag changes. Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public bool CompareTag(string t) { return tag == t; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type) return c;
			return null;
		}

		/// <summary>
		/// This stub also collects components of inactive objects and children; Unity's
		/// GetComponentsInChildren(Type) skips inactive ones by default.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Live())
				if (go.name == name) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.Live())
				if (go.tag == tag) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal override bool IsGone { get { return destroyed || gameObject == null; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>Positions are world units; a child sits at its parent's position plus its local one.</summary>
	public class Transform : Component
	{
		Vector3 local;
		Vector3 localEuler;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 position
		{
			// Here a child's world position is its parent's position plus its local one, with no
			// parent rotation or scale. Unity applies both. World angles likewise add Euler
			// angles, where Unity composes the rotations.
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = Wrap(value); } }

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEuler : Wrap(parentTransform.eulerAngles + localEuler); }
			set { localEuler = parentTransform == null ? Wrap(value) : Wrap(value - parentTransform.eulerAngles); }
		}

		public Quaternion rotation
		{
			get { Vector3 e = eulerAngles; return Quaternion.Euler(e.x, e.y, e.z); }
			set { eulerAngles = value.euler; }
		}

		/// <summary>Setting a parent keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// These are fixed world axes in this stub. Unity returns the transform's own right and up,
		/// turned by its rotation.
		/// </summary>
		public Vector3 right { get { return Vector3.right; } }
		public Vector3 up { get { return Vector3.up; } }

		public void Rotate(Vector3 euler) { localEulerAngles = localEuler + euler; }
		public void Translate(Vector3 translation) { position = position + translation; }
		/// <summary>
		/// The direction comes back unchanged here. Unity rotates it from local to world space.
		/// </summary>
		public Vector3 TransformDirection(Vector3 direction) { return direction; }

		static Vector3 Wrap(Vector3 e) { return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z)); }
		static float Wrap(float a) { a %= 360; return a < 0 ? a + 360 : a; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>Mass 1; forces change the velocity at once. Spin is cosmetic and only kept.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		internal Vector3 angularVelocity;

		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + Change(force, mode); }
		public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + Change(torque, mode); }

		static Vector3 Change(Vector3 v, ForceMode mode)
		{
			return mode == ForceMode.Force || mode == ForceMode.Acceleration ? v * Engine.FixedStep : v;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>No ray casting in this stand-in: a ray finds nothing.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			return false;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public int passCount = 1;

		/// <summary>
		/// Nothing is set up and true is always returned. In Unity SetPass activates the pass for
		/// rendering.
		/// </summary>
		public bool SetPass(int pass) { return true; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}

	public enum TextureFormat { ARGB32, RGB24 }

	/// <summary>Pixels are kept; the screen has none to read, so a read leaves them blank.</summary>
	public class Texture2D : Texture
	{
		readonly int width, height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
			Array.Clear(pixels, 0, pixels.Length);
		}

		/// <summary>
		/// Apply does nothing here; in Unity it uploads the pixel changes to the graphics card.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToPNG() { return Png.Encode(width, height, pixels); }
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static bool pause;
		public static float volume = 1;
	}

	/// <summary>Plays by printing the clip's name, unless muted or paused.</summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;

		public void PlayOneShot(AudioClip oneShot) { Sound(oneShot); }
		public void Play() { Sound(clip); }
		public void Stop() { }

		void Sound(AudioClip played)
		{
			if (!mute && !AudioListener.pause && played != null)
				Engine.Print("sound: " + played.name);
		}
	}

	/// <summary>Screen text; its transform's position is in viewport units.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}

	/// <summary>Orthographic camera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
					if (go.tag == "MainCamera" && go.GetComponent(typeof(Camera)) != null)
						return (Camera)go.GetComponent(typeof(Camera));
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2 * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (v.x - 0.5f) * 2 * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
		}
	}

	public class Mesh : Object
	{
		public int[] triangles = new int[0];
		public int vertexCount;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh = new Mesh();
	}
}
