// Stand-in for Unity's legacy Animation: clips with a length, states advanced by the frames, a record of what was played.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default,
		Once,
		Loop,
		PingPong,
		ClampForever
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1f;
		public float length = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		public int layer;

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 1f; }
			set { time = value * length; }
		}
	}

	/// <summary>Play/CrossFade start a state (a clip unknown so far gets length 1 s) and stop the others of its layer; states run on scaled time and stop at their end unless looping.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		public List<string> played = new List<string>();
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				foreach (var s in states)
				{
					if (s.name == name)
					{
						return s;
					}
				}
				// An unknown name adds a new state here, while Unity's indexer gives null for a
				// name it has no state for.
				var added = new AnimationState { name = name, wrapMode = wrapMode };
				states.Add(added);
				return added;
			}
		}

		public void AddClip(AnimationClip newClip, string newName)
		{
			var s = this[newName];
			s.length = newClip.length;
			s.wrapMode = newClip.wrapMode;
		}

		public bool isPlaying
		{
			get
			{
				foreach (var s in states)
				{
					if (s.enabled)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			return this[name].enabled;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string name)
		{
			var s = this[name];
			foreach (var other in states)
			{
				if (other != s && other.layer == s.layer)
				{
					other.enabled = false;
				}
			}
			if (!s.enabled)
			{
				s.time = 0f;
			}
			s.enabled = true;
			played.Add(name);
			return true;
		}

		/// <summary>
		/// Both overloads switch to the state at once with no blend, while Unity fades in over
		/// fadeLength, 0.3 s by default.
		/// </summary>
		public void CrossFade(string name)
		{
			Play(name);
		}

		public void CrossFade(string name, float fadeLength)
		{
			Play(name);
		}

		public void Stop()
		{
			foreach (var s in states)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public void Stop(string name)
		{
			this[name].enabled = false;
			this[name].time = 0f;
		}

		internal void Advance(float dt)
		{
			foreach (var s in states)
			{
				if (!s.enabled)
				{
					continue;
				}
				s.time += dt * s.speed;
				if (s.time >= s.length || s.time < 0f)
				{
					// PingPong wraps back to the start here just as Loop does, where Unity plays
					// the clip backwards after each end.
					if (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong)
					{
						s.time = s.length > 0f ? Mathf.Repeat(s.time, s.length) : 0f;
					}
					else if (s.wrapMode != WrapMode.ClampForever)
					{
						s.enabled = false;
						s.time = 0f;
					}
				}
			}
		}
	}
}
