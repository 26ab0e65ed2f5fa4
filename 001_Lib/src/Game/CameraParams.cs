namespace Game
{
	/// <summary>
	/// A view camera's zoom range: orthographic sizes from zoomed in to zoomed out, and the zoom
	/// (0 in, 1 out) it starts at.
	/// </summary>
	[System.Serializable]
	public class CameraParams
	{
		public float SizeZoomIn = 500f;
		public float SizeZoomOut = 2000f;
		public float StartZoom = 0.5f;
	}
}
