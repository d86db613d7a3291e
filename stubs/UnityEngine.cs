// Stand-in for the Unity engine, which no registry serves: only the members that the scripts, the
// example and the tests call. It renders and loads nothing; the host plays frames with Engine.Frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Unity names the copy after the original with "(Clone)" added and copies its children
			// too; this stub keeps the name and copies only the components.
			var copy = new GameObject(original.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in original.components) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.Add(clone);
			}
			return copy;
		}

		// Unity sends OnDisable to what it destroys, and it gets no more frames.
		public static void Destroy(Object obj)
		{
			((GameObject)obj).SetActive(false);
			// Unity destroys at the end of the frame and sends OnDestroy; here the object goes
			// inactive at once and only its own behaviours leave the frame list.
			Engine.behaviours.RemoveAll(behaviour => behaviour.gameObject == obj);
		}

		/// <summary>
		/// Empty here; in Unity this keeps the object through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Propagate(value);
		}

		void Propagate(bool active)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Activate(active);
			foreach (var child in transform.children.ToList()) {
				if (child.gameObject.activeSelf) child.gameObject.Propagate(active);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			Add(component);
			return component;
		}

		internal void Add(Component component)
		{
			components.Add(component);
			var behaviour = component as MonoBehaviour;
			if (behaviour == null) return;
			behaviour.awoken = behaviour.started = false;
			Engine.behaviours.Add(behaviour);
			if (activeInHierarchy) behaviour.Activate(true);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return components.OfType<T>()
				.Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no component receives passes silently here; Unity's SendMessage logs
			// an error for it by default.
			foreach (var component in components.ToList()) component.Send(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		internal void Send(string methodName, params object[] args)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal void Activate(bool active)
		{
			if (active && !awoken) {
				awoken = true;
				Send("Awake");
			}
			Send(active ? "OnEnable" : "OnDisable");
		}
	}

	public static class Engine
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (var behaviour in behaviours.ToList()) {
				if (!behaviour.gameObject.activeInHierarchy) continue;
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Send("Start");
				}
				behaviour.Send("Update");
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 left = new Vector3(-1, 0, 0);
		public static readonly Vector3 right = new Vector3(1, 0, 0);

		public float magnitude { get { return (float)System.Math.Sqrt(Dot(this, this)); } }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public static class Random
	{
		static readonly System.Random _random = new System.Random();

		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}

		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do {
					v = new Vector3(Next(), Next(), Next());
				} while (v.magnitude > 1);
				return v;
			}
		}

		static float Next()
		{
			return (float)(_random.NextDouble() * 2 - 1);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static int Max(int a, int b) { return System.Math.Max(a, b); }
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop, mute, isPlaying;
		public float volume = 1f;

		public void Play()
		{
			isPlaying = true;
		}
	}
}
