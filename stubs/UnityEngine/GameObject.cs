// Stand-in for UnityEngine.GameObject (Unity 3/4 API: active, SetActiveRecursively, the component shortcuts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool scene;
		bool self = true;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			var t = new Transform();
			t.owner = this;
			components.Add(t);
			transform = t;
			Engine.Register(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf
		{
			get { return self; }
			internal set { self = value; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !self)
				{
					return false;
				}
				var p = transform.parent;
				return p == null ? scene : p.gameObject.activeInHierarchy;
			}
		}

		/// <summary>Under a root that is in the scene (not a prefab).</summary>
		internal bool InScene
		{
			get { return transform.parent == null ? scene : transform.parent.gameObject.InScene; }
		}

		/// <summary>Unity 3: the getter answers for the hierarchy, the setter sets the own flag.</summary>
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			self = value;
			Engine.Refresh(this);
		}

		public void SetActiveRecursively(bool state)
		{
			SetFlags(this, state);
			Engine.Refresh(this);
		}

		static void SetFlags(GameObject go, bool state)
		{
			go.self = state;
			foreach (var child in go.transform.children)
			{
				SetFlags(child.gameObject, state);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = Attach(type);
			Engine.Apply(c);
			return c;
		}

		/// <summary>Adds the component (after those it requires) without any lifecycle call.</summary>
		internal Component Attach(Type type)
		{
			if (type == typeof(Transform))
			{
				return transform;
			}
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (var needed in r.types)
				{
					if (needed != null && GetComponent(needed) == null)
					{
						Attach(needed);
					}
				}
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (c is Behaviour b)
			{
				Engine.behaviours.Add(b);
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed)
				{
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			var found = new List<T>();
			foreach (var c in components)
			{
				if (c is T t && !c.destroyed)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			var all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			var found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> into) where T : Component
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			into.AddRange(go.GetComponents<T>());
			foreach (var child in go.transform.children)
			{
				Collect(child.gameObject, includeInactive, into);
			}
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		/// <summary>An active object in the scene by name, or by a "/"-separated path from a root.</summary>
		public static GameObject Find(string name)
		{
			foreach (var go in Engine.SceneObjects())
			{
				if (go.activeInHierarchy && (go.name == name || Engine.PathOf(go) == name.TrimStart('/')))
				{
					return go;
				}
			}
			return null;
		}
	}
}
