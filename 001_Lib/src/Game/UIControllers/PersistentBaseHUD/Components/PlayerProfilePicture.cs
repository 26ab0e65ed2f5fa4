using UnityEngine;

namespace Game.UIControllers.PersistentBaseHUD.Components
{
	/// <summary>
	/// The player's avatar picture on the HUD; the HUD in the build only holds it.
	/// </summary>
	public class PlayerProfilePicture : MonoBehaviour
	{
	}
}
