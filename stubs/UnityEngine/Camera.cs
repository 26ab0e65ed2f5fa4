// Stands in for UnityEngine.Camera and Screen: an orthographic camera looking along its forward (+z unturned) at the xy plane,
// enough for the viewport-to-world mapping the code asks for; Screen has a settable size and full-screen flag.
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
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		/// <summary>The orthographic projection of the camera's size, aspect and clip planes.</summary>
		public Matrix4x4 projectionMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.identity;
				m.m00 = 1f / (orthographicSize * aspect);
				m.m11 = 1f / orthographicSize;
				m.m22 = -2f / (farClipPlane - nearClipPlane);
				m.m23 = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				return m;
			}
		}

		/// <summary>World to camera space: a move by -position, with z turned to look down -z.</summary>
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 m = transform.worldToLocalMatrix;
				m.m20 = -m.m20; m.m21 = -m.m21; m.m22 = -m.m22; m.m23 = -m.m23;
				return m;
			}
		}

		/// <summary>A world point to screen pixels (the inverse of ScreenToWorldPoint); z is the depth.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float h = orthographicSize * 2f;
			float w = h * aspect;
			return new Vector3(((position.x - p.x) / w + 0.5f) * Screen.width, ((position.y - p.y) / h + 0.5f) * Screen.height, position.z - p.z);
		}

		/// <summary>The ray from the viewport point along the camera's facing (parallel rays: orthographic).</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			return new Ray(ViewportToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
		}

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
		public static bool fullScreen;
		public static int sleepTimeout;
		/// <summary>0: the stand-in's screen reports no density, as some devices don't.</summary>
		public static float dpi;
	}
}
