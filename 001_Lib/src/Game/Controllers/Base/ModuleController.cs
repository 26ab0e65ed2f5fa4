using System;
using Game.Controllers.Base.ModuleStates;
using Lib.Engine.GameData;

namespace Game.Controllers.Base
{
	/// <summary>
	/// A module of the player's base. Events for it come as tokens: "&lt;kind&gt;.&lt;id&gt;.&lt;event&gt;".
	/// </summary>
	public class ModuleController : ObjectController, IModuleController, IGridPositionableController
	{
		private bool mIsPlacement;
		private string mContextMenuState = "normal";
		private string mBuildQueue;

		public event Action OnContextMenuStateChange;
		public event Action OnDisposed;

		public bool IsPlacement { get { return mIsPlacement; } }

		/// <summary>
		/// At its type's top level ("level" reaching "type.maxLevel").
		/// </summary>
		public bool IsMaxLevel
		{
			get { return CurrentContext.GetValueOrElse("level", 0) >= CurrentContext.GetValueOrElse("type.maxLevel", 0); }
		}

		private UnityEngine.Vector2 mGridSize;

		/// <summary>
		/// The module's cell and turn, from its instance data ("x", "y", "rot").
		/// </summary>
		public UnityEngine.Vector2 GridPos
		{
			get { return new UnityEngine.Vector2(CurrentContext.GetValueOrElse("x", 0), CurrentContext.GetValueOrElse("y", 0)); }
			set { CurrentContext["x"] = (int)value.x; CurrentContext["y"] = (int)value.y; }
		}

		public int GridRot
		{
			get { return CurrentContext.GetValueOrElse("rot", 0); }
			set { CurrentContext["rot"] = value; }
		}

		/// <summary>
		/// The footprint in cells: one set, else the type's "gridSize" for the turn ("WxH" a turn,
		/// comma separated), else 1x1.
		/// </summary>
		public UnityEngine.Vector2 GridSize
		{
			get
			{
				if (mGridSize.x > 0f)
				{
					return mGridSize;
				}
				string gridSize = CurrentContext["type.gridSize"] as string;
				string[] turns = string.IsNullOrEmpty(gridSize) ? null : gridSize.Split(',');
				if (turns == null || GridRot >= turns.Length)
				{
					return UnityEngine.Vector2.one;
				}
				string[] size = turns[GridRot].Split('x');
				return new UnityEngine.Vector2(float.Parse(size[0]), float.Parse(size[1]));
			}
			set { mGridSize = value; }
		}

		/// <summary>
		/// Returns whether the event was handled; a plain module handles none.
		/// </summary>
		public virtual bool DispatchEvent(string[] tokens)
		{
			return false;
		}

		/// <summary>
		/// The state its context menu shows: "normal", "normalmax" at the top level, or a state of
		/// work in it (such as "building").
		/// </summary>
		public string GetCurrentContextMenuState()
		{
			return mContextMenuState;
		}

		public void SetContextMenuState(string state)
		{
			mContextMenuState = state;
			if (OnContextMenuStateChange != null)
			{
				OnContextMenuStateChange();
			}
		}

		/// <summary>
		/// The server set the module's "build.queue" (after its "build.timeLeft"): a queue starts a
		/// construction in it on the base, its context menu "building"; an empty one ends the
		/// construction running.
		/// </summary>
		public void SetBuildQueue(BaseController baseControl, string queue)
		{
			if (!string.IsNullOrEmpty(queue))
			{
				mBuildQueue = queue;
				SetContextMenuState("building");
				baseControl.StartConstruction(this, new ProgressState(), queue);
			}
			else if (mBuildQueue != null)
			{
				string ended = mBuildQueue;
				mBuildQueue = null;
				SetContextMenuState(IsMaxLevel ? "normalmax" : "normal");
				baseControl.StopConstruction(this, ended);
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			if (OnDisposed != null)
			{
				OnDisposed();
			}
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
