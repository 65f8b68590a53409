/*
 * Stand-in for the game engine's object model (UnityEngine 4.x): objects, game objects with their
 * components, transforms and scripts. Scene objects live in Engine's list; Engine runs their
 * callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A deep copy of a game object, its children and components; fields that pointed
		/// into the original point at the copies.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).Copy(map, null);
			foreach (Object o in map.Values)
				if (o is Component && !(o is Transform))
					Repoint(o, map);
			copy.transform.position = position;
			copy.Wake();
			return copy;
		}

		static void Repoint(Object o, Dictionary<Object, Object> map)
		{
			for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(o);
					Object target;
					if (v is Object && map.TryGetValue((Object)v, out target))
						f.SetValue(o, target);
				}
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		/// <summary>Removes a game object and its children at the end of the frame in which the
		/// delay has passed.</summary>
		public static void Destroy(Object obj, float t) { Engine.Destroy((GameObject)obj, t); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		readonly List<Component> components = new List<Component>();
		internal bool asset, destroyed;

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>In the scene: not destroyed and not under an asset (a prefab) that the host
		/// keeps out of the scene.</summary>
		internal bool live
		{
			get
			{
				Transform root = transform;
				while (root.parent != null) root = root.parent;
				return !destroyed && !root.gameObject.asset;
			}
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<Component> Components { get { return components; } }

		/// <summary>Calls Awake on this object's and its children's scripts that have not had it,
		/// once they are in the scene and active.</summary>
		internal void Wake()
		{
			if (Engine.loading || !live || !activeInHierarchy) return;
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour && !c.awoken)
				{
					c.awoken = true;
					Engine.Call((MonoBehaviour)c, "Awake");
				}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Wake();
		}

		internal GameObject Copy(Dictionary<Object, Object> map, Transform parent)
		{
			var go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = go;
			map[transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			foreach (Component c in components.Skip(1))
			{
				Component copy = c.Clone();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(map, go.transform);
			return go;
		}

		static IEnumerable<GameObject> Active { get { return Engine.objects.Where(o => o.live && o.activeInHierarchy); } }

		public static GameObject Find(string name) { return Active.FirstOrDefault(o => o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Active.FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Active.Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		internal Component Clone()
		{
			var c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	/// <summary>Position and scale; a child's world position follows its parent's.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }
	}
}
