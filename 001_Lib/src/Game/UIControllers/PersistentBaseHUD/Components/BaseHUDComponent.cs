using Game.Entity;
using UnityEngine;

namespace Game.UIControllers.PersistentBaseHUD.Components
{
	/// <summary>
	/// The base of the persistent HUD's parts. On Start it runs Init, takes the current view's
	/// state, then hears from the root view of every view switch (OnViewSwitch) and of the base
	/// going into or out of combat (OnBaseCombat) until it is destroyed. A part made once the base's data is in (the HUD comes
	/// with the base view) hears of it on Start.
	/// </summary>
	public class BaseHUDComponent : MonoBehaviour
	{
		protected virtual void Start()
		{
			Init();
			RootView.Inst.OnViewSwitch += OnViewSwitch;
			RootView.Inst.OnBaseCombat += OnBaseCombat;
			// The view the part is made in switched before it heard: it starts in that view's state.
			if (RootView.Inst.CurrentView != null)
			{
				OnViewSwitch(RootView.Inst.CurrentViewType);
			}
			RefreshFullscreenButtonState();
			if (RootView.Inst.BaseControl != null && RootView.Inst.BaseControl.InitialDataLoaded)
			{
				OnInitialBaseDataLoaded(true);
			}
		}

		public virtual void Init()
		{
		}

		public virtual void OnDestroy()
		{
			RootView.Inst.OnViewSwitch -= OnViewSwitch;
			RootView.Inst.OnBaseCombat -= OnBaseCombat;
		}

		public virtual void OnViewSwitch(RootView.ViewType viewType)
		{
		}

		public virtual void OnBaseCombat(bool isBaseCombat)
		{
		}

		/// <summary>
		/// Called once the base's first data has come (the full state, or a part of it).
		/// </summary>
		protected virtual void OnInitialBaseDataLoaded(bool isFullState)
		{
		}

		/// <summary>
		/// Brings the full-screen button in line with the screen.
		/// </summary>
		public virtual void RefreshFullscreenButtonState()
		{
		}
	}
}
