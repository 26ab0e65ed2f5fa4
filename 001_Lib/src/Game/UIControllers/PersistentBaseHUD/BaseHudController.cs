using System.Collections.Generic;
using Game.UIControllers.PersistentBaseHUD.Components;
using UnityEngine;

namespace Game.UIControllers.PersistentBaseHUD
{
	/// <summary>
	/// The persistent HUD: its parts hang under one child object a screen anchor, named after the
	/// anchor ("TopLeft", ...).
	/// </summary>
	public class BaseHudController : MonoBehaviour
	{
		public enum AnchorPoint
		{
			TopLeft,
			TopCentre,
			TopRight,
			BottomLeft,
			BottomRight,
		}

		/// <summary>
		/// The HUD parts under the anchor, shown or not; none when the HUD has no such anchor.
		/// </summary>
		public List<BaseHUDComponent> GetComponentsByAnchor(AnchorPoint anchor)
		{
			List<BaseHUDComponent> found = new List<BaseHUDComponent>();
			string name = anchor.ToString();
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				if (child.name == name)
				{
					found.AddRange(child.gameObject.GetComponentsInChildren<BaseHUDComponent>(true));
				}
			}
			return found;
		}
	}
}
