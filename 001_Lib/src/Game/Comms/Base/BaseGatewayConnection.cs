using Lib.Core.Logging;
using Lib.Engine.Comms;

namespace Game.Comms.Base
{
	/// <summary>
	/// The link to the player's base server through the gateway's base messages. Lines go out as
	/// comma-separated commands; each line that comes back goes to the messenger as its tokens
	/// (through the string table).
	/// </summary>
	public class BaseGatewayConnection : GameGatewayConnection
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(BaseGatewayConnection));

		/// <summary>The base server's ping; it answers with the same line.</summary>
		public const string PING = "#";

		private IBaseMessenger mMsg;

		public BaseGatewayConnection(GameServiceProvider gatewayComms, IBaseMessenger msg) : base(gatewayComms)
		{
			mMsg = msg;
			mGatewayProvider.OnBaseMessage += OnResponse;
		}

		public override void Dispose()
		{
			if (mGatewayProvider != null)
			{
				mGatewayProvider.OnBaseMessage -= OnResponse;
			}
			mMsg = null;
			base.Dispose();
		}

		protected override void Dispatch(string msg, int mapId = -1)
		{
			if (mMsg != null)
			{
				mMsg.DispatchBase(GetAsTokens(msg, true));
			}
		}

		private void Out(string str)
		{
			if (mGatewayProvider == null)
			{
				log.Warn("Comms have been disposed");
				return;
			}
			log.Info("SendBaseMessage ", str);
			mGatewayProvider.SendBaseMessage(str);
		}

		/// <summary>Joins the player's base; the server answers "r" and the base's lines.</summary>
		public void ConnectToBase(string userId)
		{
			Out("c," + userId);
		}

		public void SendDeviceType(string platform, string device)
		{
			Out("dev," + platform + "," + device);
		}

		/// <summary>Saves a client setting for the player; the server sends it back as "cls" later.</summary>
		public void SendClientSetting(string key, string value)
		{
			Out("cls," + key + "," + value);
		}

		/// <summary>
		/// Bookmarks a map place (map id and x, y in map units) under a name. A bookmark is the
		/// property "bookmarks.&lt;key&gt;" of the player's base, keyed by its place in user
		/// coordinates ("map,x,y", see BookmarkKey); the server confirms it with the same line.
		/// </summary>
		public void Bookmark(string name, int mapId, int x, int y, string userPos)
		{
			Out("s,bookmarks," + BookmarkKey(userPos) + "," + name);
		}

		/// <summary>Clears the bookmark of the place (its name becomes empty).</summary>
		public void RemoveBookmark(string userPos)
		{
			Out("s,bookmarks," + BookmarkKey(userPos) + ",");
		}

		/// <summary>The place "map,x,y" as a data store key: "map_x_y" (a '.' also becomes '_').</summary>
		public static string BookmarkKey(string userPos)
		{
			return userPos.Replace(',', '_').Replace('.', '_');
		}

		/// <summary>
		/// Renames the player; the server answers with the player's "name" property.
		/// </summary>
		public void ChangePlayerName(string name)
		{
			Out("name," + name);
		}

		/// <summary>
		/// Asks for the relocation's friends; the server answers with the script line
		/// "base.RelocateFriends".
		/// </summary>
		public void QueryRelocate()
		{
			Out("reloc");
		}

		/// <summary>
		/// Researches the research type; once done, the server sets its "cur" to 1.
		/// </summary>
		public void Research(string type)
		{
			Out("research," + type);
		}

		public void SetChatLanguage(string language)
		{
			Out("lang," + language);
		}

		/// <summary>
		/// Pings the base every interval seconds; an empty handle when the gateway is down.
		/// </summary>
		public RepeatingSendHandle PingRepeating(int interval)
		{
			if (mGatewayProvider == null)
			{
				return RepeatingSendHandle.Empty;
			}
			return mGatewayProvider.SendBaseMessageRepeating(PING, interval);
		}

		public void ClearRepeatingMessage(RepeatingSendHandle handle)
		{
			if (mGatewayProvider != null)
			{
				mGatewayProvider.ClearRepeatingMessage(handle);
			}
		}
	}
}
