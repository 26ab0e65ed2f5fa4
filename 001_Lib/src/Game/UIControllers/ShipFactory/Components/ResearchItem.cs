using System;
using Game.Entity;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.ShipFactory.Components
{
	/// <summary>
	/// The one research a hull still needs: its name, and a button that asks the base server to
	/// research it. Every research item tells the static OnResearchStarted when started and
	/// OnResearchComplete when the research it shows is done ("cur" 1 in its data).
	/// </summary>
	public class ResearchItem : MonoBehaviour
	{
		public static event Action OnResearchStarted;
		public static event Action OnResearchComplete;

		[SerializeField]
		private UILabel mName = null;

		private string mPath;
		private bool mDone;

		/// <summary>
		/// Shows the research at the data store path (from the root, '/' first).
		/// </summary>
		public void Init(string path)
		{
			mPath = path;
			mDone = IsDone();
			if (mName != null)
			{
				mName.text = Context.Root.Process("[" + path + ".name]");
			}
		}

		public void OnResearchPressed()
		{
			RootView.Inst.BaseComms.Research(Context.Root.GetValueOrElse(mPath.TrimStart('/') + ".type", string.Empty));
			if (OnResearchStarted != null)
			{
				OnResearchStarted();
			}
		}

		private bool IsDone()
		{
			return Context.Root.GetValueOrElse(mPath.TrimStart('/') + ".cur", 0) == 1;
		}

		private void Update()
		{
			if (mPath != null && !mDone && IsDone())
			{
				mDone = true;
				if (OnResearchComplete != null)
				{
					OnResearchComplete();
				}
			}
		}
	}
}
