/*
 * Serializable pairing of a name and a UI panel, both set through serialized fields and exposed
 * read-only.
 */
using Lib.Core;

namespace Game
{
	[System.Serializable]
	public class UILayerPanelData : TaldevexObject
	{
		#region Private member variable(s)

		[UnityEngine.SerializeField] private string _Name;
		[UnityEngine.SerializeField] private UIPanel _Panel;

		#endregion

		#region Accessor(s)

		public string Name
		{
			get { return _Name; }
		}

		public UIPanel Panel
		{
			get { return _Panel; }
		}

		#endregion
	}
}
