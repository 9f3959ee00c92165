// Stand-in for Unity's passive components and assets: Camera, renderers, Material, Shader, Texture, TextAsset, audio, NavMeshAgent, ParticleSystem.
namespace UnityEngine
{
	/// <summary>Screen and world points map one to one.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float orthographicSize = 1f;
		public float depth;
		public int cullingMask = -1;

		/// <summary>
		/// Any camera found counts here, while Unity's main is the first enabled camera tagged
		/// MainCamera, or null if there is none.
		/// </summary>
		public static Camera main { get { return FindObjectOfType<Camera>(); } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return position;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material(null);
		public bool useLightProbes;

		/// <summary>
		/// Gives the shared material itself, so a change reaches every renderer using it; Unity's
		/// getter first makes a copy for this renderer.
		/// </summary>
		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public bool updateWhenOffscreen;
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(Shader shader)
		{
			this.shader = shader;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// <summary>Prints what it is told to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Engine.Print("[audio] play " + (clip == null ? "nothing" : clip.name));
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
		{
			Engine.Print("[audio] play " + (oneShot == null ? "nothing" : oneShot.name));
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool isStopped { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			isStopped = false;
			return true;
		}

		public void Stop()
		{
			isStopped = true;
		}

		public void Resume()
		{
			isStopped = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Clear()
		{
		}
	}
}
