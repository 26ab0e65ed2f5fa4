using System;
using Lib.Engine.GameData;

namespace Game.Controllers.Base
{
	/// <summary>
	/// The player's info in the base (name, level, protection, ...): each property the server sets
	/// is written to its context and told to the listeners; a new "name" and a new "xp" or
	/// "nextLevelXp" are told on their own too.
	/// </summary>
	public class BasePlayerInfoController : BaseObjectController
	{
		public event Action<string, object> OnBaseProperty;
		public event Action<string> OnNameChanged;
		public event Action<float> OnXPtoNextLevelUpdated;

		/// <summary>
		/// The XP still needed for the next level.
		/// </summary>
		public float XPtoNextLevel
		{
			get { return CurrentContext.GetValueOrElse("nextLevelXp", 0) - CurrentContext.GetValueOrElse("xp", 0); }
		}

		public void OnBasePropertySet(string name, object value)
		{
			CurrentContext[name] = value;
			if (OnBaseProperty != null)
			{
				OnBaseProperty(name, value);
			}
			if (name == "name" && OnNameChanged != null)
			{
				OnNameChanged(value as string);
			}
			if ((name == "xp" || name == "nextLevelXp") && OnXPtoNextLevelUpdated != null)
			{
				OnXPtoNextLevelUpdated(XPtoNextLevel);
			}
		}
	}
}
