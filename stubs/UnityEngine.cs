// Stand-in for the Unity engine: only the members the game's scripts call, and the few the example
// needs to lay out and play a scene. No physics, rendering or sound: a transform keeps its own world
// position and rotation, and Scene.Play does the engine's frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy in this stub gets only the name with (Clone), the tag, the position and the
			// rotation, with no components or children; Unity's Instantiate clones the whole
			// object with its components and child objects.
			GameObject source = original as GameObject ?? throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Destroying a component has no effect in this stub, since Scene.Play removes only
		/// GameObjects when an entry falls due; in Unity, destroying a component removes it from
		/// its object.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Scene.pending.Add((obj, Time.time + t));
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// This stub searches inactive objects too, while Unity's GetComponentInChildren with no
		/// argument skips inactive GameObjects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null) found = child.GetComponentInChildren<T>();
			return found;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Scene.objects.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A GameObject's Transform is not in its component list here, so
		/// GetComponent&lt;Transform&gt;() gives null in this stub, unlike Unity, where every
		/// GameObject holds its Transform as a component.
		/// </summary>
		public T GetComponent<T>() => (T)(object)components.Find(c => c is T);
		public static GameObject Find(string name) => Scene.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Scene.objects.Find(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Transform root => parent == null ? this : parent.root;
		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => (float)Math.Sqrt(x * x + y * y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		N.Quaternion Numerics => new N.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		/// <summary>Turns about Z, then X, then Y, in degrees, as the engine does.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float toRadians = (float)(Math.PI / 180);
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * toRadians, x * toRadians, z * toRadians));
		}

		/// <summary>The rotation whose forward, +Z, points along forward, with no roll.</summary>
		public static Quaternion LookRotation(Vector3 forward) =>
			new Quaternion(N.Quaternion.CreateFromYawPitchRoll((float)Math.Atan2(forward.x, forward.z),
				(float)Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)), 0));

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.Numerics, b.Numerics, Math.Clamp(t, 0, 1)));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Numerics * b.Numerics);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 turned = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Numerics);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	/// <summary>The axes are a device: 0 until the example or a test sets one.</summary>
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
	}

	/// <summary>Loads the placeholder Resources/path.prefab beside the build: an object outside the scene, tagged with the file's text.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
			if (!File.Exists(file)) return null;
			GameObject asset = new GameObject(Path.GetFileName(path));
			Scene.objects.Remove(asset);
			string tag = File.ReadAllText(file).Trim();
			if (tag != "") asset.tag = tag;
			return asset;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WheelCollider : Component
	{
		/// <summary>Set by the example or a test: there is no physics to find the ground.</summary>
		public bool isGrounded;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool isPlaying;
		/// <summary>How many one-shot clips it has played.</summary>
		public int oneShots;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => oneShots++;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	/// <summary>The engine's frame: the objects of the scene, and one call that plays a frame.</summary>
	public static class Scene
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float due)> pending = new List<(Object, float)>();

		/// <summary>Starts the components not yet started, updates every active one, then destroys what has fallen due.</summary>
		public static void Play(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.FindAll(o => o.activeInHierarchy))
				foreach (Component c in o.components)
					if (c is MonoBehaviour m) live.Add(m);
			foreach (MonoBehaviour m in live.FindAll(m => !m.started))
			{
				m.started = true;
				Call(m, "Start");
			}
			foreach (MonoBehaviour m in live) Call(m, "Update");
			foreach (var (obj, due) in pending.FindAll(p => p.due <= Time.time + 1e-4f))
			{
				pending.Remove((obj, due));
				if (obj is GameObject g) Remove(g);
			}
		}

		/// <summary>Empties the scene, as loading a new one does.</summary>
		public static void Clear()
		{
			objects.Clear();
			pending.Clear();
			Time.time = 0;
		}

		static void Call(MonoBehaviour m, string method) =>
			m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(m, null);

		static void Remove(GameObject g)
		{
			objects.Remove(g);
			g.transform.parent = null;
			foreach (Transform child in g.transform.children.ToArray()) Remove(child.gameObject);
		}
	}
}
