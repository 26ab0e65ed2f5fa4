using Game.UIControllers;
using Lib.Core.Utils;
using Lib.Engine.GameData;

namespace Game.Script
{
	/// <summary>
	/// The script functions for the player's base, registered with ScriptManager.
	/// </summary>
	public class ScriptFunctionBaseLibrary
	{
		/// <summary>
		/// The server's answer to the relocation query: "id,name,level,location" for each friend, put
		/// in the data store ("dialog.relocate" friendIds and friendsList) for the friend picker,
		/// which it opens.
		/// </summary>
		public void RelocateFriends(string[] args)
		{
			Context relocate = Context.Root.Get("dialog.relocate");
			relocate.ClearData("friendsList");
			string[] ids = new string[args.Length / 4];
			for (int i = 0; i < ids.Length; i++)
			{
				ids[i] = args[i * 4];
				Context friend = relocate.Get("friendsList." + ids[i]);
				friend["name"] = args[i * 4 + 1];
				friend["level"] = args[i * 4 + 2];
				friend["location"] = args[i * 4 + 3];
			}
			relocate["friendIds"] = string.Join(",", ids);
			Singleton<GameEventManager>.Inst.SpawnRelocationFriends();
		}
	}
}
