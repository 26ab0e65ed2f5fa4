namespace Game.Comms.Hydra
{
	/// <summary>
	/// Takes the hydra (task service) lines by their task: chat, alliance, and the rest as base
	/// proxy lines.
	/// </summary>
	public interface IHydraMessenger
	{
		void DispatchChat(string command);
		void DispatchAlliance(string command);
		void DispatchBProxy(string msg);
	}
}
