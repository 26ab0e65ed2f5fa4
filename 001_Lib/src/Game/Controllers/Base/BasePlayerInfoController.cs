using System;

namespace Game.Controllers.Base
{
	/// <summary>
	/// The player's info in the base (name, level, protection, ...): each property the server sets
	/// is written to its context and told to the listeners.
	/// </summary>
	public class BasePlayerInfoController : BaseObjectController
	{
		public event Action<string, object> OnBaseProperty;

		public void OnBasePropertySet(string name, object value)
		{
			CurrentContext[name] = value;
			if (OnBaseProperty != null)
			{
				OnBaseProperty(name, value);
			}
		}
	}
}
