// Stand-in for the Unity engine: 2D colliders as boxes and the body that owns them. The Engine's
// physics step finds the boxes that meet and sends the trigger and collision messages; bodies are
// not moved by physics.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2 (1, 1);
		public Vector2 offset;
		public bool isTrigger;

		internal Vector2 center {
			get { return new Vector2 (transform.position.x + offset.x, transform.position.y + offset.y); }
		}

		/// <summary>
		/// The Rigidbody2D on this object or the nearest parent; null for a static collider.
		/// </summary>
		internal Rigidbody2D body {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody2D rb = t.GetComponent<Rigidbody2D> ();
					if (rb != null) {
						return rb;
					}
				}
				return null;
			}
		}

		public bool OverlapPoint (Vector2 point)
		{
			Vector2 c = center;
			return System.Math.Abs (point.x - c.x) <= size.x / 2 && System.Math.Abs (point.y - c.y) <= size.y / 2;
		}

		internal bool Overlaps (Collider2D other)
		{
			Vector2 a = center, b = other.center;
			return System.Math.Abs (a.x - b.x) < (size.x + other.size.x) / 2 && System.Math.Abs (a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public class PolygonCollider2D : Collider2D
	{
	}

	public class Rigidbody2D : Component
	{
	}

	public class Collision2D
	{
		public Collider2D collider { get; }

		internal Collision2D (Collider2D collider)
		{
			this.collider = collider;
		}
	}
}
