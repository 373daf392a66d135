// A plain stand-in of the Unity engine, so that the game's scripts build and run here: the built-in
// components the scripts use, a plain box ray test, and scene loading. Scene files are not written:
// the host builds each scene's objects itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object { }

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;
		public Color color;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;
	}

	public class Animator : Behaviour
	{
		private Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Renderer : Component
	{
		/// <summary>host: there is no renderer, so the host says what is on screen.</summary>
		public bool isVisible = true;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.objects.Find(o => o.active && o.CompareTag("MainCamera") && o.GetComponent<Camera>() is Camera c && c.enabled)?.GetComponent<Camera>();
	}

	/// <summary>An axis-aligned box of its transform's localScale around its position.</summary>
	public class Collider : Behaviour { }

	public class CharacterController : Collider { }

	public class Collision
	{
		/// <summary>host</summary>
		public GameObject gameObject;
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class LayerMask
	{
		private static List<string> names = new List<string> { "Default" };

		/// <summary>A name gets its number on first use.</summary>
		public static int NameToLayer(string layerName)
		{
			if(!names.Contains(layerName))
			{
				names.Add(layerName);
			}
			return names.IndexOf(layerName);
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach(string n in layerNames)
			{
				mask |= 1 << NameToLayer(n);
			}
			return mask;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>The nearest enabled collider box within maxDistance on a layer in the mask. A ray
		/// that starts inside a box does not hit it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			Vector3 d = Vector3.Normalize(direction);
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach(GameObject o in Host.objects)
			{
				Collider c = o.GetComponent<Collider>();
				if(o.active && c && c.enabled && (layerMask & 1 << o.layer) != 0)
				{
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					for(int i = 0; i < 3; i++)
					{
						float lo = (o.transform.position[i] - o.transform.localScale[i] / 2 - origin[i]) / d[i];
						float hi = (o.transform.position[i] + o.transform.localScale[i] / 2 - origin[i]) / d[i];
						near = Math.Max(near, Math.Min(lo, hi));
						far = Math.Min(far, Math.Max(lo, hi));
					}
					if(near > 0 && near <= far && near <= nearest)
					{
						nearest = near;
						hitInfo.collider = c;
						hitInfo.point = origin + d * near;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		public string name;
		public bool isLoaded;
	}

	public static class SceneManager
	{
		private static string active = "", next;
		private static List<string> loaded = new List<string>();
		private static List<(string name, AsyncOperation op)> loading = new List<(string, AsyncOperation)>();

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => next = sceneName;

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			loading.Add((sceneName, op));
			return op;
		}

		public static Scene GetActiveScene() => GetSceneByName(active);

		public static Scene GetSceneByName(string name) => new Scene { name = name, isLoaded = name == active || loaded.Contains(name) };

		internal static void EndFrame()
		{
			if(next != null)
			{
				foreach(GameObject o in Host.objects.ToArray())
				{
					if(o.transform.parent == null && !o.kept)
					{
						Host.Remove(o);
					}
				}
				active = next;
				next = null;
				loaded.Clear();
			}
			foreach(var l in loading)
			{
				l.op.isDone = true;
				loaded.Add(l.name);
			}
			loading.Clear();
		}

		internal static void Clear()
		{
			active = "";
			next = null;
			loaded.Clear();
			loading.Clear();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { }
}
