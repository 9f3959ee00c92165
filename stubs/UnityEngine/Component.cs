// Stand-in for Unity's Component, Behaviour, MonoBehaviour (coroutines included) and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }

		public override string name
		{
			get { return owner == null ? base.name : owner.name; }
			set { if (owner != null) owner.name = value; }
		}

		public string tag
		{
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return owner.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return owner.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>() where T : Component
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var c = t.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		internal bool awoken;
		internal bool enabledCalled;
		internal bool started;
		internal bool destroyCalled;

		/// <summary>Changing it on an awake component calls OnEnable or OnDisable.</summary>
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				enabledFlag = value;
				if (owner != null)
				{
					Engine.Apply(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to the first yield now; then `null` waits a frame, WaitForSeconds waits in scaled time, an IEnumerator runs nested.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			// On an inactive object this step ends the coroutine without a word, where Unity logs
			// an error and never starts it.
			c.Step(true);
			return c;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				routine.Finish();
			}
		}

		public void StopAllCoroutines()
		{
			foreach (var c in Engine.coroutines.ToArray())
			{
				if (c.owner == this)
				{
					c.Finish();
				}
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Nothing handles it, so yielding one only waits for the next frame's coroutine pass, while
	/// Unity resumes later in the same frame, after rendering.
	/// </summary>
	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		float until = -1f;
		Coroutine waitFor;
		int frame = -1;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Finish()
		{
			done = true;
			Engine.coroutines.Remove(this);
		}

		/// <summary>Runs until the next yield that waits; a coroutine stops when its object is inactive or destroyed.</summary>
		internal void Step(bool first)
		{
			if (done)
			{
				return;
			}
			if (!owner || !owner.gameObject.activeInHierarchy)
			{
				Finish();
				return;
			}
			if (!first && (frame == Time.frameCount || (until >= 0f && Time.time < until) || (waitFor != null && !waitFor.done)))
			{
				return;
			}
			frame = Time.frameCount;
			until = -1f;
			waitFor = null;
			while (stack.Count > 0)
			{
				var top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Engine.PrintException(owner.GetType().Name + " coroutine: " + Engine.Describe(e));
					Finish();
					return;
				}
				if (done)
				{
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				var current = top.Current;
				if (current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds w)
				{
					until = Time.time + w.seconds;
				}
				else if (current is Coroutine other)
				{
					waitFor = other;
				}
				return;
			}
			Finish();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	/// <summary>AddComponent adds the named components first when the object lacks them.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		internal readonly Type[] types;

		public RequireComponent(Type type, Type type2 = null, Type type3 = null)
		{
			types = new[] { type, type2, type3 };
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
