// Stand-in for the Unity engine (not Unity itself): the built-in components that the scripts use.
// Sounds and music are written out as lines naming the clip; art is blank, so renderers only hold
// their colour and texture offset.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool mute;

		public void Play() {
			if (!mute && clip != null) {
				Host.Write("music: " + clip.name);
			}
		}

		public void PlayOneShot(AudioClip clip) {
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if (!mute && clip != null) {
				Host.Write("sound: " + clip.name);
			}
		}
	}

	// Keeps its parameters, and sends its clip's one event, if it has one, when that time is up.
	public class Animator : Component {
		Dictionary<string, bool> bools;
		public string eventMethod;
		public float eventTime;
		bool eventSent;

		public void SetBool(string name, bool value) {
			if (bools == null) {
				bools = new Dictionary<string, bool>();
			}
			bools[name] = value;
		}

		internal override void Tick() {
			if (eventMethod != null && !eventSent && Time.time - bornFrame * Host.FrameTime >= eventTime) {
				eventSent = true;
				gameObject.SendMessage(eventMethod);
			}
		}

		internal override void Cloned() {
			bools = null;
		}
	}

	public class Material {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		public Material material = new Material();
		public string sortingLayerName = "Default";

		internal override void Cloned() {
			Material own = new Material();
			own.color = material.color;
			own.mainTextureOffset = material.mainTextureOffset;
			material = own;
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
		public Color color {
			get { return material.color; }
			set { material.color = value; }
		}
	}

	public class Collider2D : Component {
		public bool enabled = true;
	}

	// An orthographic camera over a 400 x 670 pixel screen.
	public class Camera : Component {
		public float aspect = 400f / 670f;
		public float orthographicSize = 16f;
		public int pixelWidth = 400;
		public int pixelHeight = 670;

		public static Camera main {
			get {
				foreach (GameObject go in Host.SceneObjects) {
					if (go.camera != null) {
						return go.camera;
					}
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x / pixelWidth * 2 - 1) * orthographicSize * aspect,
				centre.y + (position.y / pixelHeight * 2 - 1) * orthographicSize, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 centre = transform.position;
			return new Vector3(((position.x - centre.x) / (orthographicSize * aspect) + 1) / 2 * pixelWidth,
				((position.y - centre.y) / orthographicSize + 1) / 2 * pixelHeight, position.z);
		}
	}
}
