// Plain stand-in for the Unity engine: just enough of it for the game's scripts to run.
// The host builds each scene's objects, sets Input and calls Engine.Frame() once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public enum KeyCode { Escape }

	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destroys at once, taking the object out of every list, whereas Unity waits until the end
		/// of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if(obj != null)
				obj.Remove();
		}
		internal virtual void Remove()
		{
			destroyed = true;
		}
		/// <summary>
		/// Gives a blank object named after the original plus (Clone) with none of its components,
		/// whereas Unity copies the whole object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		internal override void Remove()
		{
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName)
		{
			Engine.Call(this, methodName, null);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// Adds only the parent's position, whereas Unity also applies the parent's rotation and
		/// scale.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Transform GetChild(int index)
		{
			return children[index];
		}
		/// <summary>
		/// Adds to the new parent without leaving the old one, and a null parent throws here,
		/// whereas Unity moves the transform and detaches it on null.
		/// </summary>
		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent.children.Add(this);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Sets the flag only, whereas Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		public static GameObject Find(string name)
		{
			foreach(GameObject obj in Engine.objects)
			{
				if(obj.name == name)
					return obj;
			}
			// The scenes' art is not written: what a script looks for is made then, blank, at the origin.
			return new GameObject(name);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}
		public T GetComponent<T>() where T : Component
		{
			foreach(Component component in components)
			{
				if(component is T)
					return (T)component;
			}
			// Engine and plug-in parts are made blank on first request; scripts only come from AddComponent.
			if(typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
				return null;
			return (T)Add((Component)Activator.CreateInstance(typeof(T)));
		}
		Component Add(Component component)
		{
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			if(component is MonoBehaviour)
			{
				Engine.scripts.Add((MonoBehaviour)component);
				Engine.Call((MonoBehaviour)component, "Awake", null);
			}
			return component;
		}
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}
		public void SendMessage(string methodName, object value)
		{
			foreach(Component component in components.ToArray())
			{
				if(component is MonoBehaviour)
					Engine.Call((MonoBehaviour)component, methodName, value);
			}
		}
		internal override void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			for(int i = 0; i < transform.childCount; i++)
				transform.GetChild(i).gameObject.Remove();
			foreach(Component component in components.ToArray())
				component.Remove();
		}
	}

	public class Renderer : Behaviour {
		public int sortingOrder;
	}

	public class MeshRenderer : Renderer { }

	public class BoxCollider : Behaviour { }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Camera : Behaviour {
		public static Camera main = new Camera();

		// A screen point is the same world point.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = new Vector3(position.x, position.y, 0) };
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at 1/60, whereas Unity measures each frame.
		/// </summary>
		public static readonly float deltaTime = 1f / 60;
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool buttonDown;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && buttonDown;
		}
		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}

	public static class Cursor {
		public static bool visible = true;
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
		/// <summary>
		/// Values live in memory for the process only, whereas Unity saves them between runs.
		/// </summary>
		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		internal static string levelToLoad;
		internal static bool quitting;

		// The host builds the scene at the end of the frame.
		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}
		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL " + url);
		}
		public static void Quit()
		{
			Console.WriteLine("quit");
			quitting = true;
		}
	}

	public static class Debug {
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Not the engine's API: the frame loop that the host drives.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static double now;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resume;
		}

		// Calls a method of any visibility by name; one that returns IEnumerator runs as a coroutine.
		internal static void Call(MonoBehaviour script, string methodName, object value)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null)
				return;
			object result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
			if(result is IEnumerator)
				Resume(new Routine { owner = script, body = (IEnumerator)result });
		}
		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if(!routine.body.MoveNext())
				return;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resume = now + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}
		static bool Runs(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}
		public static void Frame()
		{
			now += Time.deltaTime;
			scripts.RemoveAll(script => script.destroyed);
			MonoBehaviour[] running = scripts.ToArray();
			foreach(MonoBehaviour script in running)
			{
				if(Runs(script) && !script.started)
				{
					script.started = true;
					Call(script, "Start", null);
				}
			}
			foreach(MonoBehaviour script in running)
			{
				if(Runs(script) && script.started)
					Call(script, "Update", null);
			}
			routines.RemoveAll(routine => routine.owner.destroyed);
			foreach(Routine routine in routines.ToArray())
			{
				if(!routine.owner.destroyed && routine.resume <= now)
					Resume(routine);
			}
		}
		public static void Clear()
		{
			foreach(GameObject obj in objects.ToArray())
				Object.Destroy(obj);
			scripts.Clear();
			routines.Clear();
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public float fillAmount = 1;
	}

	public class Text : Behaviour {
		public string text;
	}
}
