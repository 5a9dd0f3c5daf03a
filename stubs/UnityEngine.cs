// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which is not here.
// Only the members that src/ calls. It keeps the scene's objects, sends the scripts their messages frame by
// frame, runs coroutines, finds colliders under the mouse, and prints what a player would see or hear.
// Positions are world positions: children do not follow their parents. player/ builds the scenes and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
	}

	public struct Quaternion
	{
		/// <summary>
		/// identity is the default struct with no fields in this stub, unlike Unity, whose identity
		/// has a w of 1.
		/// </summary>
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool held;
		internal static KeyCode? key, wasKey;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can read as held in this stub; Unity reports every mouse button.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetKeyDown(KeyCode key) => Input.key == key && wasKey != key;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("Debug.Log", message.ToString());
	}

	public static class Application
	{
		internal static bool quit;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
		/// <summary>
		/// Prints the address instead of opening it, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) => Engine.Print("Application", "opens " + url);
		public static void Quit() { quit = true; Engine.Print("Application", "quits"); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
		/// <summary>
		/// A Component argument throws InvalidCastException in this stub, while Unity also accepts
		/// a component and keeps its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
		public static GameObject Instantiate(GameObject original) => original.Copy(original.name + "(Clone)");

		/// <summary>
		/// The rotation argument is ignored in this stub, unlike Unity, which applies it to the
		/// copy.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = Instantiate(original);
			copy.transform.position = position;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		internal bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Compares whole names only; Unity also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value)) Engine.Print(name, "no method " + methodName);
		}

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Copy(string name)
		{
			var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.localScale = transform.localScale;
			copy.transform.rotationZ = transform.rotationZ;
			foreach (var component in components.Skip(1))
			{
				var clone = component.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) behaviour.started = false;
				copy.components.Add(clone);
			}
			foreach (var child in transform.children) child.gameObject.Copy(child.name).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>
		/// Clone is a shallow copy, so fields that point at the original's objects still point
		/// there, unlike Unity's Instantiate, which remaps them to the copies.
		/// </summary>
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal float rotationZ;
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
		public Transform parent { get; private set; }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Only the z angle is added up; Unity rotates about all three axes.
		/// </summary>
		public void Rotate(Vector3 eulers) => rotationZ += eulers.z;

		public void SetParent(Transform parent)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StartCoroutine(string methodName) => Engine.Send(this, methodName, null);
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		/// <summary>
		/// Ignores z, rotation and any collider centre, unlike Unity's box collider; the box is
		/// centred on the object's position.
		/// </summary>
		internal bool Contains(Vector3 point)
		{
			var centre = transform.position;
			var scale = transform.localScale;
			return Math.Abs(point.x - centre.x) <= Math.Abs(size.x * scale.x) / 2f
				&& Math.Abs(point.y - centre.y) <= Math.Abs(size.y * scale.y) / 2f;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Engine.Print(name, "sound plays"); }

		public void Stop()
		{
			if (isPlaying) Engine.Print(name, "sound stops");
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		bool playing;

		public void Play() { playing = true; Engine.Print(name, "particles play"); }

		public void Stop()
		{
			if (playing) Engine.Print(name, "particles stop");
			playing = false;
		}
	}

	public class Camera
	{
		public static Camera main { get; } = new Camera();
		/// <summary>
		/// Returns the point unchanged in this stub, so screen and world coordinates are the same;
		/// Unity converts through the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
		public Ray ScreenPointToRay(Vector3 pos) => new Ray { origin = pos };
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Direction and maxDistance are ignored in this stub: the hit is the enabled box under the
		/// origin with the lowest z, unlike Unity's ray cast.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { collider = Engine.ColliderAt(ray.origin) };
			return hitInfo.collider != null;
		}
	}

	// The engine's loop: one call of Frame is one frame of frameTime seconds.
	internal static class Engine
	{
		internal const float frameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object target, float at)> doomed = new List<(Object, float)>();
		static Action[] scenes;
		static int frame;
		static bool wasHeld;
		static GameObject pressed;

		sealed class Coroutine
		{
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal float resume;
		}

		internal static float time => frame * frameTime;

		internal static void Print(string who, string what) => Console.WriteLine(who + ": " + what);

		internal static void Start(Action[] sceneBuilders, int first)
		{
			objects.Clear();
			coroutines.Clear();
			doomed.Clear();
			frame = 0;
			Input.held = wasHeld = false;
			Input.key = Input.wasKey = null;
			Application.quit = false;
			SceneManagement.SceneManager.pending = null;
			scenes = sceneBuilders;
			Load(first);
		}

		internal static void Load(int index)
		{
			if (index < 0 || index >= scenes.Length)
			{
				Print("SceneManager", $"no scene {index}, nothing loaded");
				return;
			}
			foreach (var o in objects.Where(o => !o.kept && o.transform.parent == null).ToList()) Destroy(o, 0f);
			pressed = null;
			Application.loadedLevel = index;
			scenes[index]();
			Print("SceneManager", $"scene {index} loaded");
		}

		internal static void Frame()
		{
			frame++;
			if (Input.held && !wasHeld)
			{
				pressed = ColliderAt(Input.mousePosition)?.gameObject;
				Send(pressed, "OnMouseDown", null);
			}
			else if (Input.held) Send(pressed, "OnMouseDrag", null);
			else if (wasHeld) Send(pressed, "OnMouseUp", null);
			wasHeld = Input.held;

			foreach (var behaviour in Live())
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start", null);
				}
			foreach (var behaviour in Live())
				if (behaviour.started && Runs(behaviour)) Send(behaviour, "Update", null);
			foreach (var coroutine in coroutines.ToList())
				if (time >= coroutine.resume) Step(coroutine);
			foreach (var d in doomed.Where(d => time >= d.at).ToList())
			{
				doomed.Remove(d);
				Destroy(d.target, 0f);
			}
			Input.wasKey = Input.key;
			if (SceneManagement.SceneManager.pending is int next)
			{
				SceneManagement.SceneManager.pending = null;
				Load(next);
			}
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static bool Runs(MonoBehaviour behaviour) =>
			behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour);

		internal static bool Send(GameObject target, string method, object value)
		{
			bool received = false;
			if (target != null)
				foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
					if (target.components.Contains(behaviour)) received |= Send(behaviour, method, value);
			return received;
		}

		internal static bool Send(MonoBehaviour behaviour, string method, object value)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var found = behaviour.GetType().GetMethod(method, flags, null, value == null ? Type.EmptyTypes : new[] { value.GetType() }, null);
			if (found == null) return false;
			try
			{
				if (found.Invoke(behaviour, value == null ? null : new[] { value }) is IEnumerator routine) StartCoroutine(behaviour, routine);
			}
			catch (TargetInvocationException e)
			{
				Fail(behaviour, e.InnerException);
			}
			return true;
		}

		static void Fail(MonoBehaviour behaviour, Exception e) => Print(behaviour.GetType().Name, e.GetType().Name + ": " + e.Message);

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Step(coroutine);
		}

		static void Step(Coroutine coroutine)
		{
			var owner = coroutine.owner;
			bool more = false;
			if (!owner.gameObject.destroyed && owner.gameObject.components.Contains(owner))
			{
				try { more = coroutine.routine.MoveNext(); }
				catch (Exception e) { Fail(owner, e); }
			}
			if (more) coroutine.resume = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0f);
			else coroutines.Remove(coroutine);
		}

		internal static void Destroy(Object target, float delay)
		{
			// Destroy with no delay takes effect at once in this stub, while Unity defers it to
			// the end of the current frame.
			if (delay > 0f) doomed.Add((target, time + delay));
			else if (target is Component component) component.gameObject.components.Remove(component);
			else if (target is GameObject o && !o.destroyed)
			{
				o.destroyed = true;
				o.transform.SetParent(null);
				objects.Remove(o);
				foreach (var child in o.transform.children.ToList()) Destroy(child.gameObject, 0f);
			}
		}

		internal static Collider ColliderAt(Vector3 point) =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>())
				.Where(c => c.enabled && c.Contains(point)).OrderBy(c => c.transform.position.z).FirstOrDefault();
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static int? pending;
		public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
	}
}
