// Stands in for UnityEngine.Camera and Screen: an orthographic camera looking down -z at the xy plane,
// enough for the viewport-to-world mapping the code asks for; Screen has a settable size.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main;
		public float orthographicSize = 5f;
		public bool orthographic = true;
		public float aspect = 16f / 9f;
		public RenderTexture targetTexture;
		public int cullingMask = -1;

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float h = orthographicSize * 2f;
			float w = h * aspect;
			return new Vector3(p.x + (position.x - 0.5f) * w, p.y + (position.y - 0.5f) * h, p.z + position.z);
		}

		/// <summary>A screen pixel position (Screen.width by Screen.height) to the world.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}
}
