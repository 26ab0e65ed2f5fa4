using UnityEngine;

namespace Game.UIControllers.Common.Tab
{
	/// <summary>
	/// The content of one tab of a tabbed dialog: shown when its tab is picked (OnShow), told when
	/// another tab takes its place (OnTabContentDisabled).
	/// </summary>
	public class TabContent : MonoBehaviour
	{
		public virtual void OnShow()
		{
			gameObject.SetActive(true);
		}

		public virtual void OnTabContentDisabled()
		{
			gameObject.SetActive(false);
		}
	}
}
