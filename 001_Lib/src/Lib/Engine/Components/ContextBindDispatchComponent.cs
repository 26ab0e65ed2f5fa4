namespace Lib.Engine.Components
{
	using System;
	using UnityEngine;
	using Lib.Engine.GameData;

	/// <summary>
	/// Binds the data store values that its bind string names (set in the prefab or by code) and
	/// tells OnBindUpdate, with the bound context, whenever one of them changes.
	/// </summary>
	public class ContextBindDispatchComponent : ContextBindComponent
	{
		[SerializeField]
		private string mBindString = string.Empty;

		public event Action<Context> OnBindUpdate;

		public void SetBindString(string bindString)
		{
			mBindString = bindString;
			ForceFullRebind();
		}

		public override string GetBindString()
		{
			return mBindString;
		}

		protected override void UpdateValue(Context context)
		{
			if (OnBindUpdate != null)
			{
				OnBindUpdate(context);
			}
		}
	}
}
