// Stand-in for the Unity engine (not Unity's code): assets and the built-in components the game
// scripts use. Plain: no rendering, sound output or physics; animation states keep their weights,
// sounds are reported when they start, cameras project points with a plain perspective.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}

	public sealed class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public sealed class AnimationClip : Object
	{
		/// <summary>
		/// Every clip lasts one second here; in Unity the length comes from the clip's keyframes.
		/// </summary>
		public float length = 1f;

		public AnimationClip(string name)
		{
			this.name = name;
		}
	}

	public sealed class Material : Object
	{
		public Color color = Color.white;
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(string name)
		{
			this.name = name;
		}

		public void SetColor(string property, Color value)
		{
			properties[property] = value;
		}

		public void SetFloat(string property, float value)
		{
			properties[property] = value;
		}

		public float GetFloat(string property)
		{
			object value;
			return properties.TryGetValue(property, out value) ? (float)value : 0f;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material("Default");

		internal override void OnCloned()
		{
			material = new Material(material.name) { color = material.color };
		}
	}

	public sealed class Light : Behaviour
	{
	}

	public sealed class ParticleEmitter : Behaviour
	{
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	public sealed class Rigidbody : Component
	{
		public bool useGravity = true;
		public Vector3 relativeForce;

		/// <summary>
		/// Only adds up the force; unlike Unity, nothing ever moves the body.
		/// </summary>
		public void AddRelativeForce(float x, float y, float z)
		{
			relativeForce = relativeForce + new Vector3(x, y, z);
		}
	}

	public class Collider : Component
	{
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public sealed class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		public Collision(GameObject other, Vector3 point)
		{
			gameObject = other;
			contacts = new ContactPoint[] { new ContactPoint { point = point } };
		}

		public Transform transform { get { return gameObject.transform; } }
	}

	public static class Physics
	{
		/// <summary>There are no colliders in the stand-in, so nothing is ever hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>Enabled, active, with area, and overlapping the screen; its position is in viewport units.</summary>
		public bool OnScreen()
		{
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelInset.x;
			float y = p.y * Screen.height + pixelInset.y;
			return enabled && gameObject.active && pixelInset.width > 0 && pixelInset.height > 0
				&& x < Screen.width && x + pixelInset.width > 0 && y < Screen.height && y + pixelInset.height > 0;
		}
	}

	public sealed class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.camera;
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float depth = Mathf.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
			float halfHeight = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			return new Vector3(0.5f + 0.5f * local.x / halfWidth, 0.5f + 0.5f * local.y / halfHeight, local.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public WrapMode wrapMode;
		public int layer;
		public float weight;
		public float speed = 1f;
		public float time;
		public bool enabled;
		public List<Transform> mixingTransforms = new List<Transform>();

		public float length { get { return clip == null ? 0f : clip.length; } }

		public void AddMixingTransform(Transform mix)
		{
			mixingTransforms.Add(mix);
		}
	}

	/// <summary>Named states; playing one makes it the weighted state of its layer.</summary>
	public sealed class Animation : Behaviour, System.Collections.IEnumerable
	{
		public WrapMode wrapMode;
		private List<AnimationState> states = new List<AnimationState>();

		internal override void OnCloned()
		{
			var copies = new List<AnimationState>();
			foreach (AnimationState s in states)
				copies.Add(new AnimationState { name = s.name, clip = s.clip, wrapMode = s.wrapMode, layer = s.layer, speed = s.speed });
			states = copies;
		}

		public AnimationState this[string name]
		{
			get { return states.Find(s => s.name == name); }
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return states.GetEnumerator();
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, clip = clip, wrapMode = wrapMode });
		}

		public bool Play(string animation)
		{
			return Weigh(animation) != null;
		}

		public void CrossFade(string animation)
		{
			Weigh(animation);
		}

		/// <summary>
		/// Switches at once and ignores fadeLength, unlike Unity, which blends the weights over
		/// that many seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			Weigh(animation);
		}

		/// <summary>
		/// Plays the state at once and ignores the queue mode, unlike Unity, which waits for the
		/// current animation before fading in.
		/// </summary>
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			return Weigh(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in states)
			{
				s.weight = 0;
				s.enabled = false;
			}
		}

		private AnimationState Weigh(string animation)
		{
			AnimationState target = this[animation];
			if (target == null)
			{
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
				return null;
			}
			foreach (AnimationState s in states)
				if (s.layer == target.layer)
				{
					s.weight = 0;
					s.enabled = false;
				}
			target.weight = 1;
			target.enabled = true;
			return target;
		}
	}

	/// <summary>Reports each sound that starts.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip != null)
				EngineHost.Print("sound " + clip.name);
		}

		/// <summary>
		/// Does nothing in this stub, where no sound plays; Unity stops the source's playback.
		/// </summary>
		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot != null)
				EngineHost.Print("sound " + oneShot.name);
		}

		public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position)
		{
			if (oneShot != null)
				EngineHost.Print("sound " + oneShot.name);
		}
	}
}
