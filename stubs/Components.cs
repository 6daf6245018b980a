/*
 * Stand-in for the Unity engine (not Unity itself): the assets and built-in components the scripts
 * use, as plain data. Nothing renders, plays or simulates: AudioSource keeps its mute and playing
 * state, Animator and Rigidbody2D take their calls and do nothing, colliders only answer
 * Physics2D.OverlapCircle, and contacts come from Host.Collide.
 */
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
		internal Texture2D() { }
	}

	public class Sprite : Object
	{
		internal Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { name = texture.name }; }
	}

	public class Material : Object { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public void SetFloat(string name, float value) { }
		public void SetTrigger(string name) { }
		public void SetBool(string name, bool value) { }
	}

	public class Rigidbody2D : Component
	{
		public void AddForce(Vector2 force) { }
	}

	// A collider is a point at the object's position plus offset.
	public class Collider2D : Behaviour
	{
		public Vector2 offset;
		public bool isTrigger;

		internal virtual bool Alcanca(Vector2 ponto, float raio)
		{
			return Vector2.Distance(ponto, Centro()) <= raio;
		}

		internal Vector2 Centro() { return new Vector2(transform.position.x + offset.x, transform.position.y + offset.y); }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override bool Alcanca(Vector2 ponto, float raio)
		{
			Vector2 c = Centro();
			float x = System.Math.Clamp(ponto.x, c.x - size.x / 2, c.x + size.x / 2);
			float y = System.Math.Clamp(ponto.y, c.y - size.y / 2, c.y + size.y / 2);
			return Vector2.Distance(ponto, new Vector2(x, y)) <= raio;
		}
	}

	public class Collision2D
	{
		internal Collision2D(GameObject outro) { gameObject = outro; }
		public GameObject gameObject { get; private set; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class Halo : Behaviour { }
}
