// Stand-in for the Unity engine: an orthographic Camera that maps screen points to world points
// through its viewport rect. It renders nothing.
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);
		public float depth;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor;
		public int cullingMask = -1;

		Rect Pixels ()
		{
			return new Rect (rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		}

		/// <summary>
		/// Ignores the camera's rotation and always maps as orthographic, unlike Unity, which uses
		/// the full transform and projection.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			Rect p = Pixels ();
			Vector3 c = transform.position;
			float halfWidth = orthographicSize * p.width / p.height;
			return new Vector3 (c.x + ((position.x - p.x) / p.width * 2 - 1) * halfWidth, c.y + ((position.y - p.y) / p.height * 2 - 1) * orthographicSize, c.z + position.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Rect p = Pixels ();
			Vector3 c = transform.position;
			float halfWidth = orthographicSize * p.width / p.height;
			return new Vector3 (p.x + ((position.x - c.x) / halfWidth + 1) / 2 * p.width, p.y + ((position.y - c.y) / orthographicSize + 1) / 2 * p.height, position.z - c.z);
		}
	}
}
