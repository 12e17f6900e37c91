// A stand-in for the Unity engine, not the engine: objects, components and the messages sent to
// them, only as far as the game's scripts and the host (example/) use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones the whole hierarchy; references into the original hierarchy point at the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			// Only a GameObject can be cloned here, while Unity's Instantiate also takes a
			// component; the copy, even if active, gets no Awake or OnEnable, where Unity gives
			// both at once.
			GameObject copy = ((GameObject)original).CopyTree(null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object o in map.Values)
			{
				if (o is Component) Remap((Component)o, map);
			}
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (value is Object[])
					{
						var array = (Object[])((Object[])value).Clone();
						for (int i = 0; i < array.Length; i++)
						{
							if (array[i] != null && map.TryGetValue(array[i], out mapped)) array[i] = mapped;
						}
						f.SetValue(c, array);
					}
				}
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) {}

		GameObject(string name, bool withTransform)
		{
			this.name = name;
			if (withTransform) transform = AddComponent<Transform>();
			Host.Objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activating gives Awake the first time and OnEnable every time, at once.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Deactivating sends nothing here, where Unity sends OnDisable.
			if (!was && activeInHierarchy) Host.Enable(this, false);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag with no active object gives null; unlike Unity, a tag that is not defined also
			// gives null rather than throwing.
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name, false) { tag = tag, layer = layer, active = active };
			map[this] = copy;
			foreach (Component c in components)
			{
				Component clone = c.Copy();
				clone.gameObject = copy;
				map[c] = clone;
				copy.components.Add(clone);
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = null;
			copy.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			var c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// World position, rotation and scale; children move with their parent.
	/// </summary>
	public class Transform : Component
	{
		Vector3 worldPosition;
		internal List<Transform> children = new List<Transform>();
		internal Transform parentTransform;
		/// <summary>
		/// Rotation and localScale are not passed on to children here, as they are in Unity; only
		/// position moves them.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			get { return worldPosition; }
			set
			{
				Vector3 moved = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position = child.position + moved;
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}
}
