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
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) {
			return new Sprite { rect = rect, name = texture == null ? "" : texture.name };
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 3000;
		public Material(Material source) {
			if (source == null) return;
			name = source.name; color = source.color; mainTexture = source.mainTexture; renderQueue = source.renderQueue;
		}
	}

	public class Renderer : Behaviour {
		public Material sharedMaterial;
		public int sortingOrder;
		// Reading material gives the renderer its own copy of the shared one, as the engine does.
		public Material material {
			get { if (sharedMaterial == null || !own) { sharedMaterial = new Material(sharedMaterial); own = true; } return sharedMaterial; }
			set { sharedMaterial = value; own = true; }
		}
		bool own;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
		public int fontSize;
	}

	public class ParticleSystem : Component {
		public bool loop = true;
		public void Play() { Play(true); }
		public void Play(bool withChildren) { }
	}
}
