// Stand-in for UnityEngine.Object: name, the "destroyed equals null" test, Instantiate (deep clone of a tree) and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>Destroyed at the end of the frame: OnDisable and OnDestroy run, children go too.</summary>
		public static void Destroy(Object obj)
		{
			if (obj && !Engine.pendingDestroy.Contains(obj))
			{
				Engine.pendingDestroy.Add(obj);
			}
		}

		public static void Destroy(Object obj, float delay)
		{
			// The delay is ignored, and the object is queued for the end of the current frame.
			// Unity waits the given number of seconds first.
			Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
		}

		public static Object FindObjectOfType(Type type)
		{
			var all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectOfType(typeof(T)) as T;
		}

		/// <summary>The live components of that type on active objects, in scene order.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in Engine.SceneObjects())
			{
				if (go.activeInHierarchy)
				{
					foreach (var c in go.components)
					{
						if (type.IsInstanceOfType(c))
						{
							found.Add(c);
						}
					}
				}
			}
			return found.ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var clone = Instantiate(original);
			var t = clone is GameObject g ? g.transform : (clone as Component)?.transform;
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return clone;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		/// <summary>
		/// Clones the GameObject tree (of a component: its GameObject, returning the matching component) into the scene
		/// at the root. Every field is copied; references into the source tree point into the clone.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (srcRoot == null)
			{
				// An object outside any GameObject tree is copied memberwise here. Its reference
				// fields stay shared with the original and its name gets no "(Clone)" suffix.
				// Unity copies the serialized data and renames the copy.
				return Cloner.CloneShallow(original);
			}
			var cloner = new Cloner();
			Engine.building++;
			GameObject root;
			try
			{
				root = cloner.CloneTree(srcRoot, null);
			}
			finally
			{
				Engine.building--;
			}
			cloner.CopyAll();
			root.name = srcRoot.name + "(Clone)";
			Engine.AddToScene(root);
			return original is GameObject ? root : (Object)cloner.map[original];
		}
	}

	/// <summary>Copies trees and the fields of their components for Instantiate.</summary>
	class Cloner
	{
		internal readonly Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		readonly List<Component> sources = new List<Component>();

		internal static Object CloneShallow(Object o)
		{
			var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
			copy.destroyed = false;
			return copy;
		}

		internal GameObject CloneTree(GameObject src, Transform parent)
		{
			var go = new GameObject(src.name);
			go.activeSelf = src.activeSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			var t = go.transform;
			t.SetParentRaw(parent);
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = t;
			foreach (var c in src.components)
			{
				if (c is Transform)
				{
					continue;
				}
				var copy = go.Attach(c.GetType());
				if (c is Behaviour b)
				{
					((Behaviour)copy).enabled = b.enabled;
				}
				map[c] = copy;
				sources.Add(c);
			}
			foreach (var child in src.transform.children)
			{
				CloneTree(child.gameObject, t);
			}
			return go;
		}

		internal void CopyAll()
		{
			foreach (var c in sources)
			{
				CopyFields(c, map[c], typeof(Behaviour));
			}
		}

		/// <summary>Copies the instance fields declared below stopAt; delegates, [NonSerialized] and collections other than lists keep the copy's own value.</summary>
		void CopyFields(object src, object dst, Type stopAt)
		{
			for (var t = src.GetType(); t != null && t != stopAt && t != typeof(object) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var v = f.GetValue(src);
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || v is Delegate || (v is IEnumerable && !(v is string) && !(v is Array) && !(v is Object) && !IsList(v.GetType())))
					{
						continue;
					}
					// Private fields without [SerializeField] are copied too. A plain object
					// reached twice stays one shared copy through map. Unity's serialized clone
					// resets such private fields and duplicates each reference.
					f.SetValue(dst, Remap(v));
				}
			}
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		object Remap(object v)
		{
			if (v == null || v is string || v.GetType().IsValueType)
			{
				return v;
			}
			if (map.TryGetValue(v, out var mapped))
			{
				return mapped;
			}
			if (v is Object)
			{
				return v;
			}
			var type = v.GetType();
			if (v is Array a)
			{
				var arr = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; ++i)
				{
					arr.SetValue(Remap(a.GetValue(i)), i);
				}
				return arr;
			}
			if (IsList(type))
			{
				var list = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v)
				{
					list.Add(Remap(e));
				}
				return list;
			}
			if (type.Assembly == typeof(Object).Assembly && type.IsClass && !(v is Delegate))
			{
				var copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				map[v] = copy;
				CopyFields(v, copy, typeof(object));
				return copy;
			}
			return v;
		}
	}
}
