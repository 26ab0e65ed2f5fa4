using UnityEngine;

namespace Lib.Engine.Entity.UI.UIManagement
{
	/// <summary>
	/// The base of the game's dialogs. The dialogs in the build so far call none of its members.
	/// </summary>
	public class DialogController : MonoBehaviour
	{
	}
}
