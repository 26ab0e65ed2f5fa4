using System.Collections.Generic;
using Game.Controllers.Combat;
using Game.Utils;
using Game.Visual;
using UnityEngine;

namespace Game.Entity.Combat
{
	/// <summary>
	/// A ship of a battle: it follows its controller's place, shows a Striker for each striker
	/// squadron its controller launches and keeps the fire arc of each of its weapons.
	/// </summary>
	public class Ship : BattleObject, ICombatEntity
	{
		public static bool sShipDebugging = false;

		private readonly Dictionary<CombatStrickerController, Striker> mStrikers = new Dictionary<CombatStrickerController, Striker>();
		private readonly List<FireArc> mFireArcs = new List<FireArc>();

		public CombatShipController ShipController { get { return Controller as CombatShipController; } }
		public bool HasEscaped { get { return ShipController != null && ShipController.HasEscaped; } }
		public ICollection<Striker> Strikers { get { return mStrikers.Values; } }

		/// <summary>
		/// The fire arcs of the ship's weapons, in the order of its components, as of the last update.
		/// </summary>
		public List<FireArc> FireArcs { get { return mFireArcs; } }

		/// <summary>
		/// The squadrons launch from the ship; the stand-in ships have no slot offsets.
		/// </summary>
		public Vector3 GetWeaponSlotPosition(string key)
		{
			return new Vector3(Pos.x, Pos.y, 0f);
		}

		public Vector2 GetServerPos() { return ShipController.Position; }
		public float GetServerRotation() { return (float)System.Math.Atan2(ShipController.Rotation.y, ShipController.Rotation.x); }
		public float GetServerRadius() { float r; return ShipController.CurrentContext != null && ShipController.CurrentContext.TryGetValue("type.radius", out r) ? r : 0f; }

		public void Update(float dt)
		{
			UpdatePosition();
			if (ShipController == null)
			{
				return;
			}
			List<CombatShipComponentController> weapons = ShipController.Components;
			for (int i = 0; weapons != null && i < weapons.Count; i++)
			{
				if (mFireArcs.Count <= i)
				{
					mFireArcs.Add(new FireArc());
				}
				mFireArcs[i].Init(this, weapons[i]);
			}
			foreach (CombatStrickerController sc in ShipController.Strikers)
			{
				Striker striker;
				if (!mStrikers.TryGetValue(sc, out striker))
				{
					striker = new Striker();
					striker.Init(sc, this);
					mStrikers[sc] = striker;
				}
				striker.Update(dt, 0f);
			}
		}

		public override void Dispose()
		{
			foreach (Striker striker in mStrikers.Values)
			{
				striker.Dispose();
			}
			mStrikers.Clear();
			base.Dispose();
		}
	}
}
