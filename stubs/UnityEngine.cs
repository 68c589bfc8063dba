// Stand-in for the Unity engine (namespace UnityEngine), which does not run here. It renders
// nothing, but runs the game's scripts as Unity would: objects and a transform tree, Awake, Start
// and Update, Invoke, coroutines on scaled time, trigger contacts between 2D box colliders, and
// scene loading. Only the members the game calls, plus Engine, through which the host runs frames
// and registers its scene layouts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public static Vector4 one => new Vector4 { x = 1, y = 1, z = 1, w = 1 };
		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>The upper bound is excluded, as in Unity's int overload.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Time
	{
		public static float time => (float)Engine.now;
		/// <summary>
		/// Every frame adds frameLength of game time, times timeScale, whatever real time passed,
		/// unlike Unity, whose deltaTime is the measured frame time.
		/// </summary>
		public static float deltaTime => Engine.frameLength * timeScale;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		/// <summary>Set by the host; the camera maps it to the world unchanged.</summary>
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
	}

	public class Camera
	{
		public static Camera main { get; } = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>
		/// These only print a line: no page opens, the program keeps running and no level loads,
		/// unlike Unity.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
		public static void Quit() => Debug.Log("Application.Quit");
		public static void LoadLevel(string name) => Debug.Log("Application.LoadLevel: " + name);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values stay in memory for this process only, unlike Unity, which keeps PlayerPrefs
		/// between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Resources
	{
		/// <summary>Gives a blank asset named by its path.</summary>
		public static T Load<T>(string path) where T : Object, new() => new T { name = path };
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

		public static void DestroyImmediate(Object obj)
		{
			// Only a component is removed; a GameObject passed here stays, unlike Unity, which
			// destroys it with its children.
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				Engine.Forget(component);
			}
		}
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// No OnEnable or OnDisable runs on its behaviours, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>Calls the method on every behaviour of this object that has it, private ones too.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no behaviour has is skipped without a message, while Unity's default
			// for SendMessage logs an error for a missing receiver.
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				Engine.Call(behaviour, methodName, value, false);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	/// <summary>Position, scale and Euler angles are local; the world position adds the parents' positions.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent { get => parentTransform; set => SetParent(value); }

		/// <summary>Keeps the world position, as Unity does by default.</summary>
		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = world;
		}

		public Vector3 position
		{
			// Parent scale and rotation are ignored, unlike Unity, where they change a child's
			// world position.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Quaternion localRotation => new Quaternion { eulerAngles = localEulerAngles };
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform Find(string childName) => children.FirstOrDefault(child => child.name == childName);
		public int GetSiblingIndex() => parentTransform?.children.IndexOf(this) ?? 0;

		public void SetSiblingIndex(int index)
		{
			if (parentTransform == null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
		}

		public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.CancelInvoke(this);
		public void StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
		public void StartCoroutine(string methodName, object value = null) => StartCoroutine((IEnumerator)Engine.Call(this, methodName, value, true));
		public static void print(object message) => Debug.Log(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;
	}

	public class CanvasRenderer
	{
		float alpha = 1;
		public float GetAlpha() => alpha;
		public void SetAlpha(float value) => alpha = value;
	}

	/// <summary>Plays nothing; keeps the clip it was last told to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip oneShot) { }
	}

	public class Animation : Behaviour
	{
		string playing;
		/// <summary>
		/// IsPlaying stays true for the last name played until another is played, unlike Unity,
		/// where it turns false when the clip ends.
		/// </summary>
		public void Play(string clipName) => playing = clipName;
		public bool IsPlaying(string clipName) => playing == clipName;
	}

	public class Animator : Behaviour { }

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Emits nothing, unlike Unity's ParticleSystem.Play.
		/// </summary>
		public void Play() { }
	}

	/// <summary>The host's side of the stand-in: scene layouts, frames, keys.</summary>
	public static class Engine
	{
		class Invocation { public MonoBehaviour owner; public string method; public double due; public float repeat; public bool cancelled; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; public int frame; }

		public static float frameLength = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static double now;
		internal static KeyCode? keyDown;
		internal static string activeScene;
		static KeyCode? nextKey;
		static string pendingScene;
		static int frame;
		static readonly Dictionary<string, Action> layouts = new Dictionary<string, Action>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		/// <summary>The layout builds the scene's objects when SceneManager loads it.</summary>
		public static void Register(string scene, Action layout) => layouts[scene] = layout;

		/// <summary>The key is down during the next frame.</summary>
		public static void PressKey(KeyCode key) => nextKey = key;

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameLength); i++) Frame();
		}

		internal static void LoadScene(string scene) => pendingScene = scene;

		public static void Frame()
		{
			frame++;
			now += Time.deltaTime;
			keyDown = nextKey;
			nextKey = null;

			foreach (MonoBehaviour behaviour in Live().Where(b => !b.awoken).ToList())
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake", null, false);
			}
			foreach (MonoBehaviour behaviour in Live().Where(b => !b.started && b.enabled).ToList())
			{
				behaviour.started = true;
				Call(behaviour, "Start", null, false);
			}

			Contacts();

			foreach (MonoBehaviour behaviour in Live().Where(b => b.started && b.enabled).ToList())
				if (behaviour.gameObject.components.Contains(behaviour)) Call(behaviour, "Update", null, false);

			foreach (Routine routine in routines.ToList())
			{
				if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (routine.frame < frame && routine.due <= now + 1e-5 && routines.Remove(routine)) Step(routine);
			}

			foreach (Invocation invocation in invocations.Where(i => i.due <= now + 1e-5).OrderBy(i => i.due).ToList())
			{
				if (invocation.cancelled) continue;
				if (invocation.repeat < 0) invocations.Remove(invocation);
				else invocation.due += invocation.repeat;
				Call(invocation.owner, invocation.method, null, false);
			}

			keyDown = null;
			if (pendingScene != null)
			{
				objects.Clear();
				invocations.Clear();
				routines.Clear();
				touching.Clear();
				activeScene = pendingScene;
				pendingScene = null;
				layouts[activeScene]();
			}
		}

		static IEnumerable<MonoBehaviour> Live() => Object.FindObjectsOfType<MonoBehaviour>();

		/// <summary>Pairs of enabled box colliders on active objects that begin to overlap get OnTriggerEnter2D on both sides.</summary>
		static void Contacts()
		{
			// Only boxes with a positive width count, compared at their world positions with a
			// size that the transform's scale does not change. Contacts fire with no Rigidbody2D
			// or isTrigger and no exit or stay message follows, unlike Unity, which needs a
			// Rigidbody2D and a trigger collider in the pair and also sends exit and stay
			// messages.
			List<BoxCollider2D> colliders = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled && c.size.x > 0).ToList();
			var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider2D a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if (Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y)
						overlapping.Add((a, b));
				}
			foreach ((BoxCollider2D a, BoxCollider2D b) in overlapping.Where(pair => !touching.Contains(pair)).ToList())
			{
				a.gameObject.SendMessage("OnTriggerEnter2D", b);
				b.gameObject.SendMessage("OnTriggerEnter2D", a);
			}
			touching = overlapping;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat) =>
			invocations.Add(new Invocation { owner = owner, method = method, due = now + delay, repeat = repeat });

		internal static void CancelInvoke(Component owner)
		{
			foreach (Invocation invocation in invocations.Where(i => i.owner == owner).ToList())
			{
				invocation.cancelled = true;
				invocations.Remove(invocation);
			}
		}

		internal static void Forget(Component component)
		{
			CancelInvoke(component);
			routines.RemoveAll(r => r.owner == component);
		}

		/// <summary>Runs the routine to its first yield now, as Unity does.</summary>
		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) =>
			Step(new Routine { owner = owner, body = body });

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) return;
			routine.frame = frame;
			routine.due = routine.body.Current is WaitForSeconds wait ? now + wait.seconds : now;
			routines.Add(routine);
		}

		/// <summary>Calls a method by name, private ones too; a missing one is skipped unless required.</summary>
		internal static object Call(MonoBehaviour target, string name, object value, bool required)
		{
			var key = (target.GetType(), name, value != null);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type type = target.GetType(); method == null && type != null; type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1)
						.OrderBy(m => m.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
				methods[key] = method;
			}
			if (method == null)
			{
				if (required) throw new MissingMethodException(target.GetType().Name, name);
				return null;
			}
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
