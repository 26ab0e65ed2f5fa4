/*
 * Converts between planet or sector positions and user-facing coordinates, and derives sector
 * facts from map ids, where mapId / 100 names the sector.
 */
using UnityEngine;


namespace Game.Utils
{
	public static class MetaUtils
	{
		// There's a corresponding java version of this function. Change both at the same time.
		public static Vector2 PlanetToUserCoord(Vector2 pos, float planetWidth, float planetHeight)
		{
			float x = Mathf.Clamp(pos.x, 0, planetWidth);
			float y = Mathf.Clamp(pos.y, 0, planetHeight);
			// Width maps onto 0..360 and height is flipped and divided by 10, both floored; width
			// 1000, height 500 and position (250, 120) give (90, 38).
			return new Vector2(Mathf.Floor(360 * x / planetWidth), Mathf.Floor((planetHeight - y) / 10));
		}
		
		public static Vector2 UserToPlanetCoord(Vector2 pos, float planetWidth, float planetHeight)
		{
			// No clamping or flooring here, so a round trip loses the floored fraction.
			return new Vector2(pos.x * planetWidth / 360, planetHeight - (pos.y * 10));
		}

		public static Vector2 UserToSectorCoord(Vector2 pos, float sectorWidth, float sectorHeight)
		{
			return new Vector2(pos.x * 10, sectorHeight - (pos.y * 10));
		}

		public static Vector2 SectorToUserCoord(Vector2 pos, float sectorWidth, float sectorHeight)
		{
			return new Vector2(Mathf.Floor(pos.x / 10), Mathf.Floor((sectorHeight - pos.y) / 10));
		}

		public static bool IsSectorMap(int mapId)
		{
			return mapId % 100 == 0;
		}

		public static bool IsInSameSector(int mapId1, int mapId2)
		{
			return mapId1 / 100 == mapId2 / 100;
		}
		
		public static int GetSectorMap(int mapId)
		{
			return mapId - mapId % 100;
		}

		// Sector map ids are X00 where X != 0, sector indexes are as follows
		// 100 = 0
		// 200 = 1
		// 300 = 2
		// 400 = 3
		// 500 = 4
		// 600 = 5
		// 700 = 0
		// 888 = 1
		// 999 = 2
		public static int GetSectorIndex(int mapId)
		{
			int sectorMap = GetSectorMap(mapId);
			// A sector map of zero or below, as for any id under 100, counts as 100 and gives
			// index 0.
			if(sectorMap <= 0)
				sectorMap = 100;

			int sectorIndex = (sectorMap/100 - 1) % 6;
			return sectorIndex;
		}
	}
}
