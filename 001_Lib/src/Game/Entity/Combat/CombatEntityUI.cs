using Lib.Core.Process;
using UnityEngine;

namespace Game.Entity.Combat
{
	/// <summary>
	/// The health bar shown under a battle object: its owner's side, where it stands, its health
	/// and fuel (0 to 1), and whether it is shown.
	/// </summary>
	public class CombatEntityUI : Disposable
	{
		public enum CombatEntityType
		{
			Player,
			Enemy,
		}

		public CombatEntityType EntityType;
		public bool Visible;
		public Vector2 Pos;
		public float Health = 1f;
		public float Fuel = 1f;

		public void Init()
		{
			Visible = true;
		}

		public void SetPos(Vector2 pos)
		{
			Pos = pos;
		}

		public void UpdateHealth(float health, float fuel)
		{
			Health = Mathf.Clamp01(health);
			Fuel = Mathf.Clamp01(fuel);
		}
	}
}
