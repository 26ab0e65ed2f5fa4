/*
 * Defers a re-layout of NGUI tables, stretches and anchors by a few frames. Reposition arms a
 * frame counter and enables the component. Update counts down, updates the tables first and then
 * the stretches and anchors, and disables itself again.
 */
using Lib.Engine.Components.GUI;
using UnityEngine;

public class TableRepositionComponent : MonoBehaviour 
{
	int mReposition = 0;

	[SerializeField]
	UITable[] SortingTables;

	[SerializeField]
	UIAnchor[] Anchors;

	[SerializeField]
	UIStretch[] Stretches;

	[SerializeField]
	int RepositionCount = 2;

	[ContextMenu("Trigger [RepositionCount] Frame Reposition")]
	public void Reposition()
	{
		mReposition = RepositionCount;
		this.enabled = true;
	}

	void Awake()
	{
		this.enabled = false;
	}

	void Update ()
	{
		// Pre-decrement: with RepositionCount 2 the work runs on the second Update, and 0 or less
		// runs it on the first.
		if (--mReposition <= 0)
		{
			if (SortingTables != null)
			{
				foreach (var table in SortingTables)
				{
					table.UpdateNow();
				}
			}

			UpdatePositionAndDisplay();
			
			this.enabled = false;
		}
	}

	void UpdatePositionAndDisplay()
	{
		if (Stretches != null)
		{	
			foreach (var stretch in Stretches)
			{
				// Each stretch and anchor is enabled before updating, so one that was switched off
				// still takes part.
				stretch.enabled = true;
				stretch.UpdateNow();
			}
		}

		if (Anchors != null)
		{
			foreach (var anchor in Anchors)
			{
				anchor.enabled = true;
				anchor.UpdateNow();
			}
		}
	}
}
