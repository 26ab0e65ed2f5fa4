#if ENABLE_DEBUG_MENU

using Game.Controllers;
using Game.Entity;
using Game.UIControllers.Fleet;
using Game.UIControllers.Galaxy;
using Game.UIControllers.ModuleEquipAndProgressDialogs;
using Lib.Core;
using Lib.Core.Logging;
using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.Utils
{
	public class DebugMenuGame : DebugMenu
	{
		#region Members

		private MetaConnectionHandle mFleetHandle;
		private MetaConnectionHandle mFullHandle;

		private static Logger log = Log.GetLoggerForClass(typeof(DebugMenuGame));
		#endregion
	}
}

#endif
