using System;
using com.belvora.net.proto;
using Lib.Core.Logging;
using Lib.Core.Utils;
using UnityEngine;

namespace Game.Accounts
{
	/// <summary>
	/// Signs the player in for a game session through UserAccountManager, with the account kind
	/// they last played with (saved after a successful gateway login) or else the primary one
	/// (guest unless the launch named another). A successful login becomes the identity the
	/// gateway is told; a failed one shows the login-failed message with a retry.
	/// </summary>
	public class GameLoginController : Singleton<GameLoginController>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(GameLoginController));

		public const string PREFS_LOGIN_PREFERENCE = "game.loginPreference";

		private Action<UserAccountManager.LoginData, UserAccountManager.LoginResult> mOnLoggedIn;

		/// <summary>How the last login was started, so a retry starts it the same way.</summary>
		private bool mUseDefaultLogin;

		public SocialNetwork PrimaryLoginType { get; set; }

		/// <summary>While set, the player turned the login down and no login is started.</summary>
		public bool LoginCancelled { get; set; }

		public GameLoginController()
		{
			PrimaryLoginType = SocialNetwork.GUEST;
		}

		/// <summary>
		/// With useDefaultLogin the saved preference, if any, is used; otherwise the primary kind.
		/// </summary>
		public void InitAccountLogin(bool useDefaultLogin, Action<UserAccountManager.LoginData, UserAccountManager.LoginResult> onLoggedIn)
		{
			if (LoginCancelled)
			{
				log.Info("InitAccountLogin: login was cancelled");
				return;
			}

			SocialNetwork network = PrimaryLoginType;
			if (useDefaultLogin && PlayerPrefs.HasKey(PREFS_LOGIN_PREFERENCE))
			{
				network = (SocialNetwork)PlayerPrefs.GetInt(PREFS_LOGIN_PREFERENCE);
			}
			log.Info("InitAccountLogin: ", network, " default: ", useDefaultLogin);

			mOnLoggedIn = onLoggedIn;
			mUseDefaultLogin = useDefaultLogin;
			UserAccountManager.Inst.Login(network, OnLoginResult);
		}

		private void OnLoginResult(UserAccountManager.LoginData data, UserAccountManager.LoginResult result)
		{
			log.Info("OnLoginResult: ", data.socialNetwork, " ", result);
			switch (result)
			{
				case UserAccountManager.LoginResult.Success:
					PrimaryLoginType = data.socialNetwork;
					Config.Inst.SetPlayerIdentity(data.socialNetwork, data.authType, data.authData);
					Action<UserAccountManager.LoginData, UserAccountManager.LoginResult> onLoggedIn = mOnLoggedIn;
					mOnLoggedIn = null;
					if (onLoggedIn != null)
					{
						onLoggedIn(data, result);
					}
					break;
				case UserAccountManager.LoginResult.Cancelled:
					LoginCancelled = true;
					break;
				case UserAccountManager.LoginResult.Busy:
					// The login already running answers.
					break;
				default:
					UserFacingErrorMessage.Inst.ShowMessage("accountlink_loginfail");
					UserFacingErrorMessage.Inst.ShowButton("pre_accept", new EventDelegate(RetryLogin));
					break;
			}
		}

		private void RetryLogin()
		{
			UserFacingErrorMessage.Inst.RemoveMessage();
			InitAccountLogin(mUseDefaultLogin, mOnLoggedIn);
		}

		/// <summary>Drops the pending login's answer.</summary>
		public void Clear()
		{
			mOnLoggedIn = null;
		}

		public void SaveLoginPreference()
		{
			PlayerPrefs.SetInt(PREFS_LOGIN_PREFERENCE, (int)PrimaryLoginType);
			PlayerPrefs.Save();
		}

		public void ClearLoginPreference()
		{
			PlayerPrefs.DeleteKey(PREFS_LOGIN_PREFERENCE);
			PlayerPrefs.Save();
		}

		/// <summary>Signs out of the primary account; the next login is a guest one.</summary>
		public void LogoutFromAccount()
		{
			UserAccountManager.Inst.LogoutOfAccountType(PrimaryLoginType);
			PrimaryLoginType = SocialNetwork.GUEST;
		}
	}
}
