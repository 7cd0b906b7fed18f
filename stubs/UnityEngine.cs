// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call,
// plus the host's part (Engine) with which the example and the tests build a scene's objects, run
// frames and press keys. No rendering, no physics, no sound device: it runs the scripts' messages
// (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) as the Unity player does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == keeps Equals' reference identity, but for destroyed objects
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj != null && !Engine.destroying.Contains(obj))
				Engine.destroying.Add(obj);
		}

		/// <summary>
		/// The argument is cast to GameObject, so passing a component throws here, while Unity's
		/// Instantiate also accepts a component, clones its object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return Engine.Clone((GameObject)original);
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag that is not defined in the project
		/// is assigned.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			Engine.Switch(this, () => active = value);
		}

		// The host's part: what the scene holds. Awake and OnEnable run here when the object is active.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (component is Behaviour behaviour)
				Engine.Wake(behaviour);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is Behaviour behaviour)
				Engine.behaviours.Add(behaviour);
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
				if (component is T found && !component.destroyed)
					return found;
			return default(T);
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		// How the host delivers OnTriggerEnter and OnCollisionEnter: there is no physics.
		public void SendMessage(string methodName, object value)
		{
			// A message that no component has is skipped silently here; Unity's SendMessage by
			// default logs an error when nothing receives it.
			foreach (Component component in components.ToArray())
				Engine.Call(component, methodName, value);
		}

		/// <summary>
		/// Matches the name only; Unity also accepts a slash-separated path to a child, which this
		/// stub matches only as a literal name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool m_Enabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (awoken && gameObject.activeInHierarchy)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Turned by LookAt and Rotate, in degrees: pitch x, yaw y, roll z.
		public Vector3 eulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set { Engine.Switch(gameObject, () => SetParent(value)); }
		}

		internal void SetParent(Transform value)
		{
			if ((object)parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if ((object)value != null)
				value.children.Add(this);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition)
		{
			double dx = worldPosition.x - position.x, dy = worldPosition.y - position.y, dz = worldPosition.z - position.z;
			eulerAngles = new Vector3((float)(-Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz)) * 180 / Math.PI),
				(float)(Math.Atan2(dx, dz) * 180 / Math.PI), 0);
		}

		/// <summary>
		/// relativeTo is ignored and the angles simply add; Unity turns about the local or world
		/// axes that relativeTo names, which plain addition of Euler angles does not match in
		/// general.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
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

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector2
	{
		public float x, y;
	}

	public enum KeyCode { W, L, P, M, U }

	public class Camera : Behaviour
	{
		public float far = 1000;
	}

	public class AudioListener : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// A settable field that stays true after Play; in Unity it is read-only and turns false
		/// when the clip ends.
		/// </summary>
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}

	public class Material : Object
	{
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class Sprite : Object
	{
	}

	public static class Application
	{
		// Set by the host: there are no player settings here.
		public static string companyName = "", productName = "", bundleIdentifier = "";
		public static string loadedLevelName { get; internal set; } = "";

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}

		// The level is loaded at the end of the frame.
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel: " + name);
			Engine.loading = name;
		}

		public static void Quit()
		{
			// Only prints; the program keeps running, where Unity's player would close.
			Console.WriteLine("Quit");
		}
	}

	// In memory, for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			// NextDouble never reaches 1, so max is never returned, while Unity's float Range can
			// return max.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Mathf
	{
		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	// Set by the host: there is no screen here.
	public static class Screen
	{
		public static int width = 1920, height = 1080;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public class ExecuteInEditMode : Attribute
	{
	}

	// The host's part: what the Unity player does around the scripts.
	public static class Engine
	{
		// The scenes in build settings, in build order.
		public static string[] Scenes = new string[0];
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		internal static string loading;
		internal static int sceneIndex = -1;

		// Down in the next frame only.
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static void Frame(float dt)
		{
			keysDown.UnionWith(pressed);
			pressed.Clear();
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += dt;
			Behaviour[] now = behaviours.ToArray();
			foreach (Behaviour behaviour in now)
				if (Runs(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			foreach (Behaviour behaviour in now)
				if (Runs(behaviour) && behaviour.started)
					Call(behaviour, "Update");
			keysDown.Clear();
			while (destroying.Count > 0)
			{
				Object obj = destroying[0];
				destroying.RemoveAt(0);
				Kill(obj);
			}
			if (loading != null)
			{
				string name = loading;
				loading = null;
				KillAll();
				Application.loadedLevelName = name;
				// A name that is not in Scenes still becomes loadedLevelName, with index -1; Unity
				// refuses to load a scene missing from the build.
				sceneIndex = Array.IndexOf(Scenes, name);
			}
		}

		// A new run: no objects, nothing pending, time at zero.
		public static void Reset()
		{
			KillAll();
			destroying.Clear();
			pressed.Clear();
			loading = null;
			Application.loadedLevelName = "";
			sceneIndex = -1;
			Time.timeScale = 1;
			Time.time = Time.unscaledTime = 0;
		}

		static void KillAll()
		{
			foreach (GameObject obj in objects.ToArray())
				if ((object)obj.transform.parent == null)
					Kill(obj);
		}

		static bool Runs(Behaviour behaviour)
		{
			return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static List<GameObject> Tree(GameObject root)
		{
			var tree = new List<GameObject> { root };
			foreach (Transform child in root.transform.children)
				tree.AddRange(Tree(child.gameObject));
			return tree;
		}

		// Runs OnEnable or OnDisable (Awake first) where a change turns objects on or off in hierarchy.
		internal static void Switch(GameObject root, Action change)
		{
			List<GameObject> tree = Tree(root);
			bool[] was = tree.Select(o => o.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == was[i])
					continue;
				foreach (Behaviour behaviour in tree[i].components.OfType<Behaviour>().ToArray())
				{
					if (was[i] && behaviour.awoken && behaviour.enabled)
						Call(behaviour, "OnDisable");
					else if (!was[i])
						Wake(behaviour);
				}
			}
		}

		internal static void Wake(Behaviour behaviour)
		{
			if (!behaviour.gameObject.activeInHierarchy)
				return;
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			if (behaviour.enabled)
				Call(behaviour, "OnEnable");
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed)
				return;
			var component = obj as Component;
			List<GameObject> tree = component is null ? Tree((GameObject)obj) : null;
			List<Component> dying = component is null ? tree.SelectMany(o => o.components).ToList() : new List<Component> { component };
			foreach (Behaviour behaviour in dying.OfType<Behaviour>())
				if (behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Call(behaviour, "OnDisable");
			foreach (Behaviour behaviour in dying.OfType<Behaviour>())
				if (behaviour.awoken)
					Call(behaviour, "OnDestroy");
			foreach (Component dead in dying)
			{
				dead.destroyed = true;
				if (dead is Behaviour behaviour)
					behaviours.Remove(behaviour);
			}
			if (!(component is null))
			{
				component.gameObject.components.Remove(component);
				return;
			}
			((GameObject)obj).transform.SetParent(null);
			foreach (GameObject dead in tree)
			{
				dead.destroyed = true;
				objects.Remove(dead);
			}
		}

		// Calls a script's message by name, private ones too, when the script has it.
		internal static void Call(Component component, string name, params object[] args)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters().Length == args.Length)
					{
						method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
						return;
					}
		}

		// Copies the object with its children and components; what pointed into the original points
		// at the copies.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<GameObject> tree = Tree(original);
			foreach (GameObject obj in tree)
			{
				var copy = new GameObject(obj.name) { tag = obj.tag, active = obj.active };
				map[obj] = copy;
				map[obj.transform] = copy.transform;
				if ((object)obj != original)
					copy.transform.SetParent((Transform)map[obj.transform.parent]);
				foreach (Component component in obj.components)
					if (!(component is Transform))
					{
						var componentCopy = (Component)Activator.CreateInstance(component.GetType());
						copy.Attach(componentCopy);
						map[component] = componentCopy;
					}
			}
			foreach (var pair in map)
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, map);
			var clone = (GameObject)map[original];
			clone.name += "(Clone)";
			foreach (GameObject obj in tree)
				foreach (Behaviour behaviour in ((GameObject)map[obj]).components.OfType<Behaviour>())
					Wake(behaviour);
			return clone;
		}

		// Serialized fields only: public ones and those marked SerializeField.
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
						field.SetValue(to, Copy(field.GetValue(from), map));
		}

		static object Copy(object value, Dictionary<object, object> map)
		{
			object copy;
			if (value is Array array)
			{
				var arrayCopy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					arrayCopy.SetValue(Copy(array.GetValue(i), map), i);
				return arrayCopy;
			}
			// Values not in map, such as lists or other objects, stay shared with the original,
			// whereas Unity's Instantiate copies serialized lists and serializable class
			// instances.
			return value != null && map.TryGetValue(value, out copy) ? copy : value;
		}
	}
}
