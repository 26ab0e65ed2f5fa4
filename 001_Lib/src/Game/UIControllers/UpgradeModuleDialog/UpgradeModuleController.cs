using Game.UIControllers.UpgradeModuleDialog.Components;
using Game.Comms;
using Game.Controllers.Base;
using Lib.Engine.Entity.UI.UIManagement;
using Game.Entity;
using UnityEngine;
using Lib.Engine;
using Lib.Engine.Components;
using Game.Descriptor;
using Lib.Core.Utils;
using Game.Utils;

namespace Game.UIControllers.UpgradeModuleDialog
{
	/// <summary>
	/// Some componenents of this upgrade dialog follow a strict naming convention and can be automatically populated.
	/// This saves us a lot of code writing at the expense of constraints in naming structure.
	/// </summary>
	/// <remarks>
	/// Automatically populated members:(type) {naming convention}
	/// 
	///		UpgradeCostPanel (UpgradeCostPanel) {mCostPanel}
	///		UpgradeMissionPanel (UpgradeMissionPanel) {mMisPanel}
	///		UpgradeReqsPanel (UpgradeReqsPanel) {mReqsPanel}
	///		UpgradeStatsPanel (UpgradeStatsPanel) {mStatsPanel}
	/// 
	/// Note that because we can calculate nearly everything we need from the _CON and 'mController', there is no need to 
	///	attach the target module or module level in higher-level scripts. Simply assign a 'MODULE' context to the 'mDialogCon' and initialize
	/// this controller.
	/// </remarks>
	public class UpgradeModuleController : DialogController
	{
		#region Members

		// Automatically populated members		
		public UpgradeCostPanel mCostPanel;
		/// <summary>
		/// These panel fields are filled by naming convention; renaming one stops it being
		/// populated and leaves it null.
		/// </summary>
		public UpgradeStatsPanel mStatsPanel;
		public UpgradeReqsPanel mReqsPanel;				[SerializeField] private UpgradeMissionPanel mMisPanel;

		// Other members
		public ContextPathComponent mPathComponent;
		public GameObject mIconContainer;

		//Prefabs
		public GameObject CanUpgradeContainer;
		public GameObject MaxUpgradeContainer;
		
		// Controller
		private ModuleController mController;

		#endregion

		#region Methods
		/// <summary>
		/// Initializes this upgrade dialog.  Pass in the module controller we want to upgrade.  All the components in this
		/// controller will read from the controller for their information.
		/// </summary>
		/// <param name="controller">Module controller to access information relevant to the upgrade system</param>
		public void InitUpgrade(ModuleController controller)
		{
			// Stored before the panels run so that FullContextStr below reads from this
			// controller.
			mController = controller;

			// Exactly one of the two containers is ever active, so a max-level module never shows
			// upgrade controls.
			if(controller.IsMaxLevel)
			{
				NGUITools.SetActive(CanUpgradeContainer,false);
				NGUITools.SetActive(MaxUpgradeContainer,true);
			}
			else
			{
				NGUITools.SetActive(CanUpgradeContainer,true);
				NGUITools.SetActive(MaxUpgradeContainer,false);
			}
				

			// Set our path component for localisation
			if (mPathComponent != null) 
				mPathComponent.Path = mController.FullContextStr;

			// Set up all exposed components
			if (mCostPanel != null) 
				mCostPanel.InitUpgradeCostPanel(controller);

			// Every panel is optional; a missing one is skipped rather than failing the whole
			// dialog.
			if (mStatsPanel != null) 
				mStatsPanel.InitUpgradeStatsPanel(controller);

			if (mReqsPanel != null) 
				mReqsPanel.InitUpgradeReqsPanel(controller);			

			if (mMisPanel != null) 
				mMisPanel.InitUpgradeMissionPanel(controller);		
		}

		/// <summary>
		/// Used by the UI to close the panel, available here to all derived classes
		/// </summary>
		public void OnCloseClicked()
		{

			// Inherited close; derived dialogs reuse this handler from their UI bindings.
			Close();
		}

		#endregion
	}
}
