// A stand-in for the Unity engine: the components the scripts use. Colliders are boxes around
// their object, sound is only timed, and nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		/// <summary>The box's size around the object's position; the host sets it.</summary>
		public Vector3 size = new Vector3(1, 1, 1);
		public virtual Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	/// <summary>Walks over flat ground at y = 0 under its bottom.</summary>
	public class CharacterController : Collider {
		public float radius = 0.5f;
		public float height = 2f;
		bool grounded;
		public override Bounds bounds { get { return new Bounds(transform.position, new Vector3(2 * radius, height, 2 * radius)); } }
		public bool isGrounded { get { return grounded; } }
		/// <summary>
		/// Moves by the whole motion and only stops at the ground height, unlike Unity's Move,
		/// which also collides and slides along other colliders and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) {
			Vector3 next = transform.position + motion;
			grounded = next.y <= height / 2;
			if (grounded) next.y = height / 2;
			transform.position = next;
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		float level = 1;
		float startTime;
		bool playing;
		public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }
		public void Play() {
			playing = clip != null;
			startTime = Time.time;
		}
		public void Stop() { playing = false; }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which plays the clip once at the scaled volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { }
		/// <summary>True for the clip's length after Play.</summary>
		public bool isPlaying { get { return playing && Time.time - startTime < clip.length; } }
	}

	public class Animation : Behaviour {
		string current;
		public void Play(string animation) { current = animation; }
		/// <summary>
		/// True from Play until another name is played, since nothing ends here; in Unity,
		/// IsPlaying turns false when the clip finishes.
		/// </summary>
		public bool IsPlaying(string animation) { return current == animation; }
	}

	public class Texture : Object { }

	public class Material : Object {
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material(string name) { this.name = name; }
		public Material(Material source) {
			name = source.name;
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : new Vector2(0, 0); }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		bool own;
		/// <summary>Reading it gives this renderer its own copy of the shared material first.</summary>
		public Material material {
			get {
				if (!own && sharedMaterial != null) sharedMaterial = new Material(sharedMaterial);
				own = true;
				return sharedMaterial;
			}
			set {
				sharedMaterial = value;
				own = true;
			}
		}
		internal override Component Copy() {
			Renderer copy = (Renderer)base.Copy();
			copy.own = false;
			return copy;
		}
	}

	public class ParticleSystem : Component { }

	public class Camera : Behaviour {
		public Rect pixelRect;
	}

	public class GUIText : Behaviour {
		public string text = "";
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
