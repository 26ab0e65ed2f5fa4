using System;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Entity.Combat;
using Lib.Core.Process;
using Lib.Engine.Graphics;

namespace Game.Entity.Base
{
	/// <summary>
	/// A module of the base; it has its display once it is initialised. Its battle UI (health,
	/// range) is shown only in battle. A module whose type names a mining arm direction
	/// ("miningArm") has the view's arm of that direction, reaching from its centre one tile out.
	/// It goes from the view when its controller does (such as a minefield that went off). In
	/// battle it is a target at its cells' centre (one server unit a cell).
	/// </summary>
	public class Module : BaseObject, ICombatEntity
	{
		private bool mHasDisplay;
		private GfxShape mMiningArm;

		public bool HasDisplay { get { return mHasDisplay; } }
		public bool CombatUIVisible { get; private set; }
		public GfxShape MiningArm { get { return mMiningArm; } }

		/// <summary>
		/// Whether the player is moving the module to another place of the base.
		/// </summary>
		public bool IsMoving { get; set; }

		public override void Init()
		{
			base.Init();
			string arm = CurrentContext == null ? null : CurrentContext["type.miningArm"] as string;
			if (View != null && !string.IsNullOrEmpty(arm))
			{
				MiningArmDirection direction = (MiningArmDirection)Enum.Parse(typeof(MiningArmDirection), arm);
				mMiningArm = View.CloneMiningArmShape(direction, true);
				if (mMiningArm != null)
				{
					float tile = View.Iso.mGlobalTileSize;
					bool left = direction == MiningArmDirection.LeftBottom || direction == MiningArmDirection.LeftTop;
					bool top = direction == MiningArmDirection.LeftTop || direction == MiningArmDirection.RightTop;
					mMiningArm.SetLine(Pos.x, Pos.y, Pos.x + (left ? -tile : tile), Pos.y + (top ? tile : -tile));
				}
			}
			mHasDisplay = true;
		}

		public override void InitController(ObjectController controller)
		{
			base.InitController(controller);
			ModuleController module = controller as ModuleController;
			if (module != null)
			{
				module.OnDisposed += Dispose;
			}
		}

		public UnityEngine.Vector2 GetServerPos() { return GridPos + GridSize * 0.5f; }
		public float GetServerRotation() { return 0f; }
		public float GetServerRadius() { return GridSize.x * 0.5f; }

		public void SetCombatUIVisibility(bool visible)
		{
			CombatUIVisible = visible;
		}

		public override void Dispose()
		{
			ModuleController module = Controller as ModuleController;
			if (module != null)
			{
				module.OnDisposed -= Dispose;
			}
			Disposable.SafeDispose(ref mMiningArm);
			base.Dispose();
		}
	}
}
