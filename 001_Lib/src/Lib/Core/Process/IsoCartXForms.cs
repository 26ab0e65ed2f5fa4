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

		/// <summary>
		/// The view length of a server length along the direction (dx, dy).
		/// </summary>
		public float serverToIsoLength(float dx, float dy, float length)
		{
			return serverToIsoCoords(dx * length, dy * length).magnitude;
		}

		/// <summary>
		/// Cartesian coordinates (server units times the tile size) to the view.
		/// </summary>
		public Vector2 cartToIso(Vector2 cart)
		{
			return new Vector2(cart.x, cart.y * ViewAngleSin);
		}

		public Vector2 cartToIsoCoords(float x, float y)
		{
			return cartToIso(new Vector2(x, y));
		}

		/// <summary>
		/// The view position of the centre of a footprint of width by height cells at the grid cell.
		/// </summary>
		public Vector2 cartGridToIsoCellCenter(Vector2 gridPos, float width, float height)
		{
			return cartToIso(new Vector2((gridPos.x + width * 0.5f) * mGlobalTileSize, (gridPos.y + height * 0.5f) * mGlobalTileSize));
		}
	}
}
