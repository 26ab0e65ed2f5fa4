using System.Collections.Generic;
using Game.Entity.Base;
using Lib.Core.Process;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The base's power lines: each bonus node powers the modules whose cell lies within the
	/// powered distance (in cells, along either axis) of its own, and a line runs from the node's
	/// centre to each of them. The lines are rebuilt on the update after a refresh is asked for.
	/// </summary>
	public class PowerGrid : Disposable
	{
		public const int DEFAULT_POWERED_DISTANCE = 5;

		public struct Line
		{
			public BonusNode From;
			public Module To;
			public Vector2 Start;
			public Vector2 End;
		}

		private readonly IsoCartXForms mIso;
		private readonly List<Line> mLines = new List<Line>();
		private int mPoweredDistance = DEFAULT_POWERED_DISTANCE;
		private bool mRefresh;

		public PowerGrid(float tileSize, float viewAngle)
		{
			mIso = new IsoCartXForms(tileSize, viewAngle);
		}

		public List<Line> Lines { get { return mLines; } }

		public void SetPoweredDistance(int distance)
		{
			mPoweredDistance = distance;
			mRefresh = true;
		}

		public void RequestRefresh()
		{
			mRefresh = true;
		}

		public void Update(List<Module> modules, List<BonusNode> bonusNodes, float dt)
		{
			if (!mRefresh || modules == null || bonusNodes == null)
			{
				return;
			}
			mRefresh = false;
			mLines.Clear();
			foreach (BonusNode node in bonusNodes)
			{
				foreach (Module module in modules)
				{
					Vector2 d = module.GridPos - node.GridPos;
					if (Mathf.Abs(d.x) <= mPoweredDistance && Mathf.Abs(d.y) <= mPoweredDistance)
					{
						mLines.Add(new Line
						{
							From = node,
							To = module,
							Start = mIso.cartGridToIsoCellCenter(node.GridPos, node.GridSize.x, node.GridSize.y),
							End = mIso.cartGridToIsoCellCenter(module.GridPos, module.GridSize.x, module.GridSize.y),
						});
					}
				}
			}
		}

		public override void Dispose()
		{
			mLines.Clear();
			base.Dispose();
		}
	}
}
