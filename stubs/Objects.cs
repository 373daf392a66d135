// A plain stand-in of the Unity engine, so that the game's scripts build and run here: objects,
// components, transforms and the frame loop. Members marked host are for the program that plays
// Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return o is not null && !o.destroyed;
		}

		/// <summary>The scripts destroy and keep only GameObjects.</summary>
		public static void Destroy(Object o)
		{
			// The cast makes Destroy of a component throw InvalidCastException here, while Unity's
			// Destroy removes just that component.
			Host.doomed.Add((GameObject)o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).kept = true;
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			foreach(Component c in original.components)
			{
				if(!(c is Transform))
				{
					// Each component is a shallow copy and children are not copied, while Unity
					// clones the whole hierarchy and points references within it at the copies.
					copy.Add((Component)c.MemberwiseClone());
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool activeSelf = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		internal bool active => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.active);

		public void SetActive(bool value)
		{
			// Only the flag is set, while Unity also calls OnEnable or OnDisable on the object's
			// behaviours.
			activeSelf = value;
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject Find(string name)
		{
			// Only the whole name is matched, while Unity reads a name containing slashes as a
			// path through the hierarchy.
			return Host.objects.Find(o => o.name == name && o.active);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		/// <summary>host</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next Host.Frame here, while Unity calls it inside AddComponent
			// when the object is active and forbids creating a MonoBehaviour with new.
			T c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c)
		{
			c.gameObject = this;
			c.started = false;
			components.Add(c);
			Host.fresh.Add(c);
		}

		/// <summary>host: calls the method on this object's behaviours, with value when it takes one.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach(Component c in components.ToArray())
			{
				if(c is MonoBehaviour b)
				{
					Host.Call(b, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the coroutine to its first yield at once; the frames resume it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
		}
	}

	public class WaitForSecondsRealtime
	{
		internal float seconds;

		public WaitForSecondsRealtime(float time)
		{
			seconds = time;
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>host: the size of the object's collider box</summary>
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		private Transform padre;

		public Transform parent
		{
			get => padre;
			set
			{
				padre?.children.Remove(this);
				padre = value;
				value?.children.Add(this);
			}
		}

		public Transform root => padre == null ? this : padre.root;

		public Vector3 forward
		{
			get => rotation * new Vector3(0, 0, 1);
			set => rotation = Quaternion.LookRotation(value);
		}

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
			rotation = relativeTo == Space.World ? q * rotation : rotation * q;
		}

		public void LookAt(Vector3 worldPosition)
		{
			forward = worldPosition - position;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	/// <summary>host: the frame loop.</summary>
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> fresh = new List<Component>();
		internal static List<GameObject> doomed = new List<GameObject>();
		private static List<(MonoBehaviour owner, IEnumerator routine, double resume)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();
		private static double time;

		/// <summary>host: one frame in Unity's order: Awake, Start, Update, coroutines, LateUpdate, then
		/// the frame's Destroy and LoadScene calls.</summary>
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Component[] nuevos = fresh.ToArray();
			fresh.Clear();
			foreach(Component c in nuevos)
			{
				if(c is MonoBehaviour b && b)
				{
					Call(b, "Awake");
				}
			}
			Each(false, b => { b.started = true; Call(b, "Start"); });
			Each(true, b => Call(b, "Update"));
			foreach(var w in waiting.ToArray())
			{
				if(!w.owner || time + 1e-6 >= w.resume)
				{
					waiting.Remove(w);
					if(w.owner)
					{
						Resume(w.owner, w.routine);
					}
				}
			}
			Each(true, b => Call(b, "LateUpdate"));
			foreach(GameObject o in doomed.ToArray())
			{
				Remove(o);
			}
			doomed.Clear();
			SceneManagement.SceneManager.EndFrame();
		}

		/// <summary>host: empties the world, so that a run begins from nothing.</summary>
		public static void Clear()
		{
			objects.Clear();
			fresh.Clear();
			doomed.Clear();
			waiting.Clear();
			time = 0;
			SceneManagement.SceneManager.Clear();
			Input.axes.Clear();
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
			Application.quitRequested = false;
		}

		private static void Each(bool started, Action<MonoBehaviour> action)
		{
			foreach(GameObject o in objects.ToArray())
			{
				foreach(Component c in o.components.ToArray())
				{
					if(c is MonoBehaviour b && b && b.enabled && o.active && b.started == started)
					{
						action(b);
					}
				}
			}
		}

		internal static void Call(MonoBehaviour b, string method, object value = null)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				waiting.Add((owner, routine, time + ((routine.Current as WaitForSecondsRealtime)?.seconds ?? 0)));
			}
		}

		internal static void Remove(GameObject g)
		{
			foreach(Transform t in g.transform)
			{
				Remove(t.gameObject);
			}
			g.transform.parent = null;
			objects.Remove(g);
			g.components.ForEach(c => c.destroyed = true);
			g.destroyed = true;
		}
	}
}
