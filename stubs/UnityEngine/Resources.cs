// Stand-in for UnityEngine.Resources and for the scene data a prefab holds: registered prefabs, data files, prefabs built from a component's fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Load(path): a prefab the host registered, else a data file under Folder (path or path.txt) as a TextAsset,
	/// else a prefab built for the component type named by the path's last part (null if there is none).
	/// Prefabs are outside the scene; Instantiate makes live copies.
	/// </summary>
	public static class Resources
	{
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		static readonly Dictionary<string, GameObject> registered = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, GameObject> built = new Dictionary<string, GameObject>();

		public static void Register(string path, GameObject prefab)
		{
			registered[path] = prefab;
		}

		internal static void Clear()
		{
			registered.Clear();
			built.Clear();
		}

		public static Object Load(string path)
		{
			if (registered.TryGetValue(path, out var prefab))
			{
				return prefab;
			}
			string last = path.Substring(path.LastIndexOf('/') + 1);
			foreach (var file in new[] { path, path + ".txt" })
			{
				string full = Path.Combine(Folder, file);
				if (File.Exists(full))
				{
					return new TextAsset(File.ReadAllText(full)) { name = last };
				}
			}
			if (built.TryGetValue(path, out prefab))
			{
				return prefab;
			}
			var type = PrefabBuilder.FindType(last);
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				return null;
			}
			prefab = PrefabBuilder.Build(type, last);
			built[path] = prefab;
			return prefab;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type type)
		{
			var o = Load(path);
			if (o is GameObject go && typeof(Component).IsAssignableFrom(type))
			{
				return go.GetComponent(type);
			}
			return type.IsInstanceOfType(o) ? o : null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	/// <summary>
	/// Builds what a scene or prefab would hold for a component: each null public field of a component type (or
	/// GameObject, Transform) gets a child named after the field carrying that component, built the same way; a field
	/// whose type the object or an ancestor carries points at it. Lists and arrays stay empty and fields named like
	/// "...Prefab" stay unset unless SetListCount/SetPrefab said otherwise. [HideInInspector] and [NonSerialized] fields are left alone.
	/// </summary>
	public static class PrefabBuilder
	{
		const int MaxDepth = 16;

		static readonly Dictionary<string, int> listCounts = new Dictionary<string, int>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		static readonly List<string[]> parents = new List<string[]>();

		public static void SetListCount(Type owner, string field, int count)
		{
			listCounts[owner.FullName + "." + field] = count;
		}

		public static void SetPrefab(Type owner, string field, GameObject prefab)
		{
			prefabs[owner.FullName + "." + field] = prefab;
		}

		/// <summary>Puts the child built for owner's field under the child built for its parentField.</summary>
		public static void SetParent(Type owner, string field, string parentField)
		{
			parents.Add(new[] { owner.FullName, field, parentField });
		}

		public static void Clear()
		{
			listCounts.Clear();
			prefabs.Clear();
			parents.Clear();
		}

		/// <summary>A type by its name (or full name) in the loaded assemblies, the game's own first.</summary>
		public static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var found))
			{
				return found;
			}
			found = Search(typeof(Object).Assembly, name);
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (found == null)
				{
					found = Search(asm, name);
				}
			}
			types[name] = found;
			return found;
		}

		static Type Search(Assembly asm, string name)
		{
			Type[] all;
			try
			{
				all = asm.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				all = e.Types;
			}
			foreach (var t in all)
			{
				if (t != null && (t.Name == name || t.FullName == name) && !t.IsGenericTypeDefinition)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>A new GameObject outside the scene carrying a built component of that type.</summary>
		public static GameObject Build(Type componentType, string name)
		{
			Engine.building++;
			try
			{
				var go = new GameObject(name);
				AddBuilt(go, componentType);
				return go;
			}
			finally
			{
				Engine.building--;
			}
		}

		/// <summary>Adds a component of that type to go and builds its fields.</summary>
		public static Component AddBuilt(GameObject go, Type t)
		{
			Component c;
			Engine.building++;
			try
			{
				c = go.Attach(t);
				Fill(c, 0);
			}
			finally
			{
				Engine.building--;
			}
			Engine.Refresh(go);
			return c;
		}

		static void Fill(Component c, int depth)
		{
			if (depth > MaxDepth)
			{
				return;
			}
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), true) || f.DeclaringType.Namespace == "UnityEngine")
				{
					continue;
				}
				string key = Key(c.GetType(), f.Name);
				var ft = f.FieldType;
				if (prefabs.TryGetValue(key ?? "", out var prefab))
				{
					f.SetValue(c, ft == typeof(GameObject) ? prefab : (object)prefab.GetComponent(ft));
				}
				else if (ft.IsArray || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)))
				{
					f.SetValue(c, BuildList(c, f, key, depth));
				}
				else if (f.GetValue(c) == null && Buildable(ft) && f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) < 0)
				{
					f.SetValue(c, Carried(c.gameObject, ft) ?? Child(c.transform, f.Name, ft, depth));
				}
			}
			foreach (var p in parents)
			{
				if (p[0] == c.GetType().FullName)
				{
					ObjectOf(c.GetType().GetField(p[1]).GetValue(c)).transform.SetParentRaw(ObjectOf(c.GetType().GetField(p[2]).GetValue(c)).transform);
				}
			}
		}

		static GameObject ObjectOf(object value)
		{
			return value as GameObject ?? ((Component)value).gameObject;
		}

		/// <summary>The registry key for that field on t or the nearest base class that has one.</summary>
		static string Key(Type t, string field)
		{
			for (; t != null; t = t.BaseType)
			{
				string key = t.FullName + "." + field;
				if (listCounts.ContainsKey(key) || prefabs.ContainsKey(key))
				{
					return key;
				}
			}
			return null;
		}

		static bool Buildable(Type t)
		{
			return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
		}

		static object Carried(GameObject go, Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Transform))
			{
				return null;
			}
			for (var at = go.transform; at != null; at = at.parent)
			{
				var found = at.gameObject.GetComponent(t);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		static object Child(Transform parent, string name, Type t, int depth)
		{
			var go = new GameObject(name);
			go.transform.SetParentRaw(parent);
			if (t == typeof(GameObject))
			{
				return go;
			}
			if (t == typeof(Transform))
			{
				return go.transform;
			}
			var c = go.Attach(t);
			Fill(c, depth + 1);
			return c;
		}

		static object BuildList(Component c, FieldInfo f, string key, int depth)
		{
			var ft = f.FieldType;
			var et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
			int count = key != null && listCounts.TryGetValue(key, out int n) && Buildable(et) ? n : 0;
			var old = f.GetValue(c);
			if (count == 0 && old != null)
			{
				return old;
			}
			var items = new List<object>();
			for (int i = 0; i < count; ++i)
			{
				items.Add(Child(c.transform, f.Name + i, et, depth));
			}
			if (ft.IsArray)
			{
				var arr = Array.CreateInstance(et, count);
				for (int i = 0; i < count; ++i)
				{
					arr.SetValue(items[i], i);
				}
				return arr;
			}
			var list = (IList)Activator.CreateInstance(ft);
			foreach (var item in items)
			{
				list.Add(item);
			}
			return list;
		}
	}
}
