// Stand-in for the game engine (UnityEngine, UnityEngine.UI), not the engine: a plain scene of
// objects and components run in frames of 0.02 s, with nothing drawn and no sound. It holds only
// what the game's scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj, float t = 0f)
		{
			Application.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Only a GameObject can be copied here, and any other original fails the cast, while Unity
		/// also instantiates components. Components are cloned shallowly by Copy, so fields that
		/// point into the original's hierarchy keep pointing there; Unity redirects such references
		/// to the copy.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = ((GameObject)(Object)original).Copy();
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		public static T FindObjectOfType<T>()
		{
			return Application.Scene().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// A new object belongs to the loaded scene; the start keeps a prefab out of it.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Application.roots.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// No Awake or OnEnable is called here or in Frame, unlike Unity, which calls them when a
		/// component is added to an active object. Only Start and Update run.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Matches the whole name only; Unity also accepts a slash-separated path.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Application.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method, public or not, on each component that has it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			int received = components.ToList().Count(c => c.Call(methodName, value == null ? new object[0] : new[] { value }));
			if (received == 0)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.SetActive(activeSelf);
			foreach (Component component in components.Where(c => !(c is Transform)))
				component.CopyTo(copy);
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal bool Call(string methodName, object[] args)
		{
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			method?.Invoke(this, args);
			return method != null;
		}

		internal void CopyTo(GameObject target)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = target;
			target.components.Add(copy);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				else
					Application.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				else
					Application.roots.Add(gameObject);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Runs the routine at once up to its first yield; the frames run the rest.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Routine started = new Routine { owner = this, body = routine };
			if (started.Step())
				Application.routines.Add(started);
		}
	}

	class Routine
	{
		public MonoBehaviour owner;
		public IEnumerator body;
		public float due;
		public int frame;

		/// <summary>
		/// Runs up to the next yield; false once the routine ends or its object is inactive or gone.
		/// </summary>
		public bool Step()
		{
			if (!owner.gameObject.activeInHierarchy || !body.MoveNext())
				return false;
			WaitForSeconds wait = body.Current as WaitForSeconds;
			due = Time.time + (wait == null ? 0f : wait.seconds);
			frame = Time.frameCount;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Holds the loaded scene and runs its frames.
	/// </summary>
	public static class Application
	{
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		public static List<GameObject> roots = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static List<Routine> routines = new List<Routine>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		const float tolerance = 0.001f;

		public static void LoadLevel(string name)
		{
			foreach (GameObject root in roots)
				root.destroyed = true;
			roots.Clear();
			destroys.Clear();
			routines.Clear();
			started.Clear();
			loadedLevelName = name;
			levels[name]();
		}

		/// <summary>
		/// Every object of the loaded scene, each parent before its children.
		/// </summary>
		public static IEnumerable<GameObject> Scene()
		{
			return roots.ToList().SelectMany(Tree);
		}

		static IEnumerable<GameObject> Tree(GameObject root)
		{
			return new[] { root }.Concat(root.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames--)
				Frame();
		}

		static void Frame()
		{
			Time.frameCount++;
			Input.NextFrame();
			List<MonoBehaviour> live = Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour behaviour in live)
				if (behaviour.gameObject.activeInHierarchy && started.Add(behaviour))
					behaviour.Call("Start", new object[0]);
			foreach (MonoBehaviour behaviour in live)
				if (behaviour.gameObject.activeInHierarchy)
					behaviour.Call("Update", new object[0]);
			foreach (Routine routine in routines.ToList())
				if (routine.frame < Time.frameCount && routine.due <= Time.time + tolerance && !routine.Step())
					routines.Remove(routine);
			foreach (Animation animation in Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animation>()))
				animation.Advance(Time.deltaTime);
			foreach (KeyValuePair<Object, float> due in destroys.Where(d => d.Value <= Time.time + tolerance).ToList())
			{
				destroys.Remove(due);
				Remove(due.Key);
			}
		}

		/// <summary>
		/// A removed object still compares unequal to null here, whereas Unity's overloaded
		/// equality makes a destroyed object equal null.
		/// </summary>
		static void Remove(Object obj)
		{
			obj.destroyed = true;
			Transform transform = (obj as GameObject)?.transform;
			if (transform == null)
				((Component)obj).gameObject.components.Remove((Component)obj);
			else if (transform.parent != null)
				transform.parent.children.Remove(transform);
			else
				roots.Remove(transform.gameObject);
		}
	}

	public static class Time
	{
		public static int frameCount;

		/// <summary>
		/// Fixed at 0.02 s, so Time.time counts whole frames; Unity's frame time varies.
		/// </summary>
		public static float deltaTime
		{
			get { return 0.02f; }
		}

		public static float time
		{
			get { return frameCount * deltaTime; }
		}
	}

	public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space }

	public static class Input
	{
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>
		/// The key reads as down in the next frame only.
		/// </summary>
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		internal static void NextFrame()
		{
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Saved in PlayerPrefs.txt in the working folder, one key=value a line.
	/// </summary>
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static Dictionary<string, int> All
		{
			get
			{
				if (values == null)
					values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return All.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			All[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(path, All.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			All.Clear();
		}
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		public float length;
		internal bool playing;
	}

	public class Animation : Component
	{
		List<AnimationState> clips = new List<AnimationState>();
		public AnimationState lastPlayed;

		/// <summary>
		/// The first clip added is the default one.
		/// </summary>
		public void AddClip(string clipName, float length)
		{
			clips.Add(new AnimationState { name = clipName, length = length });
		}

		public AnimationState this[string clipName]
		{
			get { return clips.First(c => c.name == clipName); }
		}

		public void Play()
		{
			Play(clips[0].name);
		}

		public void Play(string clipName)
		{
			lastPlayed = this[clipName];
			lastPlayed.playing = true;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in clips.Where(c => c.playing))
			{
				state.time = Math.Clamp(state.time + state.speed * deltaTime, 0f, state.length);
				state.playing = state.time > 0f && state.time < state.length;
			}
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// Writes a line naming the clip in place of each sound.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class Light : Component
	{
		public float intensity = 1f;
	}

	public class Rigidbody : Component
	{
	}

	public class Collision
	{
	}

	public struct Vector3
	{
		public float x, y, z;
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public Action onClick;
	}
}
