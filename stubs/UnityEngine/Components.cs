// Stand-in for the Unity engine: renderers, sprites, text meshes, 2D colliders, animator, audio and the orthographic camera.
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Bounds bounds { get; }
		public Sprite(float width, float height) => bounds = new Bounds(Vector3.zero, new Vector3(width, height));
	}

	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public bool isVisible { get; internal set; }
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale, z = sprite ? sprite.bounds.size : Vector3.zero;
				return new Bounds(transform.position, new Vector3(z.x * Mathf.Abs(s.x), z.y * Mathf.Abs(s.y)));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		internal virtual Vector2 Half => Vector2.zero;
		internal virtual float Radius => 0;

		internal Vector2 Center
		{
			get
			{
				var s = transform.lossyScale;
				return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
			}
		}

		internal bool Hits(Collider2D o)
		{
			Vector2 d = Center - o.Center, h = Half + o.Half;
			float r = Radius + o.Radius, x = Mathf.Max(Mathf.Abs(d.x) - h.x, 0), y = Mathf.Max(Mathf.Abs(d.y) - h.y, 0);
			// Overlap here ignores rotation, so a rotated BoxCollider2D is still tested as an
			// axis-aligned box, unlike Unity.
			return r > 0 ? x * x + y * y < r * r : Mathf.Abs(d.x) < h.x && Mathf.Abs(d.y) < h.y;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Radius => radius * Mathf.Abs(transform.lossyScale.x);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		internal override Vector2 Half
		{
			get
			{
				var s = transform.lossyScale;
				return new Vector2(size.x * Mathf.Abs(s.x), size.y * Mathf.Abs(s.y)) / 2;
			}
		}
	}

	public class Animator : Behaviour
	{
		public string lastTrigger;
		/// <summary>
		/// Only stores the name; no state machine reacts to it, unlike Unity's Animator.
		/// </summary>
		public void SetTrigger(string name) => lastTrigger = name;
	}

	public class AudioSource : Behaviour
	{
		public int playCount;
		/// <summary>
		/// Counts calls and plays nothing, unlike Unity, which plays the clip.
		/// </summary>
		public void Play() => playCount++;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => Engine.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.en);
		internal Bounds View => new Bounds((Vector2)transform.position, new Vector3(2 * orthographicSize * aspect, 2 * orthographicSize, 1e9f));

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}
	}
}
