using Game.Comms.Framework;
using Game.Utils;
using Lib.Core.Logging;
using Lib.Core.Utils;
using UnityEngine;

namespace Game.Entity
{
	/// <summary>
	/// The root of the game's views. So far it holds what the chat asks of it: which meta maps
	/// exist and the request to view a map at given coordinates.
	/// </summary>
	public class RootView : Singleton<RootView>
	{
		private static Logger log = Log.GetLoggerForClass(typeof(RootView));

		/// <summary>
		/// Meta map ids have three digits: sector X00 (X from 1 to 9) and its planets X01 to X99.
		/// </summary>
		private const int MIN_META_MAP_ID = 100;
		private const int MAX_META_MAP_ID = 999;

		private int mMetaMapId = -1;
		private Vector2 mMetaCoords;

		/// <summary>
		/// The framework link that Game makes and hands to the root view with the other comms.
		/// </summary>
		public FrameworkGatewayConnection FrameworkComms { get; set; }

		public bool IsValidMetaMapId(int mapId)
		{
			return mapId >= MIN_META_MAP_ID && mapId <= MAX_META_MAP_ID;
		}

		/// <summary>
		/// Asks for the sector or planet view of the map, centred on the given user coordinates.
		/// </summary>
		public void NavigateToMetaViewCoords(int mapId, Vector2 coords)
		{
			log.Info("NavigateToMetaViewCoords: ", mapId, MetaUtils.IsSectorMap(mapId) ? " (sector) " : " (planet) ", coords);
			mMetaMapId = mapId;
			mMetaCoords = coords;
		}

		/// <summary>
		/// The map last navigated to, -1 for none, and the coordinates asked for on it.
		/// </summary>
		public int MetaMapId { get { return mMetaMapId; } }
		public Vector2 MetaCoords { get { return mMetaCoords; } }

		public enum TutorialStateType
		{
			None,
			Active
		}

		/// <summary>
		/// The view shown now (a CombatView during a battle), and what the battle was asked with.
		/// </summary>
		public object CurrentView { get; set; }
		public CombatParams CombatParams { get; set; } = new CombatParams();
		public string CurrBattleIDShort { get; set; }
		public TutorialStateType TutorialState { get; set; }
	}
}
