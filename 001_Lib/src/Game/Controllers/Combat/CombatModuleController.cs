using System.Collections.Generic;
using game.combat.comms;
using UnityEngine;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A module of the base in a base battle, with its components by slot. Its id is its server
	/// index; its components' ids are made from that and their index (CombatController's ID
	/// helpers). The combat view loads it through its params, as the base view does a module.
	/// </summary>
	public class CombatModuleController : CombatGridPositionalController, IModuleController
	{
		public const string HEALTH_CONTEXT = "health";

		private readonly Dictionary<string, CombatComponentController> mSlots = new Dictionary<string, CombatComponentController>();
		private float mHealth = 1f;
		private int mParticipantIndex;

		public float Health { get { return mHealth; } }

		public bool IsPlacement { get { return false; } }

		public int ParticipantIndex
		{
			get { return mParticipantIndex; }
			set { mParticipantIndex = value; }
		}

		public void EquipComponent(string slotId, CombatComponentController component)
		{
			mSlots[slotId] = component;
		}

		public CombatComponentController GetComponentByServerIndex(uint index)
		{
			uint moduleIndex;
			if (!uint.TryParse(Id, out moduleIndex))
			{
				return null;
			}
			return Controller.FindObj<CombatComponentController>(Controller.GetComponentModuleInstanceId(moduleIndex, index).ToString());
		}

		/// <summary>
		/// Takes the health and the grid cell, and hands each component its part of the state.
		/// </summary>
		public void ProcessState(ModuleState state)
		{
			if (state.gridXSpecified && state.gridYSpecified)
			{
				GridPos = new Vector2(state.gridX, state.gridY);
			}
			if (state.entity == null)
			{
				return;
			}
			if (state.entity.healthSpecified)
			{
				mHealth = state.entity.health;
				CurrentContext[HEALTH_CONTEXT] = mHealth;
			}
			foreach (ComponentState componentState in state.entity.components)
			{
				CombatComponentController component = GetComponentByServerIndex(componentState.index);
				if (component != null)
				{
					component.ProcessState(componentState);
				}
			}
		}

		public void Update(uint currTime, uint dt)
		{
		}
	}
}
