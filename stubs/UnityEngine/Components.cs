// Stand-in for the game engine, not the engine itself: the components and assets that src/ uses. There
// is no screen, sound or art: textures, materials, fonts and styles are named placeholders (see
// ../shared/engine.md).
namespace UnityEngine {
	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		internal Vector3 force;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { this.force += force; }
		/// <summary>
		/// MovePosition and MoveRotation set the transform at once, unlike Unity, which applies
		/// them during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) { this.position = position; }
		public void MoveRotation(Quaternion rotation) { this.rotation = rotation; }
	}

	public class Collider : Component {
		/// <summary>
		/// Every collider here is a box of this size, scaled by the transform; in Unity the base
		/// Collider has no size and each shape is its own subclass.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform;
	}

	public class Texture : Object {
		public int width, height;
		public Texture(string name) { this.name = name; }
	}

	public class Font : Object {
		public Font(string name) { this.name = name; }
	}

	public class GUIStyle {
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; color = source.color; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
		bool own_material;
		public Material material {
			get {
				if (!own_material) sharedMaterial = sharedMaterial == null ? new Material("") : new Material(sharedMaterial);
				own_material = true;
				return sharedMaterial;
			}
			set { sharedMaterial = value; own_material = true; }
		}
	}

	public class TextMesh : Component {
		public string text;
		public Font font;
		public float characterSize = 1;
	}

	public class AudioSource : Component {
		/// <summary>
		/// isPlaying turns true on Play and never turns back, unlike Unity, where it turns false
		/// when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	// Clips are blank placeholders: a clip ends at the end of the frame it began in.
	public class Animation : Component {
		string clip;
		int frame = -1;
		public void Play() { CrossFade(""); }
		public void CrossFade(string animation) { clip = animation; frame = Player.frame_count; }
		public void Stop() { clip = null; }
		public bool IsPlaying(string name) { return clip == name && frame == Player.frame_count; }
	}

	public class Light : Component {
		float light_intensity = 1;
		public float intensity { get { return light_intensity; } set { light_intensity = System.Math.Clamp(value, 0, 8); } }
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
	}

	// Orthographic, looking along +z.
	public class Camera : Component {
		public float orthographicSize = 5;
		public static Camera main {
			get {
				foreach (GameObject g in Player.objects.ToArray())
					if (g.in_scene && g.tag == "MainCamera" && g.camera != null) return g.camera;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float pixels_per_unit { get { return Screen.height / (2 * orthographicSize); } }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / pixels_per_unit, c.y + (p.y - Screen.height / 2f) / pixels_per_unit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(Screen.width / 2f + (p.x - c.x) * pixels_per_unit, Screen.height / 2f + (p.y - c.y) * pixels_per_unit, p.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p) {
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), new Vector3(0, 0, 1));
		}
	}
}
