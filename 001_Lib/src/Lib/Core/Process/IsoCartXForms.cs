using UnityEngine;

namespace Lib.Core.Process
{
	/// <summary>
	/// Transforms between server (grid) coordinates and the isometric view: one server unit is
	/// one tile, and the view's tilt shortens the y axis by the sine of the view angle.
	/// </summary>
	public class IsoCartXForms
	{
		public float mGlobalTileSize;
		public float ViewAngleSin;

		/// <param name="viewAngle">Tilt of the view in degrees; 90 looks straight down.</param>
		public IsoCartXForms(float tileSize, float viewAngle)
		{
			mGlobalTileSize = tileSize;
			ViewAngleSin = Mathf.Sin(viewAngle * Mathf.Deg2Rad);
		}

		public Vector2 serverToIsoCoords(Vector2 server)
		{
			return new Vector2(server.x * mGlobalTileSize, server.y * mGlobalTileSize * ViewAngleSin);
		}

		public Vector2 serverToIsoCoords(float x, float y)
		{
			return serverToIsoCoords(new Vector2(x, y));
		}
	}
}
