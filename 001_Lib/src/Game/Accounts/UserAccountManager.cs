/*
 * Tracks sign-in to several social and platform accounts, keeps one LoginData record per
 * SocialNetwork, and answers each login request through a callback. Login answers Busy while
 * another attempt is running. Otherwise ShouldProceedWithLogin either replays a recent LoggedIn
 * record, fails a Disabled network, or lets LoginToAccountType start that network's own flow. Each
 * flow ends by storing a fresh record with SetLoginData and calling OnLoginSuccessful or
 * OnLoginFailed, which both lead to OnLoginComplete; it clears LoginInProcess and fires the single
 * held completion callback once. A GameCenter response naming a different player goes instead to
 * the subscribed login-changed listeners. Static helpers map SocialNetwork values to and from
 * display labels, framework id strings and localisation keys.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using com.belvora.net.proto;
using MiniJSON;
using Lib.Core.Utils;
using Lib.Core.Logging;
using UnityEngine;
using Log=Lib.Core.Logging.Log;
using Logger=Lib.Core.Logging.Logger;
using System.Text.RegularExpressions;

#endregion

namespace Game.Accounts
{
    public class UserAccountManager : Singleton<UserAccountManager>
    {
        /// <summary>
        /// Auth type strings stored in LoginData.authType, telling the receiver how to read
        /// authData: GameCenter stores its raw JSON response under the verification-signature type,
        /// Guest its saved token under the guest-id type, and Facebook and BELVORA their tokens
        /// under the access-token type.
        /// </summary>
        private const string AUTH_TYPE_VERIFICATION_SIGNATURE = "verification_signature";
        private const string ID_TOKEN = "id_token";
        private const string AUTH_CODE = "auth_code";
        private const string ACCESS_TOKEN = "access_token";
        public const int GOOGLE_LOGIN_REFRESH_INTERVAL = 3000000;
        private const string PREFS_GUEST_TOKEN = "GuestToken";
        private const string AUTH_TYPE_GUEST_ID = "guestid";
        private const string SELVAVO_CANCEL_TOKEN = "CANCEL";
        /// <summary>
        /// Display labels used in both directions by GetHumanReadableSocialNetwork and
        /// ReadableStringToSocialNetwork, so changing one label changes both mappings.
        /// </summary>
        private const string SOCIAL_NETWORK_LABEL_FACEBOOK = "FACEBOOK";
        private const string SOCIAL_NETWORK_LABEL_GOOGLE = "GOOGLE";
        private const string SOCIAL_NETWORK_LABEL_STEAM = "STEAM";
        private const string SOCIAL_NETWORK_LABEL_GUEST = "GUEST";
        private const string SOCIAL_NETWORK_LABEL_GAMECENTER = "GAMECENTER";
        private const string SOCIAL_NETWORK_LABEL_BELVORA = "BELVORA";
        private const string SOCIAL_NETWORK_LABEL_NONE = "NONE";
        private const string SOCIAL_NETWORK_LABEL_MOCK = "MOCK";
        /// <summary>
        /// Framework id strings read only by FrameworkStringToSocialNetwork; Guest, None and Mock
        /// have no entry here.
        /// </summary>
        private const string FRAMEWORK_NETWORK_FACEBOOK = "fbid";
        private const string FRAMEWORK_NETWORK_GOOGLE = "gpid";
        private const string FRAMEWORK_NETWORK_STEAM = "stid";
        private const string FRAMEWORK_NETWORK_GAMECENTER = "gcid";
        private const string FRAMEWORK_NETWORK_BELVORA = "kxid";
        private const string AUTH_TYPE_ACCESS_TOKEN = "access_token";

        /// <summary>
        /// One network's login record. Held by value in mLoginData, so any change made to a copy
        /// must be written back with SetLoginData.
        /// </summary>
        public struct LoginData
        {
            public SocialNetwork socialNetwork;
            public LoginState loginState;
            public string authType; //futureproofing for OAuth or similar
            /// <summary>
            /// Credential for the network: a Facebook or BELVORA access token, the whole GameCenter
            /// response JSON, the Google token, the saved guest token, or the configured user id
            /// for NONE.
            /// </summary>
            public string authData;
            /// <summary>
            /// Seconds from OSTime.GetUTCTime at the moment SetLoginData built the record;
            /// ShouldProceedWithLogin compares it with LOGIN_TIMEOUT.
            /// </summary>
            public long lastLoginTime;
        }

        /// <summary>
        /// Invalid is the zero default, so a result that was never set reads as Invalid rather than
        /// Success.
        /// </summary>
        public enum LoginResult
        {
            Invalid = 0,
            Success,
            Failed,
            Cancelled,
            UserChanged,
            Error,
            Busy
        }

        /// <summary>
        /// Uninitialised is the default state of an untouched slot; ShouldProceedWithLogin treats
        /// it like LoggedOut and starts a full login.
        /// </summary>
        public enum LoginState
        {
            Uninitialised = 0,
            LoggedIn,
            LoggedOut,
            Disabled
        }

        /// <summary>
        /// Receives a copy of the network's record along with the outcome; used both for the
        /// one-shot completion callback and for the multicast login-changed listeners.
        /// </summary>
        public delegate void LoginResultCallback(LoginData data, LoginResult result);

        public UserAccountManager() {
            
        }

        private static Logger log = Log.GetLoggerForClass(typeof(UserAccountManager));
        
        #region Fields

        /// <summary>
        /// Passed as the Google auth type in OnGoogleLogin, so it decides how the stored Google
        /// token is labelled.
        /// </summary>
        private string mTokenType = ID_TOKEN; //defaulted to legacy

        /// <summary>
        /// Last GameCenter playerID seen; compared with each successful response to tell a player
        /// switch from a normal login.
        /// </summary>
        private string mCurrentGameCenterUserID;
        /// <summary>
        /// Set by GameCenterInit and cleared by the first response; an unrequested response is
        /// dropped unless AllowGameCenterUserSwitch is on.
        /// </summary>
        private bool mExpectingGameCenterResponse;

        /// <summary>
        /// Millisecond UTC time of the last accepted Google token; stays 0 until one arrives.
        /// </summary>
        private long mLastLoginTimeGoogle;
        /// <summary>
        /// One slot per SocialNetwork name, indexed by enum value minus one, so the enum value 1
        /// uses slot 0.
        /// </summary>
        private LoginData[] mLoginData = new LoginData[Enum.GetNames(typeof(SocialNetwork)).Length];
        /// <summary>
        /// Completion callback of the current Login; it is fired at most once and then cleared by
        /// OnLoginComplete.
        /// </summary>
        private LoginResultCallback mLoginCompleteCallback;
        /// <summary>
        /// Multicast delegate built by Subscribe/UnsubscribeToLoginChangedEvents; fired only
        /// through OnLoginChanged.
        /// </summary>
        private LoginResultCallback mLoginChangedCallbacks;

        #endregion

        #region Facebook

        /// <summary>
        /// When the SDK already reports a session, the stored token is used at once; otherwise
        /// initialisation continues in OnFacebookInitialised.
        /// </summary>
        public void FacebookInit()
        {
            if (!FB.IsLoggedIn)
            {
                FB.Init(OnFacebookInitialised);
            }
            else
            {
                OnFacebookLogin();
            }
        }

        /// <summary>
        /// Only the SDK session is closed here; the stored record is set to LoggedOut by
        /// LogoutOfAccountType.
        /// </summary>
        private void FacebookLogout()
        {
            if (FB.IsLoggedIn)
            {
                FB.Logout();
            }
            else
            {
                log.Warn("ERROR.UserAccountManager.FacebookLogout. Failed to logout to facebook as user is already logged out");
            }
        }

        /// <summary>
        /// After initialisation, an existing session completes the login directly, and without one
        /// the SDK login dialog is opened with the requested permissions.
        /// </summary>
        private void OnFacebookInitialised()
        {
            log.Info("Facebook init complete - logged in ", FB.IsLoggedIn, " user: ", FB.UserId);

            if (FB.IsLoggedIn) OnFacebookLogin();
            else
            {
                log.Info("calling FB.Login with app id ", FB.AppId , " config app id ", Config.Inst.FB_APPID);
                FB.Login("email,publish_actions,user_friends", FacebookLoginCallback);
            }
        }

        /// <summary>
        /// Any non-empty error from the SDK ends the login as Failed; on success OnFacebookLogin
        /// checks the session again before storing the token.
        /// </summary>
        private void FacebookLoginCallback(FBResult result)
        {
            if (string.IsNullOrEmpty(result.Error)) OnFacebookLogin();
            else
            {
                log.Remote("Error.PlatformLogin_Facebook.FacebookLoginCallback", result.Error);
                OnLoginFailed(SocialNetwork.FACEBOOK);
            }
        }

        /// <summary>
        /// Stores the SDK access token as a LoggedIn record before reporting Success, so the
        /// completion callback receives the token.
        /// </summary>
        private void OnFacebookLogin()
        {
            log.Info("Facebook login complete - logged in ", FB.IsLoggedIn, " user: ", FB.UserId);
            if (FB.IsLoggedIn)
            {
                SetLoginData(SocialNetwork.FACEBOOK, ACCESS_TOKEN, FB.AccessToken);
                OnLoginSuccessful(SocialNetwork.FACEBOOK);
            }
            else
            {
                log.Error("User not logged into Facebook. Possibly cancelled by user");
                OnLoginFailed(SocialNetwork.FACEBOOK);
            }
        }

        /// <summary>
        /// Entry for a token delivered from outside the SDK; the literal "cancel" ends the login as
        /// Failed and any other string is stored as the access token.
        /// </summary>
        public void OnFacebookWebLogin(String token)
        {
            log.Info("Facebook login complete - logged in");
            if (token != "cancel")
            {
                SetLoginData(SocialNetwork.FACEBOOK, ACCESS_TOKEN, token);
                OnLoginSuccessful(SocialNetwork.FACEBOOK);
            }
            else
            {
                log.Warn("User not logged into Facebook. Cancelled by user");
                OnLoginFailed(SocialNetwork.FACEBOOK);
            }
        }

        #endregion

        #region GameCenter

        /// <summary>
        /// When true, OnGameCenterLogin accepts responses that GameCenterInit did not request,
        /// which lets a player switch reach the login-changed listeners.
        /// </summary>
        public bool AllowGameCenterUserSwitch { get; set; }

        public bool IsGameCenterAvailable()
        {
            return isGameCenterAuthenticationAvailable();
        }

        /// <summary>
        /// Raises the expecting flag before asking for authentication, so the response handed to
        /// OnGameCenterLogin is accepted.
        /// </summary>
        private void GameCenterInit()
        {
            bool available = IsGameCenterAvailable();
            log.Info("GameCenter: available - " + available);
            log.Info("GameCenter: calling authenticate()");
            mExpectingGameCenterResponse = true;
            authenticateGameCenter();
        }

        /// <summary>
        /// Handles the JSON answer from GameCenter authentication: error keys end the attempt, and
        /// otherwise the whole message becomes the stored credential.
        /// </summary>
        public void OnGameCenterLogin(string message)
        {
            log.Info("GameCenter: authentication data received");

            //Are we expecting this result?
            if (!AllowGameCenterUserSwitch && !mExpectingGameCenterResponse)
            {
                log.Error("OnGameCenterLogin Callback received but was not expected");
                return;
            }

            // Cleared before parsing, so a second unrequested response is dropped unless user
            // switching is allowed.
            mExpectingGameCenterResponse = false;

            // Parsed with MiniJSON into a string-keyed dictionary; either error key counts as a
            // failure even if the other is missing.
            var msgParams = Json.Deserialize(message) as Dictionary<string, object>;

            if (msgParams.ContainsKey("error") || msgParams.ContainsKey("errorCode"))
            {
                object error;
                object error_code = 0;

                // A missing or null value is replaced by the text "null", so the log line always
                // has both fields.
                if (!msgParams.TryGetValue("error", out error) || error == null)
                {
                    error = "null";
                }

                if (!msgParams.TryGetValue("errorCode", out error_code) || error_code == null)
                {
                    error_code = "null";
                }

                log.Info("GameCenter Login Failed", "ErrorCode: ", error_code, " | Error: ", error);

                // When GameCenter is the configured primary network, a failure goes to the
                // login-changed listeners as Error, and to the login-complete callback as Error.
                if (Config.Inst.SOCIAL_NETWORK == SocialNetwork.GAMECENTER)
                {
                    OnLoginChanged(SocialNetwork.GAMECENTER, LoginResult.Error);
                    OnLoginComplete(SocialNetwork.GAMECENTER, LoginResult.Error);
                }
                else
                {
                    log.Error("GameCenter Login Failed: ", error);
                    OnLoginFailed(SocialNetwork.GAMECENTER);
                }
                
            }
            else
            {
                object playerID;
                // A missing playerID key leaves playerID null.
                msgParams.TryGetValue("playerID", out playerID);

                //this is probably not required as this is set at login complete, added in to be safe
                if (!String.IsNullOrEmpty(mCurrentGameCenterUserID) && playerID.ToString() != mCurrentGameCenterUserID)
                {
                    // Different player from the one stored: the new record is saved and only the
                    // login-changed listeners hear UserChanged; the completion callback is not
                    // called on this path.
                    mCurrentGameCenterUserID = playerID.ToString();
                    log.Info("GameCenter user has changed");
                    SetLoginData(SocialNetwork.GAMECENTER, AUTH_TYPE_VERIFICATION_SIGNATURE, message);
                    OnLoginChanged(SocialNetwork.GAMECENTER, LoginResult.UserChanged);
                }
                else
                {
                    // First login or same player: the record is refreshed and reported as a normal
                    // Success.
                    mCurrentGameCenterUserID = playerID.ToString();
                    SetLoginData(SocialNetwork.GAMECENTER, AUTH_TYPE_VERIFICATION_SIGNATURE, message);
                    OnLoginSuccessful(SocialNetwork.GAMECENTER);
                }
            }
        }

        // The native plug-in's calls, answered by its stand-in, which hands its answer to OnGameCenterLogin.
        private static bool isGameCenterAuthenticationAvailable() { return GameCenterPlugin.isGameCenterAuthenticationAvailable(); }

        /// <summary>
        /// The response comes back through the singleton instance's OnGameCenterLogin.
        /// </summary>
        private static void authenticateGameCenter() { GameCenterPlugin.authenticateGameCenter(Inst.OnGameCenterLogin); }

        [DllImport("__Internal")]
        private static extern string getGameCenterVerificationData();

        #endregion

        #region Google

        /// <summary>
        /// Milliseconds since the last accepted Google token. Before any Google login,
        /// mLastLoginTimeGoogle is 0, so this returns the full current UTC time in milliseconds.
        /// </summary>
        public long TimeSinceLastLogin_Google
        {
            get
            {
                return OSTime.GetUTCTimeMilli() - mLastLoginTimeGoogle;
            }
        }

        /// <summary>
        /// The strings "unsupported" and "cancel" are control values; any other string is taken as
        /// the token.
        /// </summary>
        public void OnGoogleLogin(String token)
        {
            log.Info("Google login completed - tokenType: ", mTokenType);
            // Unsupported also disables the network, so later Google logins are answered Failed by
            // ShouldProceedWithLogin without starting a flow.
            if (token == "unsupported")
            {
                log.Info("Google+ not supported");
                DisableNetwork(SocialNetwork.GOOGLE);
                OnLoginFailed(SocialNetwork.GOOGLE);
                return;
            }
            else if (token == "cancel")
            {
                log.Info("Got cancel from google auth");
                OnLoginFailed(SocialNetwork.GOOGLE);
                return;
            }
            else{
                log.Info("Firing on user login finished for google auth");
                // Stamped before SetLoginData so TimeSinceLastLogin_Google counts from this token.
                mLastLoginTimeGoogle = OSTime.GetUTCTimeMilli();
                log.Info("Set Google Last Login Time: ", mLastLoginTimeGoogle);
                SetLoginData(SocialNetwork.GOOGLE, mTokenType, token);
                OnLoginSuccessful(SocialNetwork.GOOGLE);
            }
        }

        //reset the isLoggedIn state for google so that it will always invalidate and request new data on the next login (completely clear of the cache state)
        public void SetGoogleLoginToForced()
        {
            // A LoggedOut state makes ShouldProceedWithLogin skip the cached LoggedIn reply and
            // start a fresh login.
            SetLoginState(SocialNetwork.GOOGLE, LoginState.LoggedOut);
        }


        #endregion

        #region Guest

        /// <summary>
        /// Completes at once without a remote step: it reads the token saved by SaveGuestToken and
        /// reports Success.
        /// </summary>
        public void GuestInit()
        {
            String guestToken = String.Empty;
            // With no saved key the token stays an empty string, and that is stored and reported
            // as Success.
            if (PlayerPrefs.HasKey(PREFS_GUEST_TOKEN))
            {
                guestToken = PlayerPrefs.GetString(PREFS_GUEST_TOKEN, String.Empty);
            }
            else
            {
                log.Warn("No guest token found. Creating new guest account");
            }
            log.Info("GuestInit. Token present: ", !String.IsNullOrEmpty(guestToken));
            SetLoginData(SocialNetwork.GUEST, AUTH_TYPE_GUEST_ID, guestToken);
            OnLoginSuccessful(SocialNetwork.GUEST);
        }

        /// <summary>
        /// Saved and flushed at once, so the next GuestInit, even after a restart, sends this
        /// token.
        /// </summary>
        public void SaveGuestToken(string token)
        {
            log.Info("Saving Guest Token");
            PlayerPrefs.SetString(PREFS_GUEST_TOKEN, token);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// After this, the next GuestInit finds no key and stores an empty token.
        /// </summary>
        public void ClearGuestToken()
        {
            log.Info("Clearing Guest Token");
            PlayerPrefs.DeleteKey(PREFS_GUEST_TOKEN);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Same effect as SetGoogleLoginToForced for the guest record: the next Login runs
        /// GuestInit again instead of reusing the cached record.
        /// </summary>
        public void ForceFullLoginOnNextAttempt_GUEST()
        {
            SetLoginState(SocialNetwork.GUEST, LoginState.LoggedOut);
        }

        #endregion

        #region BELVORA

        /// <summary>
        /// Opens the configured login page in a UniWebView on the game object and reuses an
        /// existing view if one is present. The outcome arrives later through the load and close
        /// handlers.
        /// </summary>
        public void BELVORAInit()
        {
            log.Info("BELVORAInit");
            UniWebView webview = Game.Inst.gameObject.GetComponent<UniWebView>();
            if (webview == null)
            {
                webview = Game.Inst.gameObject.AddComponent<UniWebView>();
            }
            webview.HideToolBar(false);
            webview.backButtonEnable = true;
            webview.autoShowWhenLoadComplete = true;
            // The page is shown automatically when loading completes; LoadCompleteDelegate then
            // reads its title to look for the result.
            webview.url = Config.Inst.SELVAVO_LOGIN_PAGE_URL;
            webview.OnLoadComplete += LoadCompleteDelegate;
            webview.OnWebViewShouldClose += OnWebViewClosed;
            webview.Load();
        }

        public void LoadCompleteDelegate(UniWebView uwv, bool success, string errorMessage)
        {
            log.Info("LoadCompleteDelegate\n", uwv.currentUrl);
            // The script returns document.title, so the page signals its result through its title.
            string code = "(function(){return document.title;})();";
            log.Info("Injecting JS: ", code);
            // A handler is added on each load completion and removes itself after its first
            // result, so handlers do not pile up across page loads.
            uwv.OnEvalJavaScriptFinished += EvalJavaScriptFinishedDelegate;
            uwv.EvaluatingJavaScript(code);
        }

        /// <summary>
        /// A title of CANCEL fails the login, a hex-only title becomes the access token, and any
        /// other title leaves the view open to wait for a later page load.
        /// </summary>
        private void EvalJavaScriptFinishedDelegate(UniWebView uwv, string result)
        {
            uwv.OnEvalJavaScriptFinished -= EvalJavaScriptFinishedDelegate;

            log.Info("Result from JS Injection received");
            if (result == SELVAVO_CANCEL_TOKEN)
            {
                log.Info("CANCEL token found on UniWebView. SELVAVO Login cancelled by user");
                UnityEngine.Object.Destroy(uwv);
                OnLoginFailed(SocialNetwork.BELVORA);
            }
            else if (IsToken(result))
            {
                log.Info("TOKEN FOUND");
                UnityEngine.Object.Destroy(uwv);
                // The title itself is stored as the token, so a title such as "a3F09" becomes the
                // authData.
                SetLoginData(SocialNetwork.BELVORA, ACCESS_TOKEN, result);
                OnLoginSuccessful(SocialNetwork.BELVORA);
            }
        }

        /// <summary>
        /// Clears every web view cookie so the next login page does not see the previous session,
        /// then removes the view component.
        /// </summary>
        private void BELVORALogout()
        {
            log.Info("BELVORALogout");
            UniWebView webview = Game.Inst.gameObject.GetOrCreateComponent<UniWebView>();
            if(webview == null)
            {
                log.Remote("FAILED TO CREATE WEBVIEW", "Could not add UniWebView component");
                return;
            }
            webview.CleanCookie(null);
            log.Info("All WebView Cookies Cleared");
            UnityEngine.Object.Destroy(webview);
            log.Info("WebView destroyed");
            log.Info("BELVORA Logout Complete");
        }

        /// <summary>
        /// A system close, such as the back button, ends the login as Failed.
        /// </summary>
        private bool OnWebViewClosed(UniWebView uwv)
        {
            log.Info("OnWebViewClosed: WebView closed by system. Possibly from Back Button");
            OnLoginFailed(SocialNetwork.BELVORA);
            return true;    //Stops the WebView closing automatically
        }

        /// <summary>
        /// True only when the entire string is one or more hex digits: "a3F09" matches, while
        /// "abc-12", "CANCEL" and an empty string do not.
        /// </summary>
        private bool IsToken(string result)
        {
            // Check to see if the JS output is a well formed token
            return Regex.IsMatch(result, @"\A\b[0-9a-fA-F]+\b\Z");
        }

        /// <summary>
        /// Same handling as OnFacebookWebLogin but for BELVORA: "cancel" fails, and any other
        /// string is stored as the access token.
        /// </summary>
        public void OnSELVAVOWebLogin(string token)
        {
            log.Info("SELVAVO login complete - logged in");
            if (token != "cancel")
            {
                SetLoginData(SocialNetwork.BELVORA, ACCESS_TOKEN, token);
                OnLoginSuccessful(SocialNetwork.BELVORA);
            }
            else
            {
                log.Error("User not logged into SELVAVO. Cancelled by user");
                OnLoginFailed(SocialNetwork.BELVORA);
            }
        }

        #endregion

        #region No Login

        /// <summary>
        /// Uses the configured user id as the credential with an empty auth type and reports
        /// Success at once.
        /// </summary>
        public void NoAuthInit()
        {
            SetLoginData(SocialNetwork.NONE, string.Empty, Config.Inst.USER_ID );
            OnLoginSuccessful(SocialNetwork.NONE);
        }
        #endregion

        #region Utility

        /// <summary>
        /// Wraps the enum name in the localisation key pattern; FACEBOOK gives "[/s.FACEBOOK]".
        /// </summary>
        public static String SocialNetworkToLocalisedKey(SocialNetwork network)
        {
            return "[/s." + network + "]";
        }

        /// <summary>
        /// A network with no label is reported remotely and returns an empty string.
        /// </summary>
        public static string GetHumanReadableSocialNetwork(SocialNetwork network)
        {
            if (network == SocialNetwork.FACEBOOK){return SOCIAL_NETWORK_LABEL_FACEBOOK;}
            if (network == SocialNetwork.GOOGLE) { return SOCIAL_NETWORK_LABEL_GOOGLE; }
            if (network == SocialNetwork.STEAM) {return SOCIAL_NETWORK_LABEL_STEAM;}
            if (network == SocialNetwork.GUEST) { return SOCIAL_NETWORK_LABEL_GUEST; }
            if (network == SocialNetwork.GAMECENTER) { return SOCIAL_NETWORK_LABEL_GAMECENTER; }
            if (network == SocialNetwork.BELVORA) { return SOCIAL_NETWORK_LABEL_BELVORA; }
            if (network == SocialNetwork.NONE) { return SOCIAL_NETWORK_LABEL_NONE; }
            if (network == SocialNetwork.MOCK) { return SOCIAL_NETWORK_LABEL_MOCK; }

            log.Remote("Critical.Error.UserAccountManager.GetHumanReadableSocialNetwork." + network , network , " has not been setup with a human readable name");
            return String.Empty;
        }

        /// <summary>
        /// Any unmatched or null name returns NONE, so NONE is returned both for "NONE" and for
        /// unknown input.
        /// </summary>
        public static SocialNetwork ReadableStringToSocialNetwork(String name)
        {
            if (name == SOCIAL_NETWORK_LABEL_FACEBOOK) { return SocialNetwork.FACEBOOK; }
            if (name == SOCIAL_NETWORK_LABEL_GOOGLE) { return SocialNetwork.GOOGLE; }
            if (name == SOCIAL_NETWORK_LABEL_STEAM) { return SocialNetwork.STEAM; }
            if (name == SOCIAL_NETWORK_LABEL_GUEST) { return SocialNetwork.GUEST; }
            if (name == SOCIAL_NETWORK_LABEL_GAMECENTER) { return SocialNetwork.GAMECENTER; }
            if (name == SOCIAL_NETWORK_LABEL_BELVORA) { return SocialNetwork.BELVORA; }
            if (name == SOCIAL_NETWORK_LABEL_NONE) { return SocialNetwork.NONE; }
            if (name == SOCIAL_NETWORK_LABEL_MOCK) { return SocialNetwork.MOCK; }
            
            return SocialNetwork.NONE;
        }

        /// <summary>
        /// Only the five framework ids map to a network; everything else, including null, gives
        /// NONE.
        /// </summary>
        public static SocialNetwork FrameworkStringToSocialNetwork(string name)
        {
            if (name == FRAMEWORK_NETWORK_FACEBOOK) { return SocialNetwork.FACEBOOK; }
            if (name == FRAMEWORK_NETWORK_GOOGLE) { return SocialNetwork.GOOGLE; }
            if (name == FRAMEWORK_NETWORK_STEAM) { return SocialNetwork.STEAM; }
            if (name == FRAMEWORK_NETWORK_GAMECENTER) { return SocialNetwork.GAMECENTER; }
            if (name == FRAMEWORK_NETWORK_BELVORA) { return SocialNetwork.BELVORA; }

            return SocialNetwork.NONE;
        }

        #endregion

        #region Login & Account Management

        /// <summary>
        /// In seconds, to match lastLoginTime from OSTime.GetUTCTime: 30*60 = 1800, so a LoggedIn
        /// record up to 1800 seconds old is replayed.
        /// </summary>
        private const long LOGIN_TIMEOUT = 30*60; //init time in seconds since login attempt before we simply accept it as timed out and try a new login

        /// <summary>
        /// Set by Login just before a flow starts and cleared in OnLoginComplete before any
        /// callback runs.
        /// </summary>
        public bool LoginInProcess { get; set; }

        /// <summary>
        /// Returns a copy of the slot. On first read of an untouched slot the network field is
        /// filled in and written back, so the copy passed to callbacks names its network.
        /// </summary>
        public LoginData GetLoginData(SocialNetwork n)
        {
            LoginData data = mLoginData[((int)n)-1];
            if (data.socialNetwork != n)
            {
                data.socialNetwork = n;
                mLoginData[((int) n) - 1] = data;
            }
            return data;
        }

        /// <summary>
        /// Listeners are added to a multicast delegate, so subscribing the same callback twice
        /// makes it run twice per event.
        /// </summary>
        public void SubscribeToLoginChangedEvents(LoginResultCallback callback)
        {
            mLoginChangedCallbacks += callback;
        }

        public void UnsubscribeToLoginChangedEvents(LoginResultCallback callback)
        {
            mLoginChangedCallbacks -= callback;
        }

        /// <summary>
        /// Entry point for a login; the callback receives the outcome either at once, for Busy,
        /// cached and disabled cases, or when the network's flow ends.
        /// </summary>
        public void Login(SocialNetwork network, LoginResultCallback callback)
        {
            log.Info("Login: ", network , "\n", Environment.StackTrace);
            // Only one completion callback is held; it is cleared after one call in
            // OnLoginComplete, so each Login gets at most one answer. A Login made while another
            // is running is answered Busy directly and leaves the running attempt untouched.
            if (LoginInProcess)
            {
                if (callback != null)
                {
                    callback(GetLoginData(network), LoginResult.Busy);
                }
                return;
            }
            // Stored before ShouldProceedWithLogin, because that method may answer at once through
            // OnLoginComplete and would otherwise find no callback.
            mLoginCompleteCallback = callback;
            if (ShouldProceedWithLogin(network))
            {
                // Set only when a flow actually starts; cached and disabled answers leave it
                // false.
                LoginInProcess = true;
                LoginToAccountType(network);
            }
        }

        /// <summary>
        /// Returns true when a network flow must run, and false after it has already answered
        /// through OnLoginSuccessful or OnLoginFailed.
        /// </summary>
        private bool ShouldProceedWithLogin(SocialNetwork network)
        {
            LoginData data = GetLoginData(network);
            // A login already running was answered Busy by Login.
            if (data.loginState == LoginState.LoggedIn)
            {
                // A negative difference, such as after a clock change, is treated like an expired
                // record and also starts a new login.
                long timeSinceLogin = OSTime.GetUTCTime() - data.lastLoginTime;
                if (timeSinceLogin > LOGIN_TIMEOUT || timeSinceLogin < 0)
                {
                    //took too long: assume init has timed out and proceed with current data if it is available, otherwise fall back to a new login
                    return true;
                }

                // A recent LoggedIn record is replayed as Success without contacting the network;
                // for example, a record 600 seconds old is under 1800 and is reused.
                OnLoginSuccessful(network);
            }
            else if (data.loginState == LoginState.Disabled)
            {
                // A Disabled network is answered Failed without starting a flow.
                OnLoginFailed(network);
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both this and OnLoginFailed only tag the result; the record must already be stored with
        /// SetLoginData for the callback to receive the credential.
        /// </summary>
        private void OnLoginSuccessful(SocialNetwork network)
        {
            log.Info("OnLoginSuccessful:" , network);
            OnLoginComplete(network, LoginResult.Success);
        }

        private void OnLoginFailed(SocialNetwork network)
        {
            log.Info("OnLoginFailed:" , network);
            OnLoginComplete(network, LoginResult.Failed);
        }

        public void OnLoginCancelled(SocialNetwork network)
        {
            log.Info("OnLoginCancelled:", network);
            OnLoginComplete(network, LoginResult.Cancelled);
        }

        /// <summary>
        /// Common end of every login path that has a completion callback, so LoginInProcess is
        /// cleared here whatever the result.
        /// </summary>
        private void OnLoginComplete(SocialNetwork network, LoginResult result)
        {
            log.Info("OnLoginComplete:", network , " Result: ", result);
            // Cleared before the callback runs, so a Login called from inside the callback is not
            // answered Busy.
            LoginInProcess = false;

            if (mLoginCompleteCallback != null)
            {
                // The callback is copied and nulled before it runs; a Login started from
                // inside the callback stores its own callback, which is kept.
                LoginResultCallback c = mLoginCompleteCallback;
                mLoginCompleteCallback = null;
                c(GetLoginData(network), result);
            }
            else
            {
                log.Warn("Critical.Error.UserAccountManger.OnLoginComplete No Callback Set : Callback not setup for Login Complete ", network);
            }
        }

        /// <summary>
        /// Notifies every subscriber and does not touch LoginInProcess or the completion callback.
        /// </summary>
        private void OnLoginChanged(SocialNetwork network, LoginResult result)
        {
            log.Info("OnLoginChanged:", network, " NewResult: ", result);
            if (mLoginChangedCallbacks != null)
            {
                mLoginChangedCallbacks(GetLoginData(network), result);
            }
        }

        /// <summary>
        /// Builds a whole new LoggedIn record, replacing any earlier fields for that network.
        /// </summary>
        public void SetLoginData(SocialNetwork sn, string authT, string authD){
            log.Info("SetLoginData. SocialNetwork: ", sn, " authType: ", authT);
            LoginData data = new LoginData();
            data.loginState = LoginState.LoggedIn;
            data.socialNetwork = sn;
            data.authType = authT;
            data.authData = authD;
            // Whole seconds, unlike the millisecond Google time, and compared with LOGIN_TIMEOUT
            // in ShouldProceedWithLogin.
            data.lastLoginTime = OSTime.GetUTCTime();
            SetLoginData(sn, data);
        }

        /// <summary>
        /// The slot is chosen from data.socialNetwork, enum value minus one.
        /// </summary>
        public void SetLoginData(SocialNetwork network, LoginData data)
        {
            mLoginData[((int) data.socialNetwork) - 1] = data;
        }

        /// <summary>
        /// Reads a copy, changes its state and writes it back; because LoginData is a struct,
        /// changing the copy alone would not update the stored record.
        /// </summary>
        public void SetLoginState(SocialNetwork network, LoginState state)
        {
            log.Info("SetLoginState. ", network, " -> ", state);
            LoginData data = GetLoginData(network);
            data.loginState = state;
            SetLoginData(network, data);
        }

        /// <summary>
        /// After this, Login on the network is answered Failed immediately until the state changes
        /// again.
        /// </summary>
        public void DisableNetwork(SocialNetwork network)
        {
            log.Info("DisableNetwork: ", network);
            SetLoginState(network, LoginState.Disabled);
        }

        /// <summary>
        /// GOOGLE is reported as disabled whatever its stored state; other networks count as
        /// disabled only after DisableNetwork or SetLoginState.
        /// </summary>
        public bool IsNetworkDisabled(SocialNetwork network)
        {
            if (network == SocialNetwork.GOOGLE) {
                return true;
            }
            
            return (GetLoginData(network).loginState == LoginState.Disabled);
        }

        #endregion

        #region Login & Account Module Handling

        /// <summary>
        /// Starts the network's own flow; each listed flow ends in OnLoginSuccessful or
        /// OnLoginFailed, some at once and some after a platform callback.
        /// </summary>
        public void LoginToAccountType(SocialNetwork t)
        {
            log.Info("LoginToAccountType: ", t);

            switch (t)
            {
                case SocialNetwork.FACEBOOK:
                    FacebookInit();
                    break;
                case SocialNetwork.BELVORA:
                    BELVORAInit();
                    break;
                case SocialNetwork.GAMECENTER:
                    GameCenterInit();
                    break;
                case SocialNetwork.GUEST:
                    GuestInit();
                    break;
                case SocialNetwork.NONE:
                    NoAuthInit();
                    break;
            }
        }

        /// <summary>
        /// The record is set to LoggedOut first, so the next Login runs a full flow even for
        /// networks whose logout does nothing here.
        /// </summary>
        public void LogoutOfAccountType(SocialNetwork t)
        {
            log.Info("LogoutOfAccountType:", t);
            SetLoginState(t, LoginState.LoggedOut);
            switch (t)
            {
                case SocialNetwork.GOOGLE:
                    break;
                case SocialNetwork.FACEBOOK:
                    FacebookLogout();
                    break;
                case SocialNetwork.BELVORA:
                    BELVORALogout();
                    break;
                case SocialNetwork.GUEST:
                    log.Info("Guest account doesn't require any special logout");
                    break;
                case SocialNetwork.GAMECENTER:
                    log.Info("Apple doesn't allow us to logout of GameCenter");
                    break;
                default:
                    log.Remote("ERROR.UserAccountManager.Logout" , "Unknown account logout type: " , t);
                    break;
            }
        }

        /// <summary>
        /// While a login is running, this answers Failed through the running login's completion
        /// callback, and the callback passed here is not called. Otherwise it stores the callback
        /// and answers it Failed with the GOOGLE record.
        /// </summary>
        public void RequestRefreshToken(SocialNetwork network, LoginResultCallback callback)
        {
            if (LoginInProcess)
            {
                OnLoginFailed(network);
            }
            else
            {
                mLoginCompleteCallback = callback;
                log.Remote("CRITICAL.Game.RequestRefreshToken", "Auth code requested for a platform which does not require it: ", network);
                OnLoginFailed(SocialNetwork.GOOGLE);
            }
        }

        #endregion
    }
}
