// A plain stand-in for the Unity engine, not Unity: the components, assets and GUI that DropSlots uses.
// Nothing is drawn, heard or simulated: each part keeps what it is given, so that it can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		// In world units.
		public Vector2 size = new Vector2(1, 1);
	}

	public class Material : Object
	{
		public Color color = Color.white;
		/// <summary>
		/// The shader is ignored here, while Unity builds the material from it.
		/// </summary>
		public Material(Shader shader) { }
	}

	// One material, read and written as material or sharedMaterial.
	public class Renderer : Component
	{
		private Material shared;
		public Material sharedMaterial { get => this.shared ??= new Material(null); set => this.shared = value; }
		/// <summary>
		/// Here material is the shared material itself, while Unity's material getter gives the
		/// renderer its own copy.
		/// </summary>
		public Material material { get => this.sharedMaterial; set => this.sharedMaterial = value; }
		/// <summary>
		/// Zero extents here, unlike Unity, whose bounds enclose the rendered geometry.
		/// </summary>
		public virtual Bounds bounds => new Bounds { center = this.transform.position };
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public override Bounds bounds {
			get {
				Vector2 size = this.sprite ? this.sprite.size : new Vector2(0, 0);
				Vector3 scale = this.transform.localScale;
				return new Bounds { center = this.transform.position, extents = new Vector3(size.x * scale.x / 2, size.y * scale.y / 2, 0) };
			}
		}
	}

	public class LineRenderer : Renderer
	{
		/// <summary>
		/// Always two points here, while Unity sets the count through positionCount.
		/// </summary>
		private readonly Vector3[] positions = new Vector3[2];
		public float startWidth;
		public float endWidth;
		public void SetPosition(int index, Vector3 position) => this.positions[index] = position;
		public Vector3 GetPosition(int index) => this.positions[index];
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class ParticleSystem : Component
	{
		private bool emitting = true;
		public EmissionModule emission => new EmissionModule(this);

		// A view of its system: enabled writes through.
		public struct EmissionModule
		{
			private readonly ParticleSystem system;
			internal EmissionModule(ParticleSystem system) {
				this.system = system;
			}
			public bool enabled { get => this.system.emitting; set => this.system.emitting = value; }
		}
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Component
	{
		public readonly List<AudioClip> played = new List<AudioClip>();
		public float volume = 1;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }
		public void PlayOneShot(AudioClip clip) {
			this.played.Add(clip);
			this.isPlaying = true;
		}
		public void Stop() => this.isPlaying = false;
	}

	// No physics: a body keeps its velocity and moves nothing.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
		public RigidbodyConstraints2D constraints;
	}

	public enum RigidbodyConstraints2D { None, FreezeRotation }

	public class BoxCollider2D : Component { }

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	// An orthographic camera looking along +z.
	public class Camera : Component
	{
		public float orthographicSize = 5;
		private float UnitsPerPixel => 2 * this.orthographicSize / Screen.height;

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 eye = this.transform.position;
			return new Ray(new Vector3(eye.x + (position.x - Screen.width / 2f) * this.UnitsPerPixel, eye.y + (position.y - Screen.height / 2f) * this.UnitsPerPixel, eye.z), new Vector3(0, 0, 1));
		}
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 eye = this.transform.position;
			return new Vector3((position.x - eye.x) / this.UnitsPerPixel + Screen.width / 2f, (position.y - eye.y) / this.UnitsPerPixel + Screen.height / 2f, position.z - eye.z);
		}
	}

	public static class Physics
	{
		// Hits the nearest active object whose BoxCollider lies under a ray along +z.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default(RaycastHit);
			float nearest = maxDistance;
			foreach (GameObject target in FrameLoop.scene.Where(o => o.activeSelf)) {
				BoxCollider box = target.GetComponent<BoxCollider>();
				if (box == null) {
					continue;
				}
				Vector3 centre = target.transform.position + box.center;
				Vector3 half = new Vector3(box.size.x * target.transform.localScale.x / 2, box.size.y * target.transform.localScale.y / 2, box.size.z * target.transform.localScale.z / 2);
				// The ray's direction is ignored here, while Unity casts along ray.direction.
				float distance = centre.z - half.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - centre.x) <= half.x && Math.Abs(ray.origin.y - centre.y) <= half.y && distance >= 0 && distance <= nearest) {
					nearest = distance;
					hitInfo.transform = target.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	// Records what OnGUI draws in the frame.
	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin { get; } = new GUISkin();
		public static readonly List<(Rect position, Texture image)> textures = new List<(Rect, Texture)>();
		public static readonly List<(Rect position, string text)> labels = new List<(Rect, string)>();

		public static void DrawTexture(Rect position, Texture image) => textures.Add((position, image));
		public static void Label(Rect position, string text) => labels.Add((position, text));
		internal static void Clear() {
			textures.Clear();
			labels.Clear();
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }
}
