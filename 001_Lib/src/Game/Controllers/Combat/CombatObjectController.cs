using Lib.Engine.Audio;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// An object of a battle: made by the CombatController for a server index, with its instance
	/// data at instances.combat.&lt;id&gt; whose "type" links to the object's type data.
	/// </summary>
	public class CombatObjectController : ObjectController, IAudioPropertyProvider
	{
		private CombatController mController;
		private uint mServerIndex;

		public CombatController Controller { get { return mController; } }

		public uint ServerIndex
		{
			get { return mServerIndex; }
			set { mServerIndex = value; }
		}

		public virtual void Init(CombatController controller, string context)
		{
			mController = controller;
			SetContext(context);
		}

		/// <summary>
		/// A sound bank asks whether the object's type data holds the value under the key.
		/// </summary>
		public virtual bool HasAudioProperty(string key, string value)
		{
			string found;
			return CurrentContext != null && CurrentContext.TryGetValue("type." + key, out found) && found == value;
		}
	}
}
