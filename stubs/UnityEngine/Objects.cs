// Stand-in for UnityEngine's objects and components. Nothing is drawn, played or simulated: a
// component holds its state, and the host sets what a renderer, a sound card or a physics engine
// would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A destroyed object tests false and equals null, as in Unity.
	/// </summary>
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!a && !b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>
		/// Removes a game object, with all its components, or a single component, at once.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (!o)
				return;
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g is object)
			{
				Player.objects.Remove(g);
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			else
				((Component)o).gameObject.components.Remove((Component)o);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject g in Player.objects)
				found.AddRange(g.GetComponents(type));
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject;
			(g is object ? g : ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject Find(string name) { return Player.objects.Find(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Player.objects.Find(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.objects.FindAll(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
	}

	/// <summary>
	/// Scripts: the player calls their Awake, Start, FixedUpdate, Update, OnGUI and OnCollisionEnter
	/// by name.
	/// </summary>
	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	/// <summary>
	/// A texture on the screen: its transform's x and y are a viewport point, and pixelInset its
	/// rectangle in pixels from that point.
	/// </summary>
	public class GUITexture : Component
	{
		public Texture texture;
		public bool enabled = true;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public float pitch = 1;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	/// <summary>
	/// A box of the given size around its transform's position.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float radius;
		public float suspensionDistance;
		public float rpm;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest collider box that the ray meets within maxDistance. A box that holds the
		/// ray's origin is not hit, as in Unity.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float[] o = { origin.x, origin.y, origin.z };
			float length = direction.magnitude;
			float[] d = { direction.x / length, direction.y / length, direction.z / length };
			foreach (GameObject g in Player.objects)
			{
				foreach (Component c in g.components)
				{
					Collider box = c as Collider;
					if (box == null || box.bounds.Contains(origin))
						continue;
					Vector3 lo = box.bounds.min, hi = box.bounds.max;
					float[] min = { lo.x, lo.y, lo.z }, max = { hi.x, hi.y, hi.z };
					float near = 0, far = maxDistance;
					for (int i = 0; i < 3 && near <= far; i++)
					{
						if (d[i] == 0)
						{
							if (o[i] < min[i] || o[i] > max[i])
								near = far + 1;
							continue;
						}
						float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (near <= far && (hitInfo.collider == null || near < hitInfo.distance))
					{
						hitInfo.collider = box;
						hitInfo.distance = near;
						hitInfo.point = origin + new Vector3(d[0], d[1], d[2]) * near;
					}
				}
			}
			return hitInfo.collider != null;
		}
	}
}
