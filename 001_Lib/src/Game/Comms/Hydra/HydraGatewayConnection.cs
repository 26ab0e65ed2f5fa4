using Lib.Core.Logging;

namespace Game.Comms.Hydra
{
	/// <summary>
	/// The link to the hydra task service through the gateway's hydra messages. An answer line
	/// starts with its task type: "chat" and "alliance" lines go to their dispatchers (without the
	/// task type), any other line to the base proxy.
	/// </summary>
	public class HydraGatewayConnection : GameGatewayConnection
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(HydraGatewayConnection));

		public const string TASK_CHAT = "chat";
		public const string TASK_ALLIANCE = "alliance";

		private IHydraMessenger mMsg;

		public HydraGatewayConnection(GameServiceProvider gatewayComms, IHydraMessenger msg) : base(gatewayComms)
		{
			mMsg = msg;
			mGatewayProvider.OnHydraMessage += OnResponse;
		}

		public override void Dispose()
		{
			if (mGatewayProvider != null)
			{
				mGatewayProvider.OnHydraMessage -= OnResponse;
			}
			mMsg = null;
			base.Dispose();
		}

		protected override void Dispatch(string msg, int mapId = -1)
		{
			// "*" is the base class's note that the gateway authenticated.
			if (mMsg == null || msg == "*")
			{
				return;
			}
			int comma = msg.IndexOf(',');
			string task = comma < 0 ? msg : msg.Substring(0, comma);
			string rest = comma < 0 ? string.Empty : msg.Substring(comma + 1);
			switch (task)
			{
				case TASK_CHAT: mMsg.DispatchChat(rest); break;
				case TASK_ALLIANCE: mMsg.DispatchAlliance(rest); break;
				default: mMsg.DispatchBProxy(msg); break;
			}
		}
	}
}
