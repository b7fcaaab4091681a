// Stand-in for the Unity engine's built-in components and assets: Rigidbody and Physics (plain
// motion over the ground plane y = 0, no collisions), Camera, Renderer, TrailRenderer,
// ParticleSystem, AudioSource and AudioClip (no sound device: what plays is written to the log),
// Sprite and AnimationCurve.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		internal Vector3 force, velocityChange;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force)
				this.force += force;
			else
				velocityChange += force;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>Moves every body of the scene by its forces and gravity; bodies rest on y = 0.</summary>
		internal static void Step(float step)
		{
			foreach (Rigidbody body in Engine.SceneObjects().Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
			{
				body.velocity += body.force / body.mass * step + body.velocityChange + gravity * step;
				body.force = body.velocityChange = Vector3.zero;
				Vector3 position = body.transform.position + body.velocity * step;
				if (position.y < 0f)
				{
					position.y = 0f;
					body.velocity.y = Math.Max(body.velocity.y, 0f);
				}
				body.transform.position = position;
			}
		}
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;
		public Color backgroundColor;

		/// <summary>The camera on the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
				return tagged ? tagged.GetComponent<Camera>() : null;
			}
		}

		/// <summary>Orthographic: the screen's height spans twice orthographicSize around the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - Screen.width / 2f) * unit, centre.y + (position.y - Screen.height / 2f) * unit, centre.z + position.z);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material own;
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class TrailRenderer : Component
	{
		public float startWidth, endWidth;
	}

	public class ParticleSystem : Component
	{
		public int particleCount { get; private set; }
		public void Emit(int count) { particleCount += count; }
	}

	public class Sprite : Object { }

	public class AnimationCurve { }

	public class AudioClip : Object
	{
		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);
		public int samples, channels, frequency;
		PCMReaderCallback reader;
		PCMSetPositionCallback setPosition;
		public float length { get { return (float)samples / frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream, PCMReaderCallback pcmreadercallback = null, PCMSetPositionCallback pcmsetpositioncallback = null)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, reader = pcmreadercallback, setPosition = pcmsetpositioncallback };
		}

		/// <summary>Pulls the whole clip from its reader in blocks, as a device would, and describes it.</summary>
		internal string Pull()
		{
			if (reader == null)
				return "";
			setPosition?.Invoke(0);
			float min = 0f, max = 0f;
			double squares = 0;
			for (int left = samples * channels; left > 0; left -= 4096)
			{
				float[] block = new float[Math.Min(left, 4096)];
				reader(block);
				min = Math.Min(min, block.Min());
				max = Math.Max(max, block.Max());
				squares += block.Sum(s => (double)s * s);
			}
			return ", " + samples * channels + " samples from its reader, min " + min.ToString("0.00") + " max " + max.ToString("0.00") + " rms " + Math.Sqrt(squares / (samples * channels)).ToString("0.00");
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;
		public float volume = 1f;
		public bool playOnAwake = true;
		[SerializeField] float pitchValue = 1f;
		float playingUntil = -1f;

		/// <summary>Clamped to Unity's range of -3 to 3.</summary>
		public float pitch { get { return pitchValue; } set { pitchValue = Mathf.Clamp(value, -3f, 3f); } }
		public bool isPlaying { get { return playingUntil > Engine.realtime; } }

		public void Play()
		{
			playingUntil = Engine.realtime + (clip ? clip.length : 0f);
			Log("plays", clip, clip ? clip.Pull() : "");
		}

		public void Stop() { playingUntil = -1f; }

		public void PlayOneShot(AudioClip oneShot) { Log("plays one shot", oneShot, ""); }

		void Log(string what, AudioClip played, string detail)
		{
			Debug.Log("audio " + gameObject.name + " " + what + " " + (played ? played.name : "no clip") + " pitch " + pitch.ToString("0.00") + (mute ? " muted" : "") + detail);
		}
	}
}
