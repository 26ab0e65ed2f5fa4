/*
 * Holds client-wide settings: fixed build and logging flags, locale tables, server endpoints,
 * service keys and the player's identity. Most values start as built-in defaults in private fields
 * behind read-only properties, and the Set methods overwrite them. Init reads the logging host
 * settings from PlayerPrefs. The chat-translation part lazily loads one on/off flag for each
 * supported language plus an unknown bucket, and writes every change straight back to PlayerPrefs.
 * The locale arrays are parallel tables used by position, both here and in the alliance classes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Lib.Core.Utils;
using com.belvora.net.proto;
using Lib.Core.Logging;

namespace Game
{
	public class Config : Singleton<Config>
	{
		/// <summary>
		/// The enironment tied to a build
		/// </summary>
		public const string ENV_SANDBOX = "sandbox";

		/// <summary>
		/// If the client is sent no user id, assume this default value.
		/// </summary>
		public const string USER_ID_LOCAL_DEFAULT = "1000";

		/// <summary>
		/// Should I use multiple threads on the client, to read from the sockets?
		/// </summary>
		public const bool USE_MULTITHREAD_SOCKETS = true;

		private static Lib.Core.Logging.Logger log = Log.GetLoggerForClass(typeof(Config));

		/// <summary>
		/// PlayerPrefs key to remember the user's selected Language
		/// </summary>
		public const string SAVED_LOCALE_PATH = "game.locale";

		/// <summary>
		/// PlayerPrefs key to remember which language to translate to in Chat
		/// </summary>
		public const string SAVED_CHAT_LANGUAGE_PATH = "game.chatlang";

		/// <summary>
		/// PlayerPrefs key to remember which language to translate TO in Chat
		/// </summary>
		public const string SAVED_CHAT_TRANS_PATH = "game.chattrans.";

		/// <summary>
		/// Represents text we don't support
		/// </summary>
		public const string UNKNOWN_LANGUAGE = "unknown";

		/// <summary>
		/// Represents the [KEY] it uses to get the proper language for unsupported languages
		/// </summary>
		public const string UNKNOWN_LANGUAGE_DISPLAY = "[/s.settings_other_language]";

		/// <summary>
		/// Represents the Culture string for English. Useful for parsing/formatting dates through CoreCSharp
		/// </summary>
		public const string ENGLISH_CULTURE_NAME = "en-US";

		/// <summary>
		/// List of all locales supported by the client
		/// </summary>
		public static readonly string[] LanguageList ={ "en_US", "fr_FR", "de_DE", "ja_JP", "it_IT", "es_ES", "pt_BR", "ko_KR", "ru_RU", "zh_CN", "zh_TW", "tr_TR" }; //do NOT sort this list

		/// <summary>
		/// List of what to display next to the selection checkbox
		/// This needs to match LanguageList
		/// </summary>
		public static readonly string[] LanguageDisplay ={ "English", "Français", "Deutsch", "日本語", "Italiano", "Español", "Português", "한국어", "Русский", "简体中文", "繁體中文", "Türkçe"};

		/// <summary>
		/// Based on the list above, let's build the mapping between system language and locale list index
		/// </summary>
		public static readonly Dictionary<SystemLanguage, int> SystemLanguageMapping = new Dictionary<SystemLanguage, int>()
		{
			{SystemLanguage.Chinese, Array.IndexOf(LanguageList, "zh_CN")},
			{SystemLanguage.English, Array.IndexOf(LanguageList, "en_US")},
			{SystemLanguage.French, Array.IndexOf(LanguageList, "fr_FR")},
			{SystemLanguage.German, Array.IndexOf(LanguageList, "de_DE")},
			{SystemLanguage.Italian, Array.IndexOf(LanguageList, "it_IT")},
			{SystemLanguage.Japanese, Array.IndexOf(LanguageList, "ja_JP")},
			{SystemLanguage.Korean, Array.IndexOf(LanguageList, "ko_KR")},
			{SystemLanguage.Portuguese, Array.IndexOf(LanguageList, "pt_BR")},
			{SystemLanguage.Russian, Array.IndexOf(LanguageList, "ru_RU")},
			{SystemLanguage.Spanish, Array.IndexOf(LanguageList, "es_ES")},
			{SystemLanguage.Turkish, Array.IndexOf(LanguageList, "tr_TR")},
			{SystemLanguage.ChineseSimplified, Array.IndexOf(LanguageList, "zh_CN")}
		};

		/// <summary>
		/// Together with SystemLanguageMapping this turns a two-letter code into a locale index.
		/// For example, "fr" gives French, which gives index 1, "fr_FR". There is no code for
		/// traditional Chinese, so "zh" always gives SystemLanguage.Chinese.
		/// </summary>
		public static readonly Dictionary<String, SystemLanguage> ISO639_1_ToSystemMapping = new Dictionary<string, SystemLanguage>{
			{ "zh", SystemLanguage.Chinese },
			{ "en", SystemLanguage.English },
			{ "fr", SystemLanguage.French },
			{ "de", SystemLanguage.German },
			{ "it", SystemLanguage.Italian },
			{ "ja", SystemLanguage.Japanese },
			{ "ko", SystemLanguage.Korean },
			{ "pt", SystemLanguage.Portuguese },
			{ "ru", SystemLanguage.Russian },
			{ "es", SystemLanguage.Spanish },
			{ "tr", SystemLanguage.Turkish }
		};

		/// <summary>
		/// Keys are lower-case, and Dictionary lookups with the default comparer are
		/// case-sensitive, so callers must lower-case the name first.
		/// </summary>
		public static readonly Dictionary<String, SystemLanguage> EnglishNameToSystemMapping = new Dictionary<string,SystemLanguage>{
			{ "chinese", SystemLanguage.Chinese }, 
			{ "english", SystemLanguage.English }, 
			{ "french", SystemLanguage.French }, 
			{ "german", SystemLanguage.German }, 
			{ "italian", SystemLanguage.Italian }, 
			{ "japanese", SystemLanguage.Japanese }, 
			{ "korean", SystemLanguage.Korean }, 
			{ "portuguese", SystemLanguage.Portuguese }, 
			{ "russian", SystemLanguage.Russian }, 
			{ "spanish", SystemLanguage.Spanish }, 
			{ "turkish", SystemLanguage.Turkish } 
		};


		//UPDATE ME EVERY BUILD
		public string DEFAULT_LANGUAGE = "en_US";
		/// <summary>
		/// Built once per instance from the fixed English culture name, so formatting through it
		/// does not follow the device culture.
		/// </summary>
		public CultureInfo CURRENT_CULTURE = new CultureInfo(ENGLISH_CULTURE_NAME);
		/// <summary>
		/// Null until LoadShouldTranslateData fills it. After that it holds every LanguageList code
		/// plus UNKNOWN_LANGUAGE.
		/// </summary>
		Dictionary<string, bool> mShouldTranslateLanguage;
		/// <summary>
		/// Cache for ChatLanguage. Null or empty means the next read goes to PlayerPrefs.
		/// </summary>
		string mChatLanguage;


		public static readonly string BUILD_MARK = "release-candidate-v1-v65983";
		public static readonly int CLIENT_HARD_VERSION  = 1;
		public static readonly int CLIENT_SOFT_VERSION = 65983;
		//UPDATE ME EVERY BUILD


		string mEnv = "prod";

		static readonly string SERVER_IP = "127.0.0.1";

		/// <summary>
		/// Read once from Unity's debug-build flag when the instance is created, and never changed
		/// afterwards.
		/// </summary>
		bool mIsDevelopmentBuild = UnityEngine.Debug.isDebugBuild;

		public bool IS_DEVELOPMENT_BUILD
		{
			get
			{
				return mIsDevelopmentBuild;
			}
		}

		public int CLIENT_VERSION
		{
			get
			{
				// A fixed value, independent of CLIENT_HARD_VERSION and CLIENT_SOFT_VERSION.
				return 8;
			}
		}

		string mClientIP = "8.8.8.8";

		public string CLIENT_IP
		{
			get
			{
				return mClientIP;
			}
			set
			{
				mClientIP = value;
			}
		}

		private string mPushToken = string.Empty;

		public string PUSH_TOKEN
		{
			get
			{
				return mPushToken;
			}
			set
			{
				mPushToken = value;
			}
		}

		/// <summary>
		/// Replaced by SetServerHosts or SetGatewayIP. The SSL address below is set only by
		/// SetGatewaySSL_IP_Hostname.
		/// </summary>
		string mGatewayIP = SERVER_IP;

		public string GATEWAY_SERVER_IP { get { return mGatewayIP; } }

		string mGatewayIPSSL = SERVER_IP;

		public string GATEWAY_SERVER_IP_SSL
		{
			get
			{
				return mGatewayIPSSL;
			}
		}

		string mGatewayHostNameSSL = "localhost";

		public string GATEWAY_SERVER_HOSTNAME_SSL
		{
			get
			{
				return mGatewayHostNameSSL;
			}
		}

		int[] mGatewayPorts = { 8123, 8124, 8080, 8000, 50000, 443, 80 };

		public int[] GATEWAY_SERVER_PORTS
		{
			get
			{
				// A positive local id overrides the configured list, so id 2 returns
				// mLocalMonolithPorts[1], which is {8126]. The table has five rows, so valid ids
				// are 1 to 5. An id of -1 or 0 falls back to mGatewayPorts.
				return mLocalMonolithId > 0 ? mLocalMonolithPorts[mLocalMonolithId - 1] : mGatewayPorts;
			}
			set
			{
				// Stores the list even while a local id is set. The getter ignores it until the id
				// is set to zero or below.
				mGatewayPorts = value;
			}
		}

		int[] mGatewayPortsSSL = { 8223, 8224, 8080, 8000, 50000, 443, 80 };

		public int[] GATEWAY_SERVER_PORTS_SSL
		{
			get
			{
				// Uses the same selection as GATEWAY_SERVER_PORTS with the SSL table, so id 2
				// gives {8226}.
				return mLocalMonolithId > 0 ? mLocalMonolithPortsSSL[mLocalMonolithId - 1] : mGatewayPortsSSL;
			}
			set
			{
				mGatewayPortsSSL = value;
			}
		}

		public readonly int GATEWAY_CONNECT_TIMEOUT = 60; //seconds

		string mUserId = USER_ID_LOCAL_DEFAULT;

		public string USER_ID
		{
			get
			{
				return mUserId;
			}
		}

		/// <summary>
		/// Stays -1 until SetPlayerId parses a player id.
		/// </summary>
		int mUserIdInt = -1;

		public int USER_ID_INT
		{
			get
			{
				return mUserIdInt;
			}
		}

		public int USER_AVATAR_ID_INT
		{
			get
			{
				return mUserIdInt;
			}
		}

		com.belvora.net.proto.SocialNetwork mSocialNetwork = SocialNetwork.NONE;

		public SocialNetwork SOCIAL_NETWORK
		{
			get
			{
				return mSocialNetwork;
			}
		}

		string mSessionId;

		public string SESSION_ID
		{
			get
			{
				return mSessionId;
			}
		}

		string mSignedRequest;

		public string SIGNED_REQUEST
		{
			get
			{
				return mSignedRequest;
			}
		}

		string mAuthType;

		public string AUTH_TYPE
		{
			get
			{
				return mAuthType;
			}
		}

		string mAuthData = USER_ID_LOCAL_DEFAULT;

		public string AUTH_DATA
		{
			get
			{
				return mAuthData;
			}
		}


		public readonly string COMBAT_SERVER_TEST_COMBAT = "1";
		public readonly string COMBAT_SERVER_TEST_COMBAT2 = "2";


		public readonly bool UNITY_LOG_ENABLED = true;
		public readonly bool FILE_LOG_ENABLED = true;
		public readonly bool LOG_INCLUDE_TIMESTAMP = true;

		public bool DISABLE_BINARY_GAME_STATE = false;

		bool mEnableUEdit = true;

		public bool UEDIT_ENABLED { get { return mEnableUEdit; } }

		int mSOSEnabled = 1;
		string mSOSHost = "127.0.0.1";

		/// <summary>
		/// Any non-zero stored value counts as enabled, not only 1.
		/// </summary>
		public bool SOS_LOG_ENABLED { get { return mSOSEnabled != 0; } }

		public string SOS_HOST { get { return mSOSHost; } }

		public readonly int SOS_PORT = 4444;
		public readonly int SOS_TIMEOUT = 60;

		string mAppStoreURL = "http://appstore.com/vegaconflict";

		public string APP_STORE_URL
		{
			get
			{
				return mAppStoreURL;
			}
		}

		/// <summary>
		/// -1 means no local override. It is set only through the write-only LocalMonolithId
		/// property.
		/// </summary>
		int mLocalMonolithId = -1;

		/// <summary>
		/// Row n-1 holds the port list for local id n.
		/// </summary>
		int[][] mLocalMonolithPorts = new int[][]
		{
			new int[] {8123},
			new int[] {8126},
			new int[] {8129},
			new int[] {8132},
			new int[] {8135},
		};

		int[][] mLocalMonolithPortsSSL = new int[][]
		{
			new int[] {8223},
			new int[] {8226},
			new int[] {8229},
			new int[] {8232},
			new int[] {8235},
		};


		public int LocalMonolithId
		{
			set
			{
				mLocalMonolithId = value;
			}
		}

		public void Init()
		{
			// The current field values act as defaults, so a missing PlayerPrefs key keeps the
			// built-in host and flag. Stored values show in SOS_HOST and SOS_LOG_ENABLED only
			// after this runs.
			mSOSHost = UnityEngine.PlayerPrefs.GetString("SOS_Host", mSOSHost);
			mSOSEnabled = UnityEngine.PlayerPrefs.GetInt("SOS_Enabled", mSOSEnabled);
		}


		public void SetPlayerIdentity(com.belvora.net.proto.SocialNetwork network, string authType, string authData)
		{
			// Only the network and the auth type are logged; authData is stored but not logged.
			log.Info("SetPlayerIdentity. SocialNetwork: ", network.ToString(), " | authType: ", authType);

			mAuthType = authType;
			mAuthData = authData;
			mSocialNetwork = network;
		}

		string mCombatHost = "combat.game.example";

		int[] mCombatPorts = new int[] { 8045, 80, 8080 };

		public string COMBAT_SERVER_HOST { get { return mCombatHost; } }

		public int[] COMBAT_SERVER_PORTS { get { return mCombatPorts; } }


		string mAwsAccessKey = "YOUR_AWS_ACCESS_KEY";
		string mAwsSecretKey = "YOUR_AWS_SECRET_KEY";
		string mAwsRootUrl = "s3.amazonaws.com";
		string mAwsBucket = "/gp-replay-live";

		string mAvatarsBucket = "/vc-avatars-prod";

		string mGoogleClientId = "YOUR_GOOGLE_CLIENT_ID";
		string mGoogleStoreKey = "YOUR_GOOGLE_STORE_KEY";
		int mSteamAppId = 0;

		public readonly bool USE_SERVER = true;

		public readonly bool USE_DEFAULT_LOGIN = true;
		public readonly bool BYPASS_FRAMEWORK_LOCALE = false;
		public readonly bool WAIT_FOR_CDN_PATH = true;

		public readonly string FB_APPID = "YOUR_FACEBOOK_APP_ID";
		public readonly string FB_APPNAME = "vegaconflict";


		string mHockeyAppAppVersion = "1.65983";
		string mHockeyAppBundleID = "com.belvora.vegaconflict";
		string mHockeyAppID = "YOUR_HOCKEYAPP_APP_ID";
		string mHockeyAppAPIToken = "M4_HOCKEYAPP_APITOKEN";


		string mKochavaAppId = "YOUR_KOCHAVA_APP_ID";
		
		string mCDNURL = String.Empty;
		string mMaintenanceURL = "https://status.game.example/service/status";

		string mSELVAVOLoginPageUrl = "https://login.game.example/auth?client_id=YOUR_FACEBOOK_APP_ID&response_type=token&redirect_uri=urn:ietf:wg:oauth:2.0:oob&display=page";
		public readonly string SUPPORT_API_URL = "https://support.game.example/support/api/ticket";

		public string BUILD_ENV { get { return mEnv; } }
		public string AWS_ACCESS_KEY { get { return mAwsAccessKey; } }
		public string AWS_SECRET_KEY { get { return mAwsSecretKey; } }
		public string AWS_ROOT_URL { get { return mAwsRootUrl; } }
		public string AWS_TARGET_BUCKET { get { return mAwsBucket; } }
		public string AVATARS_S3_BUCKET { get { return mAvatarsBucket; } }
		public string GOOGLE_CLIENT_ID { get { return mGoogleClientId; } }
		public string GOOGLE_STORE_KEY { get { return mGoogleStoreKey; } }
		public int STEAM_APP_ID { get { return mSteamAppId; } }

		public string HOCKEY_APP_APPVERSION { get { return mHockeyAppAppVersion; } }
		public string HOCKEY_APP_BUNDLEID { get { return mHockeyAppBundleID; } }
		public string HOCKEY_APP_ID { get { return mHockeyAppID; } }

		public string HOCKEY_APP_APITOKEN { get { return mHockeyAppAPIToken; } }

		public string KOCHAVA_APP_ID { get { return mKochavaAppId; } }

		public string CDN_URL { get { return mCDNURL; } }

		public string MAINTENANCE_URL { get { return mMaintenanceURL; } }

		public string SELVAVO_LOGIN_PAGE_URL { get { return mSELVAVOLoginPageUrl; } }

		public void SetAWS(string accessKey, string secretKey, string rootUrl, string bucket)
		{
			mAwsAccessKey = accessKey;
			mAwsSecretKey = secretKey;
			mAwsRootUrl = rootUrl;
			mAwsBucket = bucket;
		}

		public void SetAvatarsBucket(string avatarsBucket)
		{
			mAvatarsBucket = avatarsBucket;
		}

		public void SetMaintenanceURL(string maintenanceURL)
		{
			mMaintenanceURL = maintenanceURL;
		}

		public void SetSELVAVOLoginPageUrl(string loginPageUrl)
		{
			mSELVAVOLoginPageUrl = loginPageUrl;
		}

		public void SetPlayerId(string playerId)
		{
			log.Info("SetPlayerId to ", playerId);
			mUserId = playerId;
			// int.Parse throws on a non-numeric or out-of-range id. mUserId is assigned first, so
			// a failed parse leaves the new string id with the old int id.
			mUserIdInt = int.Parse(playerId);
		}

		public void SetServerHosts(string gateway, string combatHost, string cdn)
		{
			log.Info("SetServerHosts. CDNURL: ", cdn, " | GatewayHost: ", gateway, " | CombatHost: ", combatHost);

			// Updates only the plain gateway address. The SSL address and hostname keep their
			// values.
			mCDNURL = cdn;
			mGatewayIP = gateway; 
			mCombatHost = combatHost;
		}

		public void SetCDN(string cdn)
		{
			log.Info("SetCDN. CDNURL: ", cdn);

			mCDNURL = cdn;
		}

		public void SetGatewayIP(string ip)
		{
			log.Info("SetGatewayIP - ", ip);
			
			mGatewayIP = ip;
		}
		
		public void SetGatewaySSL_IP_Hostname(string ip, string hostname)
		{
			log.Info("SetGatewaySSL_IP_Hostname. ip - ", ip, " | hostname - ", hostname);

			mGatewayIPSSL = ip;
			mGatewayHostNameSSL = hostname;
		}

		public void SetServerPorts(string gatewayPorts, string combatPorts)
		{
			log.Info("SetServerPorts. GatewayPort: ", gatewayPorts, " | combatPorts: ", combatPorts);

			// A null or empty argument keeps the current list, so gateway or combat ports can be
			// updated alone.
			if (!String.IsNullOrEmpty(combatPorts))
			{
				mCombatPorts = Lib.Core.Utils.StringUtil.StringToIntArray(combatPorts);
			}
			if (!String.IsNullOrEmpty(gatewayPorts))
			{
				mGatewayPorts = Lib.Core.Utils.StringUtil.StringToIntArray(gatewayPorts);
			}
		}

		public void SetEnvironment(string env, string hockeyapp_id)
		{
			mEnv = env;
			mHockeyAppID = hockeyapp_id;

			// Rebuilt from env on every call, so env "sandbox" makes the id end in
			// ".sandbox.webplayer".
			mHockeyAppBundleID = "com.belvora.vegaconflict." + env + ".webplayer";
		}

		public void SetRedirectData(string redirectPorts, string redirectSslPort)
		{
			// Both lists are always replaced here, with no empty-string check as in
			// SetServerPorts.
			mGatewayPorts = Lib.Core.Utils.StringUtil.StringToIntArray(redirectPorts);
			mGatewayPortsSSL = Lib.Core.Utils.StringUtil.StringToIntArray(redirectSslPort);
		}

		public bool ShouldTranslateLanguage(string lang)
		{
			// Loading first means the lookup below finds every supported code and
			// UNKNOWN_LANGUAGE.
			LoadShouldTranslateData();

			// Don't translate to the language that it's already in
			if (lang == ChatLanguage)
			{
				return false;
			}

			if (Array.IndexOf(LanguageList, lang) < 0)
			{
				// Codes outside LanguageList share the single unknown flag. This includes null,
				// because IndexOf then returns -1, so "nl_NL" reads the unknown setting.
				lang = UNKNOWN_LANGUAGE;
			}

			bool translate;
			if (mShouldTranslateLanguage.TryGetValue(lang, out translate))
			{
				return translate;
			}

			SetShouldTranslateLanguage(lang, true);
			return true;
		}

		public int TotalNumberOfLanguagesToTranslate()
		{
			// Every LanguageList entry plus the unknown bucket: 12 + 1 = 13.
			return LanguageList.Length + 1;
		}

		public int NumberOfLanguagesToTranslate()
		{
			int count = 0;
			for (int i = 0; i < LanguageList.Length; i++)
			{
				// The current chat language always returns false and is never counted. With all
				// flags on and chat in en_US, the result is 11 + 1 = 12.
				if (ShouldTranslateLanguage(LanguageList[i]))
				{
					count++;
				}
			}

			if (ShouldTranslateLanguage(UNKNOWN_LANGUAGE))
			{
				count++;
			}

			return count;
		}

		public void SetShouldTranslateLanguage(string lang, bool translate)
		{
			// Loads the stored flags first, so setting one flag before any read does not leave the
			// others unloaded.
			LoadShouldTranslateData();

			mShouldTranslateLanguage[lang] = translate;
			// Stored as 1 or 0 under the prefix plus the code; for example, fr_FR uses
			// SAVED_CHAT_TRANS_PATH + "fr_FR".
			UnityEngine.PlayerPrefs.SetInt(SAVED_CHAT_TRANS_PATH + lang, translate ? 1 : 0);
		}

		void LoadShouldTranslateData()
		{
			if (mShouldTranslateLanguage == null)
			{
				// Assigned before the loop, so the nested SetShouldTranslateLanguage call made by
				// LoadShouldTranslateLanguage finds a non-null dictionary and does not start a
				// second load.
				mShouldTranslateLanguage = new Dictionary<string, bool>();
				for (int i = 0; i < LanguageList.Length; i++)
				{
					mShouldTranslateLanguage[LanguageList[i]] = LoadShouldTranslateLanguage(LanguageList[i]);
				}
				mShouldTranslateLanguage[UNKNOWN_LANGUAGE] = LoadShouldTranslateLanguage(UNKNOWN_LANGUAGE);
			}
		}

		bool LoadShouldTranslateLanguage(string lang)
		{
			if (UnityEngine.PlayerPrefs.HasKey(SAVED_CHAT_TRANS_PATH + lang))
			{
				return UnityEngine.PlayerPrefs.GetInt(SAVED_CHAT_TRANS_PATH + lang) == 1;
			}

			// A code with no stored key defaults to translated. The default is written to
			// PlayerPrefs at once, so later loads find the key.
			SetShouldTranslateLanguage(lang, true);
			return true;
		}

		public string ChatLanguage
		{
			get
			{
				// An empty cached value counts as not loaded, so PlayerPrefs is read again.
				if (!string.IsNullOrEmpty(mChatLanguage))
				{
					return mChatLanguage;
				}
				// Falls back to DEFAULT_LANGUAGE when no chat language has been saved.
				mChatLanguage = UnityEngine.PlayerPrefs.GetString(SAVED_CHAT_LANGUAGE_PATH, DEFAULT_LANGUAGE);

				return mChatLanguage;
			}
			set
			{
				log.Info("ChatLanguage -> ", value);

				mChatLanguage = value;
				// Saved at once. ShouldTranslateLanguage compares against the new value on its
				// next call, while the stored translate flags stay as they were.
				UnityEngine.PlayerPrefs.SetString(SAVED_CHAT_LANGUAGE_PATH, mChatLanguage);
			}
		}
	}
}
