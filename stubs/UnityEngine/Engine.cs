// Stand-in for the Unity engine's player loop (UnityEngine), written for this project from the
// scripts' calls; it is not the engine maker's code. The host (player/) builds the scenes and
// calls Engine.Frame once a frame; everything here runs in that one thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the host holds down or does during one frame.</summary>
	public class FrameInput
	{
		public Vector2? click;
		public List<KeyCode> keys = new List<KeyCode>();
		public float horizontal, vertical;
		public Touch? touch;
	}

	/// <summary>One thing drawn by GUI or GUILayout in a frame, in screen pixels from the top left.</summary>
	public class GuiElement
	{
		public string kind, name;
		public Rect rect;
	}

	/// <summary>The host's side of the engine: scenes, frames, input and output.</summary>
	public static class Engine
	{
		public const float FixedStep = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		internal static string pendingLevel;
		static int frameCount;
		static bool endOfFramePhase;
		static List<Action> later = new List<Action>();

		/// <summary>Builds the named scene's objects; the host sets it.</summary>
		public static Action<string> SceneBuilder;
		public static TextWriter Out = Console.Out;
		public static bool QuitRequested { get; internal set; }
		public static List<GuiElement> LastGui { get; private set; } = new List<GuiElement>();

		public static void Seed(int seed) { Random.generator = new System.Random(seed); }
		public static void Print(string line) { Out.WriteLine(line); }

		/// <summary>Runs an answer of an outside service at the start of the next frame.</summary>
		public static void Later(Action answer) { later.Add(answer); }

		/// <summary>Every object of the scene, prefabs included.</summary>
		public static GameObject[] All() { return objects.ToArray(); }

		/// <summary>Active objects in creation order.</summary>
		public static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy) yield return go;
		}

		public static void Frame(FrameInput input)
		{
			endOfFramePhase = false;
			if (pendingLevel != null) LoadPending();
			Input.Set(input);
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action answer in due)
			{
				try { answer(); }
				catch (Exception e) { Print("Exception in a service callback: " + e); }
			}
			// FixedUpdate and the physics step run once per frame, and only while timeScale is
			// above 0, over a step of FixedStep times timeScale; Unity instead keeps its fixed
			// step and runs FixedUpdate as many times as elapsed time calls for, which may be none
			// or several in one frame.
			if (Time.timeScale > 0)
			{
				Send("Start", true);
				Send("FixedUpdate", false);
				PhysicsStep(FixedStep * Time.timeScale);
			}
			Send("Start", true);
			Send("Update", false);
			Resume(false);
			Send("LateUpdate", false);
			GUI.BeginFrame(input.click);
			Send("OnGUI", false);
			LastGui = GUI.elements;
			endOfFramePhase = true;
			Resume(true);
			foreach (GameObject go in objects.ToArray())
				if (go.destroyPending) Remove(go);
			Time.time += Time.deltaTime;
			frameCount++;
		}

		static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray()) Remove(go);
			routines.Clear();
			contacts.Clear();
			SceneBuilder(level);
			List<GameObject> scene = new List<GameObject>(Live());
			foreach (GameObject go in scene) SendTo(go, "Awake");
			foreach (GameObject go in scene)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && !b.started) { b.started = true; Invoke(b, "Start", null); }
		}

		internal static void MarkDestroy(GameObject go)
		{
			go.destroyPending = true;
			foreach (Transform child in go.transform.children) MarkDestroy(child.gameObject);
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		static void Send(string message, bool start)
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
				{
					if (!(c is MonoBehaviour b) || b.destroyed || go.destroyPending || !go.activeInHierarchy) continue;
					if (start)
					{
						if (!b.started) { b.started = true; Invoke(b, "Start", null); }
					}
					else if (b.started) Invoke(b, message, null);
				}
		}

		static void SendTo(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Invoke(b, message, args);
		}

		/// <summary>Calls a message by name; one that returns IEnumerator runs as a coroutine. A
		/// script's exception is printed and the frame goes on, as in the engine.</summary>
		static void Invoke(MonoBehaviour b, string message, object[] args)
		{
			MethodInfo method = Method(b.GetType(), message, args == null ? 0 : args.Length);
			if (method == null) return;
			try
			{
				object result = method.Invoke(b, args);
				if (result is IEnumerator routine) StartRoutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Print("Exception in " + b.GetType().Name + "." + message + ": " + e.InnerException);
			}
		}

		static MethodInfo Method(Type type, string name, int argCount)
		{
			string key = type.FullName + "." + name;
			if (!messages.TryGetValue(key, out MethodInfo found))
			{
				Type[] signature = name == "OnTriggerEnter" ? new[] { typeof(Collider) } : name == "OnApplicationPause" ? new[] { typeof(bool) } : Type.EmptyTypes;
				found = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, signature, null);
				messages[key] = found;
			}
			return found;
		}

		/// <summary>Sends OnApplicationQuit to every behaviour and ends the run after this frame.</summary>
		internal static void Quit()
		{
			foreach (GameObject go in Live()) SendTo(go, "OnApplicationQuit");
			QuitRequested = true;
			Print("application quit");
		}

		/// <summary>Copies an object and its children, points the copy's own links at the copy,
		/// places it and wakes it; Start waits for its first frame.</summary>
		internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, map);
			foreach (Object copy in map.Values)
				if (copy is Component c && !(c is Transform)) FixLinks(c, map);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			WakeTree(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name + "(Clone)");
			go.tag = source.tag;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.CloneShallow();
				copy.gameObject = go;
				if (copy is MonoBehaviour b) b.started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parent = go.transform;
				childCopy.transform.localPosition = child.localPosition;
			}
			return go;
		}

		static void FixLinks(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Material m) f.SetValue(c, m.CloneShallow());
					else if (value is Object o && map.TryGetValue(o, out Object copy)) f.SetValue(c, copy);
				}
		}

		static void WakeTree(GameObject go)
		{
			SendTo(go, "Awake");
			foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
		}

		/// <summary>
		/// Only trigger pairs that include a rigidbody are tested, and only OnTriggerEnter is sent;
		/// Unity also sends stay and exit messages and resolves solid collisions.
		/// </summary>
		static void PhysicsStep(float dt)
		{
			List<GameObject> live = new List<GameObject>();
			foreach (GameObject go in Live())
				if (!go.destroyPending) live.Add(go);
			foreach (GameObject go in live)
			{
				Rigidbody body = go.rigidbody;
				if (body == null) continue;
				if (body.useGravity) body.velocity = body.velocity + Physics.gravity * dt;
				go.transform.position = go.transform.position + body.velocity * dt;
			}
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in live)
				foreach (Component c in go.components)
					if (c is Collider col) colliders.Add(col);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					if (a.rigidbody == null && b.rigidbody == null) continue;
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					if (!contacts.Contains((a, b))) entered.Add((a, b));
				}
			contacts = now;
			foreach ((Collider a, Collider b) in entered)
			{
				if (a.gameObject.destroyPending || b.gameObject.destroyPending) continue;
				SendTo(a.gameObject, "OnTriggerEnter", b);
				SendTo(b.gameObject, "OnTriggerEnter", a);
			}
		}

		/// <summary>
		/// Overlap uses only positions, sphere radii and box sizes, with no rotation, scale or
		/// collider center; Unity's tests take all of these into account.
		/// </summary>
		static bool Overlap(Collider a, Collider b)
		{
			if (a is BoxCollider && b is SphereCollider) return Overlap(b, a);
			Vector3 pa = a.transform.position, pb = b.transform.position;
			if (a is SphereCollider sa && b is SphereCollider sb)
				return (pa - pb).magnitude < sa.radius + sb.radius;
			if (a is SphereCollider s && b is BoxCollider box)
			{
				Vector3 h = box.size / 2;
				Vector3 closest = new Vector3(Mathf.Clamp(pa.x, pb.x - h.x, pb.x + h.x), Mathf.Clamp(pa.y, pb.y - h.y, pb.y + h.y), Mathf.Clamp(pa.z, pb.z - h.z, pb.z + h.z));
				return (pa - closest).magnitude < s.radius;
			}
			if (a is BoxCollider ba && b is BoxCollider bb)
				return Math.Abs(pa.x - pb.x) < (ba.size.x + bb.size.x) / 2 && Math.Abs(pa.y - pb.y) < (ba.size.y + bb.size.y) / 2 && Math.Abs(pa.z - pb.z) < (ba.size.z + bb.size.z) / 2;
			return false;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public Coroutine handle = new Coroutine();
			public int resumeFrame;
			public float resumeTime;
			public bool endOfFrame;
			public Coroutine waitFor;
		}

		/// <summary>Runs the routine at once up to its first yield.</summary>
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(body);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.handle.done || r.endOfFrame != endOfFrame || frameCount < r.resumeFrame || Time.time < r.resumeTime) continue;
				if (r.waitFor != null && !r.waitFor.done) continue;
				Step(r);
			}
			routines.RemoveAll(r => r.handle.done);
		}

		static void Step(Routine r)
		{
			while (true)
			{
				IEnumerator top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Print("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
					r.handle.done = true;
					return;
				}
				if (!moved)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { r.handle.done = true; return; }
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.endOfFrame = yielded is WaitForEndOfFrame;
				r.resumeFrame = r.endOfFrame && !endOfFramePhase ? frameCount : frameCount + 1;
				r.resumeTime = yielded is WaitForSeconds w ? Time.time + w.seconds : 0;
				r.waitFor = yielded as Coroutine;
				return;
			}
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public class AsyncOperation : YieldInstruction
	{
	}

	/// <summary>Scaled time: it stands still while timeScale is 0.</summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale = 1;
		/// <summary>
		/// deltaTime is the fixed 0.02 step times timeScale, so it is 0.02 at scale 1 and 0 while
		/// paused, whatever real time has passed; Unity measures the real time since the last
		/// frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FixedStep * timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 768; Unity reports the actual display or window.
		/// </summary>
		public static int width { get; } = 1280;
		public static int height { get; } = 768;
	}

	public enum KeyCode { None, Escape, Home, Menu }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static FrameInput current = new FrameInput();
		static Vector3 mouse;

		public static bool multiTouchEnabled = true;
		/// <summary>
		/// mousePosition changes only on frames with a click and holds the last one in between;
		/// Unity tracks the pointer every frame.
		/// </summary>
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return current.touch.HasValue ? 1 : 0; } }

		internal static void Set(FrameInput input)
		{
			current = input;
			if (input.click.HasValue) mouse = new Vector3(input.click.Value.x, Screen.height - input.click.Value.y, 0);
		}

		/// <summary>
		/// The index is ignored and the frame's single touch is returned, which throws when there
		/// is none; Unity returns the touch at that index.
		/// </summary>
		public static Touch GetTouch(int index) { return current.touch.Value; }
		public static bool GetKeyDown(KeyCode key) { return current.keys.Contains(key); }
		public static float GetAxis(string axis) { return axis == "Horizontal" ? current.horizontal : axis == "Vertical" ? current.vertical : 0; }
	}

	public enum RuntimePlatform { Android, OSXDashboardPlayer, WindowsWebPlayer, OSXWebPlayer }

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>
		/// platform is always Android; Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string unityVersion { get { return "engine stand-in"; } }

		/// <summary>The level loads at the start of the next frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.Quit(); }
		/// <summary>
		/// OpenURL and Vibrate only print a line; Unity opens the address or vibrates the device.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open url: " + url); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Saved settings, in memory; the host keeps them in its data folder.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary unless the host stores them; Unity keeps PlayerPrefs
		/// on disk between runs.
		/// </summary>
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
	}

	/// <summary>No request leaves the machine: every download is done at once with a blank picture.</summary>
	public class WWW
	{
		public readonly string url;
		public readonly Texture2D texture = new Texture2D(50, 50, TextureFormat.ARGB32, false);

		public WWW(string url)
		{
			this.url = url;
			texture.name = "picture";
		}

		/// <summary>
		/// isDone is always true and progress always 1, and LoadImageIntoTexture leaves its
		/// argument as it is; Unity fetches the URL and reports real progress.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }

		public void LoadImageIntoTexture(Texture2D tex) { }
	}

	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files[fieldName + ":" + fileName] = contents; }
	}
}
