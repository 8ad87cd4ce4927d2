// Stand-ins for Unity's Renderer, SpriteRenderer, Material, Sprite, Texture, Texture2D, TextMesh and ParticleSystem: nothing is drawn; they hold what scripts set and read.
namespace UnityEngine {
	public class Texture : Object {
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Rect rect = new Rect(0, 0, 100, 100);
		public Vector2 pivot = new Vector2(50, 50);
		public float pixelsPerUnit = 100;
		public Texture2D texture;
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
		// pivot is given in 0..1 of the rect, kept in pixels as the engine does.
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) {
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture == null ? "" : texture.name };
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 3000;
		public Material() { }
		public Material(Material source) {
			if (source == null) return;
			name = source.name; color = source.color; mainTexture = source.mainTexture; renderQueue = source.renderQueue;
		}
	}

	public class Renderer : Behaviour {
		public Material sharedMaterial;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		// Reading material gives the renderer its own copy of the shared one, as the engine does.
		public Material material {
			get { if (sharedMaterial == null || !own) { sharedMaterial = new Material(sharedMaterial); own = true; } return sharedMaterial; }
			set { sharedMaterial = value; own = true; }
		}
		bool own;
		// A unit box at the object, scaled with it.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
		internal static Vector3 Abs(Vector3 v) { return Vector3.Max(v, -v); }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds {
			get { return sprite == null ? new Bounds(transform.position, Vector3.zero) : new Bounds(transform.position, Abs(Vector3.Scale(sprite.bounds.size, transform.lossyScale))); }
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public int fontSize;
		public float characterSize = 1;
		public Color color = Color.white;
		public TextAnchor anchor;
	}

	public class ParticleSystem : Component {
		public bool loop = true;
		public float duration = 1;
		bool playing, paused;
		float end;
		public bool isPlaying { get { return playing && (loop || Time.time < end); } }
		public bool isStopped { get { return !isPlaying && !paused; } }
		public bool isPaused { get { return paused; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { playing = true; paused = false; end = Time.time + duration; }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { playing = paused = false; }
		public void Pause() { if (playing) { playing = false; paused = true; } }
		public void Clear() { }
	}
}
