namespace Game.Controllers.Base
{
	/// <summary>
	/// A module of the player's base. Events for it come as tokens: "&lt;kind&gt;.&lt;id&gt;.&lt;event&gt;".
	/// </summary>
	public class ModuleController : ObjectController, IModuleController
	{
		private bool mIsPlacement;

		public bool IsPlacement { get { return mIsPlacement; } }

		/// <summary>
		/// Returns whether the event was handled; a plain module handles none.
		/// </summary>
		public virtual bool DispatchEvent(string[] tokens)
		{
			return false;
		}

		/// <summary>
		/// Applies the module's range boost for the weapon category (type data
		/// "rangeBoost_&lt;category&gt;", a fraction) to the ranges: 0.25 makes 400 into 500.
		/// </summary>
		public void CalculateRange(string boostCategory, ref float rangeMin, ref float rangeMax)
		{
			float boost;
			if (CurrentContext != null && CurrentContext.TryGetValue("type.rangeBoost_" + boostCategory, out boost))
			{
				rangeMin *= 1f + boost;
				rangeMax *= 1f + boost;
			}
		}
	}
}
