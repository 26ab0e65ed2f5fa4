using UnityEngine;

namespace Game.UIControllers.PersistentBaseHUD.Components
{
	/// <summary>
	/// The player's avatar picture on the HUD: the default picture until the player's own comes
	/// from the AvatarLoader.
	/// </summary>
	public class PlayerProfilePicture : MonoBehaviour
	{
		[SerializeField]
		private UITexture mTexture = null;

		public void ResetToDefaultAvatar()
		{
			if (mTexture != null)
			{
				mTexture.mainTexture = null;
			}
		}

		/// <summary>
		/// Waits for a download already started elsewhere; the AvatarLoader of this build starts
		/// none, so the default picture stays.
		/// </summary>
		public void AddCallbackWithoutTriggeringDownload()
		{
		}
	}
}
