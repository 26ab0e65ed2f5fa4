using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using com.belvora.net.proto;
using Game.Accounts;
using Game.Comms;
using Game.Comms.Base;
using Game.Comms.Framework;
using Game.Comms.Hydra;
using Game.Comms.Platform;
using Game.Comms.Platform.Implementation;
using Game.Comms.Sector;
using Game.Controllers.Managers;
using Game.Data;
using Game.Descriptor;
using Game.Descriptor.Combat;
using Game.Descriptor.Meta;
using Game.Entity;
using Game.Leaderboard;
using Game.Script;
using Game.UIControllers;
using Game.UIControllers.AllianceDialog.Components.Join;
using Game.Utils;
using Lib.Core;
using Lib.Core.Converter;
using Lib.Core.Data;
using Lib.Core.Logging;
using Lib.Core.Logging.Targets;
using Lib.Core.Process;
using Lib.Core.Profile;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.Analytics;
using Lib.Engine.Audio;
using Lib.Engine.ClientSettings;
using Lib.Engine.Comms;
using Lib.Engine.Descriptor;
using Lib.Engine.Entity;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.Event;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using Lib.Engine.Script;
using Lib.Engine.Utils;

namespace Game
{
    public class Game : MonoBehaviour, IBaseMessenger, IHydraMessenger, ISectorMessenger
    {
        private static readonly Logger log = Log.GetLoggerForClass(typeof(Game));
        /// <summary>
        /// Set in Start, not Awake, so Inst is null for any code that runs before this component's
        /// Start; every singleton-style access in this file, including those inside
        /// MaintenanceState, goes through it.
        /// </summary>
        private static Game mInst;
        /// <summary>
        /// Context path under which ResponseOnGameFlags writes each cgf flag; vsec_end_time is
        /// stored as vsecEvent.endTime beneath it, and every other flag under its own name.
        /// </summary>
        public const string GAME_FLAG_CONTEXT = "instances.base.GameFeatures";

        /// <summary>
        /// Message type strings passed as messType to OnCommsDisconnection or OnCombatServerFail;
        /// each is appended to /dialog.messagebox. to find the dialog to show, so dc looks up
        /// /dialog.messagebox.dc.
        /// </summary>
        public const string STANDARD_DISCONNECT_MESSAGE = "dc";
        public const string COMBAT_DISCONNECT_GENERIC = "bdc";
        public const string COMBAT_DISCONNECT_NOT_FOUND = "bdcnotfound";
        public const string COMBAT_DISCONNECT_FULL = "bdcfull";

        public const string DISCONNECTED_FROM_COMBAT_MESSAGE = "bcl";
        public const string GAME_TIMEOUT_MESSAGE = "to";
        public const string NO_INTERNET_MESSAGE = "ni";

        public const string ACCOUNT_LINK_SUCCESSFUL_MESSAGE = "alinkc";

        /// <summary>
        /// Flag key in a cgf message whose value is parsed as an integer end time and compared with
        /// OSTime.GetUTCTime in ResponseOnGameFlags.
        /// </summary>
        public const string FLAG_VSEC_END_TIME = "vsec_end_time";

        /// <summary>
        /// Interval passed to SendPingRepeating each time the gateway connects; its unit is
        /// whatever GameServiceProvider uses.
        /// </summary>
        public const int PING_DURATION_GATEWAY = 25;
        public const int PING_GATEWAY_TIMEOUT_EXTRA = 40;
        /// <summary>
        /// Shared interval for the other-services RepeatingProcess, the base PingRepeating and the
        /// framework KeepAliveRepeating, all started on connect or after authentication.
        /// </summary>
        private const int PING_DURATION_BASE = 300;
        private const float INTERNET_CHECK_TIMEOUT = 5f;

        /// <summary>
        /// MaintenanceState declares its own constant with the same name, which hides this one
        /// inside the nested class and sets the retry count there instead.
        /// </summary>
        private const int MAX_MAINTENANCE_STATUS_ATTEMPTS = 3;

        /// <summary>
        /// Seconds before OnElapsed_MultiStageCallbackTimerFor_MainGameInit checks whether the
        /// first-load MainGameInit chain has finished.
        /// </summary>
        private const float MSC_MainGameInit_Timeout = 60f;
        private const float MSC_GameStateLoaded_Timeout = 60f;

        /// <summary>
        /// Milliseconds that Update waits for device information before it continues to the
        /// maintenance check without tracking IDs.
        /// </summary>
        private const long DEVICE_INFORMATION_TIMEOUT = 5000;

        /// <summary>
        /// Seconds between loading-text rotations in UpdateLoadingText, which reschedules itself
        /// until mStartFinished is set.
        /// </summary>
        private const float LOADING_TEXT_UPDATE_INTERVAL = 5f;

        /// <summary>
        /// When true, the language comes from saved prefs or the system language, and changes go
        /// through the framework server. When false, only the saved pref or en_US is used, and
        /// SaveLanguageToServer saves and reloads locally.
        /// </summary>
        private bool ENABLE_LOCALISATION = true;

        /** The userid that we most recentl reported to appboy*/
        private string mAppboyUserid = String.Empty;

        /** If we are active and visible right now*/
        private bool mApplicationHasFocus = true;

        /**Used to protect the mGatewayComms from being accessed by different threads at the same time.*/
        private object mSetGatewayCommsLock = new object();

        /** True after we have processed OnInitialise() */
        private bool mStartFinished = false;

        /** True if the comms have been disconnected , requiring a dialog to be cleaned up and a reset before issuing a reconnect*/
        private bool mDisconnectPending = false;

        /** Used when the game has requested a disconnect. Stops multiple pending disconnect messages being fired on dispose complete*/
        private bool mDisconnectInProgress = false;

        /**Records the last time the game has resumed from pause*/
        private float mLastResumeTime = 0f;

        /// <summary>
        /// Passed into MaintenanceState.Check by CheckMaintenancePage and then cleared. Only the
        /// first maintenance pass after startup, or after ReconnectComms(…, true), logs in with the
        /// default login.
        /// </summary>
        private bool mUseDefaultLogin = true;

        public event Action<string> OnBuyCoinsJSMessage;

        // COMMS //

        /**This is the call that will be run once we finish disposing, the method will be kicked off next frame when the look detects that we are disposed*/

        private Call mCallOnDisposeComplete;

        /** The internet connection that we are testing*/
        private InternetConnectionTest mInternetConnectionTest;

        /** True if we are in the process of checking if internet is in inet fails */
        private bool mPerformingInternetCheck;

        /** True after we have pinged our external service after a failed internet check. Handled slightly differently due to service being a non/maintenance failure condition*/
        private bool mBackupInternetCheckPerformed;

        /** This is true if the internet test was successfull*/
        private bool mInternetConnectionVerified;

        /** The call when we started the internet test - useful to manually timeout */
        private long mInternetTestStartTime;

        /// <summary>
        /// Handles for repeating sends; RepeatingSendHandle.Empty marks none active. Each handle is
        /// cleared before it is replaced, so a reconnect never leaves two repeats of the same ping
        /// running.
        /// </summary>
        private RepeatingSendHandle mPingGatewaySendHandle = RepeatingSendHandle.Empty;
        private RepeatingSendHandle mPingBaseSendHandle = RepeatingSendHandle.Empty;
        private RepeatingSendHandle mPingFrameworkSendHandle = RepeatingSendHandle.Empty;

        /// <summary>
        /// Created fresh in InitialiseGameCore on first load and after every teardown. CoinScalar
        /// and SetCostDiscountEnabled read it without a null check, so that call must have run
        /// first.
        /// </summary>
        private GameState mGameState;

        /// <summary>
        /// Set when the analytics component found on its named GameObject is enabled during the
        /// first OnInternetVerified.
        /// </summary>
        private bool mKochavaEnabled;

        private Call mMaintenanceCallback;

        /// <summary>
        /// Singleton, created anew by each Check, that downloads the maintenance status JSON with
        /// retries and then runs mChecks in order. Each check either calls PerformNextStatusCheck
        /// to move on or stops on a dialog, and the last step hands control to the callback given
        /// to Check.
        /// </summary>
        private class MaintenanceState : TaldevexObject
        {
            /// <summary>
            /// Name of the dialog button that OnMinVersionSkipped treats as a request to open the
            /// app store.
            /// </summary>
            private const string ID_UPDATE = "update";
            /// <summary>
            /// Value the status page may put in a gateway field; ExtractGatewayData treats it the
            /// same as a missing value.
            /// </summary>
            private const string SERVICE_PAGE_ERROR_TAG = "ERROR";

            /// <summary>
            /// Every check the chain can dispatch; only those listed in mChecks are actually run.
            /// </summary>
            private enum StatusChecks
            {
                Maintenance,
                MinVersion,
                GatewayIP,
                ClientIP,
                CDNUrl,
                LandscapeOrientation,
            }

            /// <summary>
            /// Total HTTP attempts, counting the first. OnMaintenanceHTTPFailed retries while the
            /// count is below 4, so failures on attempts 1 to 3 retry and a failure on the fourth
            /// gives up.
            /// </summary>
            private const int MAX_MAINTENANCE_STATUS_ATTEMPTS = 4;
            private const int RESET_STATUS_CHECK_COUNTER = -1;

            private static Logger log = Log.GetLoggerForClass(typeof(Game.MaintenanceState));

            /// <summary>
            /// Per-attempt timeout indexed by the attempt count minus one: attempt 1 waits 2000 ms,
            /// attempt 2 waits 4000 ms, and so on up to 16000 ms on attempt 4.
            /// </summary>
            private static readonly long[] HTTP_TIMEOUT_MILLIS = {2000, 4000, 8000, 16000, 32000};

            /// <summary>
            /// Run order. The CDN is set first so DataManager is re-initialised against it before
            /// the maintenance, version, gateway and client IP checks run.
            /// </summary>
            private readonly StatusChecks[] mChecks =
            {
                StatusChecks.CDNUrl,
                StatusChecks.Maintenance,
                StatusChecks.MinVersion,
                StatusChecks.GatewayIP,
                StatusChecks.ClientIP,
            };

            /// <summary>
            /// Starts at -1 because PerformNextStatusCheck increments before indexing, so the first
            /// call runs mChecks[0]; reaching mChecks.Length means all five checks are done.
            /// </summary>
            private int mStatusCheckIndex = -1;

            /// <summary>
            /// Current run. Cancel and OnComplete null it, and callbacks from a replaced instance
            /// stop early because Cancel also cleared that instance's mExpectingResult.
            /// </summary>
            private static Game.MaintenanceState Inst;

            /// <summary>
            /// Incremented before each GET, so it is 1 during the first request; Update subtracts
            /// one from it to pick the timeout.
            /// </summary>
            private int mMaintenanceStatusAttempts;

            private Call mMaintenanceCallback;

            private Dictionary<string, object> mMaintenanceData;
            /// <summary>
            /// True only while a GET is outstanding. Both HTTP callbacks and the Update timeout
            /// check test it, so whichever arrives first handles the request and later ones for the
            /// same request are ignored.
            /// </summary>
            private bool mExpectingResult;
            /// <summary>
            /// UTC milliseconds at which the current GET was issued; Update compares it against the
            /// attempt's timeout.
            /// </summary>
            private long mHttpCallStartTime = -1;

            /// <summary>
            /// Canned status document that TestMaintenance uses in place of a downloaded one.
            /// </summary>
            private static string jsonStr = "{" + "\"maintenance\":{" + "\"type\":\"maint_sched_update\"," +
                                            "\"startTime\":12345," + "\"endTime\":12345," +
                                            "\"url\":\"http://google.com\"" + "}," + "\"minVersion\":\"v1.v1\"," +
                                            "\"clientIp\":\"203.0.113.10\"," + "\"gateway\":\"203.0.113.20\"," +
                                            "\"gatewaySSL\":\"203.0.113.20\"," +
                                            "\"gatewaySSLHost\":\"gateway1-ssl.test.example\"," +
                                            "\"CDNVersion\":\"\"}";

            private MaintenanceState()
            {
            }

            /// <summary>
            /// Entry point used by CheckMaintenancePage. Any earlier run is cancelled and its
            /// screen removed first; then a new instance stores the callback and issues the first
            /// GET.
            /// </summary>
            public static void Check(Call callback)
            {
                log.Info("MaintenanceState.Check");

                Cancel();

                Inst = new MaintenanceState();
                Inst.mMaintenanceCallback = callback;
                Inst.MaintenanceData_HTTP_GET();
            }

            /// <summary>
            /// Drops the current run: removes its screen, clears mExpectingResult so pending HTTP
            /// replies are ignored, and forgets the callback so OnComplete cannot fire it.
            /// </summary>
            public static void Cancel()
            {
                if (Inst != null)
                {
                    RemoveMaintenanceScreen();
                    Inst.mExpectingResult = false;
                    Inst.mMaintenanceCallback = null;
                    Inst = null;
                }
            }

            /// <summary>
            /// Clears the maintenance flag and destroys the spawned screen, if any. It runs before
            /// every check, so a screen from a bypassed check is gone before the next check starts.
            /// </summary>
            private static void RemoveMaintenanceScreen()
            {
                if (Inst != null)
                {
                    Inst.mInMaintenanceMode = false;
                    if (Inst.mMaintenanceScreen != null)
                    {
                        UnityEngine.Object.Destroy(Inst.mMaintenanceScreen);
                        Inst.mMaintenanceScreen = null;
                    }
                }
            }

            /// <summary>
            /// Runs the checks against jsonStr with no HTTP request and no callback; if the chain
            /// reaches OnComplete, it only logs that no callback is set.
            /// </summary>
            public static void TestMaintenance()
            {
                Cancel();

                Inst = new MaintenanceState();
                Inst.TestSetMaintenanceData(MiniJSON.Json.Deserialize(jsonStr) as Dictionary<string, object>);
                Inst.PerformNextStatusCheck();
            }

            public void TestSetMaintenanceData(Dictionary<string, object> data)
            {
                mMaintenanceData = data;
            }

            /// <summary>
            /// Read by Game.InMaintenance and OnApplicationPause; false whenever no run exists.
            /// </summary>
            public static bool InMaintenanceMode
            {
                get { return Inst != null && Inst.mInMaintenanceMode; }
            }

            private bool mInMaintenanceMode;
            private GameObject mMaintenanceScreen;

            /// <summary>
            /// Polled from Game.Update each frame. Example: attempt 2 started at 10000 ms; at 14001
            /// ms the elapsed 4001 exceeds HTTP_TIMEOUT_MILLIS[1] = 4000, so an empty request is
            /// passed to the failure handler, which retries or gives up. mExpectingResult is only
            /// true after the counter was incremented, so the index is never negative.
            /// </summary>
            public static void Update()
            {
                if (Inst != null && Inst.mExpectingResult &&
                    OSTime.GetUTCTimeMilli() - Inst.mHttpCallStartTime >
                    HTTP_TIMEOUT_MILLIS[Inst.mMaintenanceStatusAttempts - 1])
                {
                    log.Info("Maintenance Timed out. OSTime: ", OSTime.GetUTCTimeMilli(), ", Start time: ",
                        Inst.mHttpCallStartTime);
                    log.Warn("HTTP GET request has not returned after ",
                        HTTP_TIMEOUT_MILLIS[Inst.mMaintenanceStatusAttempts - 1]/1000, " seconds");

                    Inst.OnMaintenanceHTTPFailed(new WebService.Request());
                }
            }

            /// <summary>
            /// Removes any maintenance screen, advances the index and runs the next check, or
            /// OnComplete once past the end. Each check method calls back here to continue, so the
            /// chain runs synchronously until a dialog halts it.
            /// </summary>
            private void PerformNextStatusCheck()
            {
                RemoveMaintenanceScreen();
                mStatusCheckIndex++;

                log.Info("PerformNextStatusCheck. Index: ", mStatusCheckIndex);

                //we've done all checks
                if (mStatusCheckIndex >= mChecks.Length)
                {
                    OnComplete();
                }
                else
                {
                    //do the relevant check
                    switch (mChecks[mStatusCheckIndex])
                    {
                        case StatusChecks.Maintenance: this.MaintenanceCheck(); break;
                        case StatusChecks.MinVersion: this.MinVersionCheck(); break;
                        case StatusChecks.GatewayIP: this.ExtractGatewayData(); break;
                        case StatusChecks.ClientIP: this.ClientIpCheck(); break;
                        case StatusChecks.CDNUrl: this.GetCDNURL(); break;
                        case StatusChecks.LandscapeOrientation: this.ForceLandscapeOrientation(); break;
                    }
                }
            }

            /// <summary>
            /// Builds the status URL from MAINTENANCE_URL plus query parameters: a timestamp, the
            /// version as vHARD.vSOFT, the gateway node id (only when one is set), the platform id
            /// and name as escaped JSON, and the escaped tracking IDs. Example: hard 1 and soft
            /// 1350 give &amp;version=v1.v1350.
            /// </summary>
            private void MaintenanceData_HTTP_GET()
            {
                log.Info("GrabMaintenanceData");

                mMaintenanceStatusAttempts++;
                string timeStamp = "?timestamp=" + OSTime.GetUTCTime();
                string clientVersionString = "&version=v" + Config.CLIENT_HARD_VERSION + ".v" + Config.CLIENT_SOFT_VERSION;

                Dictionary<string, object> platformData = new Dictionary<string, object>();
                // Reads Game.Inst.mPlatformComms, which InitComms creates inside
                // InitialiseGameCore, so the check must run after that call.
                platformData.Add("id", (int)Game.Inst.mPlatformComms.PlatformType);
                platformData.Add("name", Game.Inst.mPlatformComms.PlatformType.ToString());
                String encodedPlatformData = "&platform=" + WWW.EscapeURL(MiniJSON.Json.Serialize(platformData));

                string nodeId = String.Empty;
                if (!String.IsNullOrEmpty(GatewayConnection.GetGatewayNodeId()))
                {
                    nodeId = "&nodeid=" + GatewayConnection.GetGatewayNodeId();
                }

                string trackingIDs = "&tracking_ids=" + WWW.EscapeURL(DeviceInformation.Inst.TRACKING_IDS);

                String Url = Config.Inst.MAINTENANCE_URL + timeStamp + clientVersionString + nodeId + encodedPlatformData + trackingIDs;

                // Set before Load, so a callback that fires during Load still finds the request
                // expected.
                mExpectingResult = true;
                mHttpCallStartTime = OSTime.GetUTCTimeMilli();
                log.Info("Set start time: ", mHttpCallStartTime);

                log.Info("Loading maintenance attempt: ", mMaintenanceStatusAttempts, " |  url: ", Url);
                Services.Inst.WebService.Load(0, Url, OnMaintenanceHTTPSuccess, OnMaintenanceHTTPFailed);
            }

            /// <summary>
            /// Ignores late replies, then reads the body and parses it with MiniJSON. A read or
            /// parse exception goes to the failure path and counts as an attempt. A body that
            /// parses to something other than an object shows the reload dialog without retrying.
            /// </summary>
            private void OnMaintenanceHTTPSuccess(WebService.Request req)
            {
                if (!mExpectingResult)
                {
                    log.Warn("OnMaintenanceHTTPSuccess but result was not expected. Maintenance call may have timed out or been cancelled");
                    return;
                }

                string maintenanceJSON = string.Empty;
                try
                {
                    maintenanceJSON = req.www.text;
                }
                catch (Exception e)
                {
                    log.Error("Caught exception on WWW.text read: ", e);
                    OnMaintenanceHTTPFailed(req);
                    return;
                }

                log.Info("Maintenance Check Successful got string: ", maintenanceJSON);

                // Adds 0.5 to the loading progress; ClientIpCheck adds the other 0.5 when the
                // chain reaches it.
                Game.Inst.LoadingScreen.ItemFinishedLoading(0.5f);

                try
                {
                    mMaintenanceData = MiniJSON.Json.Deserialize(maintenanceJSON) as Dictionary<string, object>;
                }
                catch (Exception e)
                {
                    log.Remote("Critical.Exception.MaintenanceState.OnMaintenanceHTTPSuccess Exception on JSON Deserialize", e);
                    OnMaintenanceHTTPFailed(req);
                    return;
                }

                // Cleared only after parsing succeeds; the exception paths above leave it set so
                // that OnMaintenanceHTTPFailed accepts them.
                mExpectingResult = false;


                if (mMaintenanceData == null)
                {
                    log.Error("cannot parse data to json");
                    SpawnMaintenanceFailedDialog();
                    return;
                }
                else //valid maintenance data grabbed
                {
                    this.PerformNextStatusCheck();
                }

            }

            /// <summary>
            /// Called by WebService on error, by the Update timeout and by the exception paths
            /// above. Below four attempts it issues the next GET. Otherwise it starts a comms
            /// disconnect whose cleanup shows the reload dialog, and drops this run so
            /// InMaintenanceMode reads false.
            /// </summary>
            private void OnMaintenanceHTTPFailed(WebService.Request req)
            {
                if (!mExpectingResult)
                {
                    log.Warn("OnMaintenanceHTTPFailed but result was not expected. Maintenance call may have timed out or been cancelled");
                    return;
                }

                mExpectingResult = false;

                if (req.www != null)
                {
                    log.Error("Maintenance Check Failed: ", req.www.error);
                }

                if (mMaintenanceStatusAttempts < MAX_MAINTENANCE_STATUS_ATTEMPTS)
                {
                    MaintenanceData_HTTP_GET();
                }
                else
                {
                    RootView.Inst.DisableLoadingScreen();
                    log.Remote("Failed to get Maintenance Status", "Could not grab maintenance info from ",
                        Config.Inst.MAINTENANCE_URL, " after ", MAX_MAINTENANCE_STATUS_ATTEMPTS, "attempts");

                    Call dialogCallback = Call.Make(SpawnMaintenanceFailedDialog);

                    // Goes through the disconnect teardown, so the dialog appears only after the
                    // four dispose stages have run.
                    Game.Inst.OnCommsDisconnection(("Failed to get Maintenance Status. Please check your internet connection."), dialogCallback);
                    // Clears the static only if no newer run has replaced this one.
                    if (Inst == this)
                    {
                        Inst = null;
                    }
                }
            }

            /// <summary>
            /// Dialog whose only button reloads the whole game, which restarts the internet test
            /// and then this check.
            /// </summary>
            private void SpawnMaintenanceFailedDialog()
            {
                UserFacingErrorMessage.Inst.ShowMessage("pre_failed_maint_long");

                //add the reload button
                UserFacingErrorMessage.Inst.ShowButton("pre_accept", new EventDelegate(MaintenanceFailedReloadPressed));
                UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;
            }

            private void MaintenanceFailedReloadPressed()
            {
                UserFacingErrorMessage.Inst.RemoveMessage();
                Game.Inst.ReloadGame("Retry Maintenance Grab");
            }

            /// <summary>
            /// Sets the CDN from CDNVersion and re-initialises DataManager with the resulting path.
            /// A missing field, or missing data, leaves the previous CDN in place and still
            /// continues.
            /// </summary>
            private void GetCDNURL()
            {
                log.Info("GetCDNURL");

                object CDNURL;
                //get the CDN from the maintenance status check
                if (mMaintenanceData != null && mMaintenanceData.TryGetValue("CDNVersion", out CDNURL))
                {
                    string CDNVersion = CDNURL as string;
                    Config.Inst.SetCDN(CDNVersion);
                    DataManager.Inst.Init(Game.Inst.GetCDNPath());
                }

                PerformNextStatusCheck();
            }

            /// <summary>
            /// Continues the chain when maintenance is false or the field is absent. A true value
            /// with a complete maintenanceData block shows the timed maintenance screen and halts.
            /// A value that does not parse as a bool, or a true value without a dictionary block,
            /// shows the generic maintenance dialog and halts.
            /// </summary>
            private void MaintenanceCheck()
            {
                log.Info("MaintenanceCheck");

                //check if we are in maintenance mode
                object maintenanceVal;
                if (mMaintenanceData.TryGetValue("maintenance", out maintenanceVal))
                {
                    log.Info("maintenance = ", maintenanceVal);

                    bool inMaintenanceMode = false;

                    // Parses the value's text, so both a JSON boolean and the text True or true
                    // pass, because Boolean.TryParse ignores case.
                    if (!Boolean.TryParse(maintenanceVal.ToString(), out inMaintenanceMode))
                    {
                        log.Remote("Critical.Error.MaintenanceState.MaintenanceCheck maintenance bool parse error", "maintenance field cannot be parsed as bool");
                        ShowOldMaintenanceDialog();
                        return;
                    }

                    if (inMaintenanceMode)
                    {
                        log.Info("Game is in Maintenace mode");

                        //maintenance data is in json under maintenanceData
                        object maintenanceDataVal;
                        if (mMaintenanceData.TryGetValue("maintenanceData", out maintenanceDataVal) && maintenanceDataVal is Dictionary<string, object>)
                        {
                            Dictionary<string, object> mainenanceData = maintenanceDataVal as Dictionary<string, object>;

                            object typeVal, startTime, endTime, urlVal;
                            long startTimeVal, endTimeVal;

                            // All four fields must exist and both times must parse as Int64. If
                            // any of these fails, control falls out of both ifs and the chain
                            // continues as if not in maintenance.
                            if (mainenanceData != null &&
                                mainenanceData.TryGetValue("type", out typeVal) &&
                                mainenanceData.TryGetValue("startTime", out startTime) &&
                                mainenanceData.TryGetValue("endTime", out endTime) &&
                                mainenanceData.TryGetValue("url", out urlVal) &&
                                Int64.TryParse(startTime.ToString(), out startTimeVal) &&
                                Int64.TryParse(endTime.ToString(), out endTimeVal)
                                )
                            {
                                string type = typeVal.ToString();
                                string url = urlVal.ToString();

                                // The times are Unix timestamps, converted to local time for
                                // display.
                                DateTime start = OSTime.UnixTimeStampToDateTime(startTimeVal).ToLocalTime();
                                DateTime end = OSTime.UnixTimeStampToDateTime(endTimeVal).ToLocalTime();

                                SpawnMaintenanceScreen(type, start, end, url);
                                return;
                            }
                        }
                        else
                        {
                            log.Remote("Critical.Error.MaintenanceState.MaintenanceCheck MaintenanceData field parse error", "maintenanceData field is either null or cannot be parsed as Dictionary<string, object>");
                            ShowOldMaintenanceDialog();
                            return;
                        }
                        
                    }
                }
                else
                {
                    log.Remote("Invalid Maintenance Data",
                        "No 'maintenance' field found in Maintenance Data");
                }

                PerformNextStatusCheck();
            }

            /// <summary>
            /// Shown when the status data is malformed. Back quits, the button exits, and a
            /// MaintenancePageBypass added to the Game object can resume the chain through
            /// OnMaintenancePageBypassed.
            /// </summary>
            private void ShowOldMaintenanceDialog()
            {
                RootView.Inst.DisableLoadingScreen();
                UserFacingErrorMessage.Inst.ShowMessage("pre_maintenance");
                UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;

                UserFacingErrorMessage.Inst.ShowButton("pre_exit", new EventDelegate(Game.Inst.GameQuit));

                MaintenancePageBypass pageBypass = Game.Inst.gameObject.AddComponent<MaintenancePageBypass>();
                pageBypass.Init(OnMaintenancePageBypassed);
            }

            /// <summary>
            /// Loads the prefab from Resources, parents it under UIRoot at unit scale, and attaches
            /// a bypass component that resumes the chain. The component lives on the screen, so
            /// destroying the screen in RemoveMaintenanceScreen removes it too.
            /// </summary>
            private void SpawnMaintenanceScreen(String typeString, DateTime start, DateTime end, string moreInfoUrl)
            {
                mInMaintenanceMode = true;

                UnityEngine.Object duplicateObjectPrefab = Resources.Load("UIAssets/Prefabs/MaintenanceScreen", typeof(GameObject));
                mMaintenanceScreen = Instantiate(duplicateObjectPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                mMaintenanceScreen.transform.parent = Game.Inst.UIRoot.transform;
                mMaintenanceScreen.transform.localScale = Vector3.one;

                MaintenanceScreenController msc = mMaintenanceScreen.GetComponent<MaintenanceScreenController>();
                

                MaintenancePageBypass pageBypass = mMaintenanceScreen.AddComponent<MaintenancePageBypass>();
                pageBypass.Init(OnMaintenancePageBypassed);

                msc.Init(typeString, start, end, moreInfoUrl);
                msc.PageBypass = pageBypass;

                RootView.Inst.DisableLoadingScreen();
            }

            /// <summary>
            /// Expects minVersion in the form vH.vS. Example: client hard 1, soft 1400 passes
            /// against v1.v1350; it fails against v2.v1 because hard versions must be equal, not
            /// merely greater. A value without exactly one dot also fails. Failure shows the update
            /// dialog and halts the chain.
            /// </summary>
            private void MinVersionCheck()
            {
                log.Info("MinVersionCheck");

                //check that you're built to the right version
                //expecting e.g. minVersion:v1.v1130

                object minVersionVal;
                if (mMaintenanceData.TryGetValue("minVersion", out minVersionVal))
                {
                    string minVersion = minVersionVal as string;

                    log.Info("minVersion: ", minVersion, " buildVersion: v", Config.CLIENT_HARD_VERSION, ".v",
                        Config.CLIENT_SOFT_VERSION);

                    string[] minVersions = minVersion.Split('.'); //v1.v1350
                    bool requestSatisfied = false;

                    if (minVersions.Length == 2)
                    {
                        Int32 hardVersion, softVersion;

                        // Remove(0, 1) drops the leading character of each part, the v, before
                        // parsing.
                        if (Int32.TryParse(minVersions[0].Remove(0, 1), out hardVersion) && Int32.TryParse(minVersions[1].Remove(0, 1), out softVersion))
                        {
                            log.Info("MinVersion Parse Successful. HardVersion: ", hardVersion, " SoftVersion: ",
                                softVersion);

                            if (Config.CLIENT_HARD_VERSION == hardVersion)
                            {
                                if (Config.CLIENT_SOFT_VERSION >= softVersion)
                                {
                                    requestSatisfied = true;
                                }
                                else
                                {
                                    log.Error("Soft Version ", Config.CLIENT_SOFT_VERSION,
                                        " is less than minimum version ", softVersion);
                                }
                            }
                            else
                            {
                                log.Error("Hard Version ", Config.CLIENT_HARD_VERSION, " must equal ", hardVersion);
                            }

                        }
                        else
                        {
                            log.Error("Cannot parse Min Version ", minVersion,
                                " into type int hardVersion, softversion");
                        }
                    }

                    if (!requestSatisfied)
                    {
                        ShowMinVersionDialog();
                        return;
                    }
                }
                else
                {
                    log.Remote("Invalid Maintenance Data",
                        "No 'minVersion' field found in Maintenance Data");
                }

                PerformNextStatusCheck();
            }

            /// <summary>
            /// Needs both gatewaySSL and gatewaySSLHost, each non-empty and not the ERROR tag. On
            /// success Config receives both values and the chain continues. Otherwise the problem
            /// is logged remotely and an error message with no button stops startup.
            /// </summary>
            private void ExtractGatewayData()
            {
                log.Info("ExtractGatewayDataFromMaintenanceData");

                object gatewayIpVal, gatewayHostVal;

                //ip SSL Scenario is the one that the gateway should always be pointed at, otherwise the DSR will fail
                StringBuilder missingParams = new StringBuilder();

                if (mMaintenanceData.TryGetValue("gatewaySSL", out gatewayIpVal) &&
                    mMaintenanceData.TryGetValue("gatewaySSLHost", out gatewayHostVal))
                {
                    string gatewaySSL_IP = (string)gatewayIpVal;
                    string gatewaySSL_HostName = (string)gatewayHostVal;

                    if (!(String.IsNullOrEmpty(gatewaySSL_IP) || gatewaySSL_IP == SERVICE_PAGE_ERROR_TAG) &&
                        !(String.IsNullOrEmpty(gatewaySSL_HostName) || gatewaySSL_HostName == SERVICE_PAGE_ERROR_TAG))
                    {
                        log.Info("Gateway IP SSL - ", gatewaySSL_IP, " | gateway hostname ssl - ",
                            gatewaySSL_HostName);

                        Config.Inst.SetGatewaySSL_IP_Hostname(gatewaySSL_IP, gatewaySSL_HostName);
                    }
                    else
                    {
                        missingParams.Append("Parameter is null or empty. gatewaySSLIP - ").Append(gatewaySSL_IP)
                            .Append(" | gatewaySSLHostName - ").Append(gatewaySSL_HostName).Append("\n");
                    }
                }
                else
                {
                    missingParams.Append("No gatewaySSL or gatewaySSLHost in MaintenanceData\n");
                }

                if (!String.IsNullOrEmpty(missingParams.ToString()))
                {
                    log.Remote("INVALID MAINTENANCE DATA",
                        "Could not grab Gateway Data from Maintenance String: ", missingParams);

                    Game.Inst.LoadingScreen.Disable();
                    UserFacingErrorMessage.Inst.ShowMessage("pre_error_long");
                }
                else
                {
                    this.PerformNextStatusCheck();
                }
            }

            /// <summary>
            /// Stores clientIp in Config when it is present and non-empty, then adds the second
            /// half of the maintenance progress item and continues. With the current mChecks, that
            /// step ends the chain.
            /// </summary>
            private void ClientIpCheck()
            {
                log.Info("ClientIpCheck");

                object ipVal;

                if (mMaintenanceData.TryGetValue("clientIp", out ipVal))
                {
                    string ipString = ipVal as string;
                    log.Info("clientIp: ", ipVal);

                    if (!String.IsNullOrEmpty(ipString))
                    {
                        Config.Inst.CLIENT_IP = ipString;
                    }
                }
                else
                {
                    log.Warn("No clientIp found in Maintenance Data");
                }

                Game.Inst.LoadingScreen.ItemFinishedLoading(0.5f);

                log.Info("MaintenanceStatusCheckComplete");

                PerformNextStatusCheck();
            }

            private void ForceLandscapeOrientation()
            {
                PerformNextStatusCheck();
            }

            /// <summary>
            /// Takes the callback out before invoking it, so a re-entrant OnComplete cannot run it
            /// twice, and clears the static in finally even if the callback throws.
            /// </summary>
            private void OnComplete()
            {
                log.Info("MaintenanceState.OnComplete");

                try
                {
                    if (mMaintenanceCallback != null)
                    {
                        Call maintenanceCallback = mMaintenanceCallback;
                        mMaintenanceCallback = null;
                        maintenanceCallback.Process();
                    }
                    else
                    {
                        log.Error("No Maintenance Callback is set");
                    }
                }
                finally
                {
                    if (Inst == this)
                    {
                        Inst = null;
                    }
                }
            }

            /// <summary>
            /// Callback for MaintenancePageBypass: hides the screen and any error message, then
            /// resumes with the check after the one that stopped.
            /// </summary>
            private void OnMaintenancePageBypassed()
            {
                RemoveMaintenanceScreen();
                UserFacingErrorMessage.Inst.RemoveMessage();
                PerformNextStatusCheck();
            }

            /// <summary>
            /// Continues on the ok button and opens the store on the update button; any other
            /// button name does nothing.
            /// </summary>
            private void OnMinVersionSkipped(GameObject go)
            {
                log.Info("OnMinVersionSkipped. response: ", go.name);
                if (go.name == "ok")
                {
                    PerformNextStatusCheck();
                }
                else if (go.name == ID_UPDATE)
                {
                    GoToApplicationUpdatePage();
                }
            }

            /// <summary>
            /// Opens APP_STORE_URL and quits immediately afterwards.
            /// </summary>
            private void GoToApplicationUpdatePage()
            {
                log.Info("GoToApplication");

                log.Info("Open URL - ", Config.Inst.APP_STORE_URL);

                Application.OpenURL(Config.Inst.APP_STORE_URL);
                Application.Quit();
            }

            /// <summary>
            /// Halts the chain. The accept button leads only to the store, and back quits.
            /// </summary>
            private void ShowMinVersionDialog()
            {
                RootView.Inst.DisableLoadingScreen();
                UserFacingErrorMessage.Inst.ShowMessage("pre_new_version_details");

                //add the update button
                UserFacingErrorMessage.Inst.ShowButton("pre_accept", new EventDelegate(GoToApplicationUpdatePage));
                UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;
            }
        }

        /// <summary>
        /// DisposeCommsInternal runs each stage on a separate Update frame, in declaration order.
        /// </summary>
        private enum GameDisposingState
        {
            None = 0,          //not disposing
            Stage1_DisposeEntities,  //main game entities are destroyed
            Stage2_DisposeView,      //any root level views are destroyed
            Stage3_CleanupSingletons, //then singletons are recreated
            Stage4_FinalCleanup,     //then anything delegated to update by the previous stages can be finished
            //note. any logic triggered from callbacks will be run on the first update after the corresponding
            //dispose stage. This might not be desired, such as destroying an object then attempting to call back to it.
            //use a callonDisposeCOmplete to make any post disconnect calls
        }

        /// <summary>
        /// Any value other than None makes Update run DisposeCommsInternal and skip the rest of the
        /// frame, and makes IsDisconnecting true.
        /// </summary>
        private GameDisposingState mDisposingState = GameDisposingState.None;

        //--CALLBACKS--//
        // Any delegates that can be called later //
        public delegate void SimpleDelayedCallback();

        public bool EnableMetaLogging { get; set; }

        /// <summary>
        /// Created by InitComms and disposed in stage 1 or on quit. Each swap happens under
        /// mSetGatewayCommsLock, because OnCommsDisconnection can run off the main thread.
        /// </summary>
        private Comms.GameServiceProvider mGatewayComms;

        /// <summary>
        /// Per-service connections that InitComms builds on top of mGatewayComms; stage 1 disposes
        /// them.
        /// </summary>
        private Comms.Framework.FrameworkGatewayConnection mFrameworkComms;
        private Comms.Base.BaseGatewayConnection mBaseComms;
        private Comms.Sector.SectorGatewayConnection mSectorComms;
        private Comms.Hydra.HydraGatewayConnection mHydraComms;

        private Comms.Platform.IPlatformComms mPlatformComms;

        /// <summary>
        /// Filled by the first abt message after each connect and set back to null in stage 4, so
        /// the next session accepts a new one.
        /// </summary>
        private Dictionary<string, string> mABTestDataConfig;

        public Dictionary<string, string> ABTestDataConfig
        {
            get { return this.mABTestDataConfig; }
        }

        public float CoinScalar
        {
            get { return mGameState.CoinScalar; }
        }

        public void SetCostDiscountEnabled(bool enabled)
        {
            mGameState.SetCostDiscountEnabled(enabled);
        }

        /// <summary>
        /// Returns default for an unknown test. The map is null until ResponseOnABConfig runs, and
        /// again after stage 4, so callers must wait for the A/B data.
        /// </summary>
        public string GetABTestConfig(string testName)
        {
            if (mABTestDataConfig.ContainsKey(testName))
            {
                return mABTestDataConfig[testName];
            }

            return "default";
        }

        /// <summary>
        /// CircularBuffer of capacity 5 holding disconnect reasons with a time prefix; entries are
        /// added on the main thread in OnCommsDisconnection.
        /// </summary>
        private CircularBuffer<string> mPreviousDisconnectionReasons = new CircularBuffer<string>(5);

        public CircularBuffer<string> PreviousDisconnectionReasons
        {
            get { return mPreviousDisconnectionReasons; }
        }

        /// <summary>
        /// Calls SerializeArrayOfStructs once for each of several one-element struct arrays,
        /// resetting the stream to the start of the same zeroed 1024-byte buffer before each call;
        /// nothing read is kept.
        /// </summary>
        private void RegisterDynamicMethods()
        {
            var arrayReader = new ArrayDictionaryConverter<string>();
            var kv = new KeyValueArrayConverter<string>();
            var report = new List<KeyValuePair<string, string>>();

            byte[] buffer = new byte[1024];
            var memory = new MemoryStream(buffer);
            var reader = new Reader(memory);

            memory.Position = 0;
            var SlotGlobal = new SlotDescr.Global[1] {new SlotDescr.Global()};
            reader.SerializeArrayOfStructs(SlotGlobal);

            memory.Position = 0;
            var SlotFrames = new SlotDescr.Frame[1] {new SlotDescr.Frame()};
            reader.SerializeArrayOfStructs(SlotFrames);

            memory.Position = 0;
            var SlotSlots = new SlotDescr.Slot[1] {new SlotDescr.Slot()};
            reader.SerializeArrayOfStructs(SlotSlots);

            memory.Position = 0;
            var AtlasFrames = new AtlasDescr.Frame[1] {new AtlasDescr.Frame()};
            reader.SerializeArrayOfStructs(AtlasFrames);

            memory.Position = 0;
            var CombatLevelRange = new FleetLevelRange[1] {new FleetLevelRange()};
            reader.SerializeArrayOfStructs(CombatLevelRange);

            var meta = new MetaObjectDescr();
            meta.FxPlacements = new FxPlacementDescr[1];
        }

        /// <summary>
        /// Called through InitGfx at the end of PreInit, after Gfx.Inst.Init.
        /// </summary>
        private void RegisterFonts()
        {
            Gfx gfx = Gfx.Inst;
            gfx.RegisterFont("debug");
            gfx.RegisterFont("Scriber Bold");
            gfx.RegisterFont("Titilium Semibold");
        }

        private void InitGfx()
        {
            Gfx gfx = Gfx.Inst;
            RegisterFonts();
        }

        private void InitBackground()
        {
        }

        /// <summary>
        /// Child of the first-load MainGameInit callback. Disposing mOnFxManagerLoaded marks this
        /// stage done, and the progress item receives half its weight.
        /// </summary>
        private void OnFxManagerLoaded()
        {
            InitBackground();

            Disposable.SafeDispose(ref mOnFxManagerLoaded);

            LoadingScreen.ItemFinishedLoading(0.5f);
        }

        private void OnBackgroundSystemLoad(Descr descr)
        {

        }

        /// <summary>
        /// Keeps the Game object across scene loads and hands the dispose pool to
        /// DisposeDelayedManager before any Start runs; InitialiseGameCore sets the pool again on
        /// every rebuild.
        /// </summary>
        void Awake()
        {
            GameObject.DontDestroyOnLoad(this.gameObject);
            DisposeDelayedManager.Inst.SetDisposePoolObject(DisposeObjectPool);
            log.Info("Game.cs - Awake Called");
        }

        /// <summary>
        /// An empty CDN_URL falls back to BasePath.Path. Otherwise the path is CDN_URL followed by
        /// assets/bundles/, the platform token and a slash, so base B and token T give B +
        /// assets/bundles/T/.
        /// </summary>
        private string GetCDNPath()
        {
            string blah;

            if (string.IsNullOrEmpty(Config.Inst.CDN_URL))
            {
                blah = BasePath.Path;
                log.Info("bundle url = " + BasePath.Path);
            }
            else
            {
                string platform = "assets/bundles/" + DataManager.Inst.GetPlatformToken() + "/";

                blah = Config.Inst.CDN_URL + platform;
                log.Info("bundle url = " + blah);
            }

            return blah;
        }

        /// <summary>
        /// Sets the static instance, records the start timestamp, and initialises threading and
        /// logging. Nothing else runs until StartPreInit is called, because Update returns while
        /// mPreInitStarted is false.
        /// </summary>
        void Start()
        {
            EnableMetaLogging = false;

            AtlasManifestLoader.Inst.Load("data/atlasmanifest");

            log.Info("Game.cs - Start Called");
            mInst = this;
            Game.GAME_START_TIMESTAMP = OSTime.GetUTCTime();

            ThreadManager.Inst.Init();

            InitialiseLogger();
        }

        public static Game Inst
        {
            get { return mInst; }
        }
        /// <summary>
        /// UTC start time recorded in Start and reset to 0 in OnDestroy.
        /// </summary>
        public static long GAME_START_TIMESTAMP = 0;
        /// <summary>
        /// Inactivity limit in seconds. 600 gives GAME_TIMEOUT_MILLIS of 600000 for the threaded
        /// timer and the "10 minutes" in the timeout reason.
        /// </summary>
        public static int GAME_TIMEOUT = 600; //in seconds
        //--using seconds here because Unity's Time class returns a float using seconds, so we match it, then multiply by 1000

        public static int GAME_TIMEOUT_MILLIS
        {
            get { return GAME_TIMEOUT * 1000; }
        }

        /// <summary>
        /// True until GetBaseOnGameReady has run once. It gates first-load-only work in
        /// OnInternetVerified and PostInit, and makes OnApplicationPause return early.
        /// </summary>
        public bool IsFirstLoad
        {
            get { return !mStartFinished; }
        }

        public string SessionId { get; set; }

        public static bool GameHasQuit = false;

        public System.Action GameReloadCallback
        {
            get
            {
                return mGameReloadCallback;
            }
            set
            {
                mGameReloadCallback = value;
            }
        }
        private System.Action mGameReloadCallback = null;
        private bool mIsNewUser = false;

        public bool IsNewUser
        {
            get { return mIsNewUser; }
        }

        /// <summary>
        /// True from DisposeComms until stage 4 finishes.
        /// </summary>
        public bool IsDisconnecting
        {
            get { return mDisposingState != GameDisposingState.None; }
        }

        public bool ApplicationHasFocus
        {
            get { return mApplicationHasFocus; }
        }

        public GameObject UIRoot;
        public UILayerPanelData[] UILayers;
        public GameObject EntityGameObjectRoot;

        public LoadingScreen LoadingScreen;

        [SerializeField]
        private Transform DisposeObjectPool;

        /// <summary>
        /// Set by PreInit; until then Update does nothing.
        /// </summary>
        private bool mPreInitStarted = false;

        public IPlatformComms PlatformComms
        {
            get { return mPlatformComms; }
        }

        public GameObject[] HideOnDebugConsole;

        private RepeatingProcess mPingOtherServices;

        /// <summary>
        /// A System.Threading.Timer, so its callback runs on a thread-pool thread and fires even
        /// when Update is not running; InternalUpdate pushes it back on each new input.
        /// </summary>
        private System.Threading.Timer mGameTimeoutThreaded;

        private float mGameTimeoutLastInputTime;

        // Platform Specific Settings //
        private bool mFacebookPendingLogin;
        private bool mDeviceSent;
        /// <summary>
        /// Toggled by ForceCommsReconnectRepeatToggle; while true, StartReconnect schedules another
        /// StartDisconnect.
        /// </summary>
        private bool mIsRepeatReconnecting = false;
        private bool mPauseLoadingScreen = false;

        /// <summary>
        /// Checked by Update against DEVICE_INFORMATION_TIMEOUT; CheckMaintenancePage clears it.
        /// </summary>
        private bool mWaitingOnDeviceInformation;
        private long mDeviceInformationStartTime;

        // Profiling Variables //
        private PerformanceSample mGameUpdatePerformanceSample;
        private PerformanceSample mSchedulerPerformanceSample;
        private PerformanceSample mGatewayCommsPerformanceSample;
        private PerformanceSample mRegistrationPerformanceSample;
        private PerformanceSample mInputPerformanceSample;
        private PerformanceSample mRootViewPerformanceSample;
        private PerformanceSample mScriptManagerPerformanceSample;
        private PerformanceSample mAudioMixerPerformanceSample;
        private PerformanceSample mDelayedDisposePerformanceSample;

        /// <summary>
        /// Children of the MainGameInit callback, kept as fields so their handlers can dispose
        /// them. A leftover mOnABDataLoaded is disposed without calling when PostInit runs again
        /// before the old one finished.
        /// </summary>
        private MultiStageCallback mOnFxManagerLoaded;
        private MultiStageCallback mOnABDataLoaded;
        private int mMaintenanceStatusAttempts = 0;

        /// <summary>
        /// Starting point after Start. It begins rotating the loading text, builds the managers,
        /// then starts the internet test that Update polls; UpdateInitialInternetCheck only runs
        /// once PreInit has set mPreInitStarted.
        /// </summary>
        public void StartPreInit()
        {
            UpdateLoadingText();

            PreInit();

            PerformInternetTest();
        }

        /// <summary>
        /// Refuses to start a second test while one is running. Otherwise it resets the backup and
        /// verified flags and records the UTC start time that UpdateInitialInternetCheck measures
        /// its 5- and 10-second limits from.
        /// </summary>
        private void PerformInternetTest()
        {
            if (mPerformingInternetCheck)
            {
                log.Warn("Already checking internet");
                return;
            }
            mInternetTestStartTime = OSTime.GetUTCTime();
            mPerformingInternetCheck = true;
            mBackupInternetCheckPerformed = false;
            mInternetConnectionVerified = false;
            mInternetConnectionTest = new InternetConnectionTest();
            mInternetConnectionTest.Init();
        }

        public void DEBUG_SetGameTimeout(int timeInSeconds)
        {
        }

        /// <summary>
        /// Config is initialised first because the logger settings read from it. A remote log
        /// target is added before the first application info is logged.
        /// </summary>
        private void InitialiseLogger()
        {
            Config.Inst.Init();

            // Add Loggers //
            Lib.Core.Logging.Log.AddTarget(new Lib.Core.Logging.Targets.HockeyAppLogTarget());

            // Additional Config Parameters //
            Lib.Core.Logging.Log.SetTimestampIncluded(Config.Inst.LOG_INCLUDE_TIMESTAMP);

            log.Info("Generating ApplicationInfo string from Main Thread");
            log.Info("Application Info: ", Services.Inst.ApplicationInfoString);

            log.Info("InitialiseLogger Complete");
        }

        /// <summary>
        /// Sets mPreInitStarted first, so Update starts running from the next frame. It then brings
        /// up the profanity filter, input, audio, data manager, UI queues, profiling samples and
        /// graphics in that order. All the samples are nested under Game.Update, so InternalUpdate
        /// can time each subsystem inside the frame sample.
        /// </summary>
        private void PreInit()
        {
            mPreInitStarted = true;

            RegisterDynamicMethods();

            // Start Profanity Filter as it is used elsewhere
            ProfanityFilter.Inst.Init();

            TouchScreenKeyboard.hideInput = true;

            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            string buildString = "default";
            buildString = "final";

            buildString += "/beta";
            buildString += "/ios";

            log.Info("VC client version: " + Config.BUILD_MARK + " [" + buildString + "]");

            DeviceInformation info = DeviceInformation.Inst;

            Registration.Init(GetCDNPath());
            ExpressionRegistration.RegisterExpressions();

            GameInputMap.Init();
            InputManager.Inst.Init();

            AudioEngine.Inst.Init();
            // A manifest failure shows a fatal error with only an exit button.
            DataManager.Inst.OnManifestDownloadFailed += OnFatalDownloadError;

            InitUIManager();

            // Init Profiling Variables //
            mGameUpdatePerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("Game.Update");
            mSchedulerPerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("Scheduler", mGameUpdatePerformanceSample);
            mGatewayCommsPerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("GatewayComms", mGameUpdatePerformanceSample);
            mRegistrationPerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("Registration", mGameUpdatePerformanceSample);
            mInputPerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("Input", mGameUpdatePerformanceSample);
            mRootViewPerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("RootView", mGameUpdatePerformanceSample);
            mScriptManagerPerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("Script", mGameUpdatePerformanceSample);
            mAudioMixerPerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("AudioMixer", mGameUpdatePerformanceSample);
            mDelayedDisposePerformanceSample = PerformanceManager.Inst.CreatePerformanceSample("DelayedDispose", mGameUpdatePerformanceSample);
            // End Performance Sample Decl

            Gfx.Inst.Init(mGameUpdatePerformanceSample);

            EntityManager.Inst.EntityGameObjectRoot = EntityGameObjectRoot;

            UICamera.genericEventHandler = gameObject;

            X509Loader.Load();

            InitGfx();
        }

        //This is called when the initial internet connection check has succeeded
        public void OnInternetVerified()
        {
            // Runs on each successful internet test. On first load it enables the analytics
            // component and builds the game core; on later runs stage 4 has already rebuilt the
            // core. It then checks maintenance if a URL is configured, and otherwise goes straight
            // to login.
            CrashReporter.UploadCrashReports();

            if (IsFirstLoad)
            {
                try
                {
                    log.Info("Enable Kochava");
                    // Exceptions here are reported remotely and do not stop startup.
                    GameObject kochavaObj = GameObject.Find("_Kochava Analytics");
                    if (kochavaObj)
                    {
                        Kochava kochava = kochavaObj != null ? kochavaObj.GetComponent<Kochava>() : null;
                        if (kochava != null)
                        {
                            kochava.enabled = true;
                            log.Info("Kochava: app id [" + (kochava != null ? kochava.kochavaAppId : "null") + "] debug " + (kochava != null ? (kochava.debugMode ? "true" : "false") : "null"));
                            mKochavaEnabled = true;
                        }
                        else
                        {
                            log.Warn("Cannot find Kochava on _Kochava Analytics GameObject");
                        }
                    }
                    else
                    {
                        log.Warn("Kochava GameObject not found - _Kochava Analytics");
                    }
                }
                catch (System.Exception ex)
                {
                    log.Remote("Critical.Error.Game.OnInternetVerfied Kochava Exception", ex);
                }

                InitialiseGameCore();
            }

            //check for maintenance page
            if (!String.IsNullOrEmpty(Config.Inst.MAINTENANCE_URL))
            {

                log.Trace("Tracking ID / Check Maintenance Split");

                CheckMaintenancePage();
            }
            else
            {
                InitUserAccount();
            }

        }

        public bool InMaintenance()
        {
            return MaintenanceState.InMaintenanceMode;
        }

        /// <summary>
        /// Registers each dialog queue with a numeric priority and its settings, looking up its
        /// panel by name in UILayers. A missing or empty layer falls back to UIRoot, so every queue
        /// still has a parent. Toasts get their own layer.
        /// </summary>
        public void InitUIManager()
        {
            System.Func<string, GameObject> findLayer = delegate(string name)
                {
                    foreach (UILayerPanelData layer in Inst.UILayers)
                    {
                        if (layer != null && layer.Panel != null && layer.Name == name)
                        {
                            return layer.Panel.gameObject;
                        }
                    }

                    return UIRoot;
                };

            UIManager uiManager = UIManager.Inst;
            uiManager.AddQueue(new DialogQueue(0, findLayer("DebugTools"), DialogQueue.Settings.IsDebugLayer | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(1, findLayer("UnclosableSystemDialogs"),
                DialogQueue.Settings.IsFullscreen | DialogQueue.Settings.DialogsHideLowerPriorityDialogs | DialogQueue.Settings.ImmuneToViewSwitchClosure));
            uiManager.AddQueue(new DialogQueue(2, findLayer("SystemDialogs"), DialogQueue.Settings.IsFullscreen | DialogQueue.Settings.DialogsHideLowerPriorityDialogs | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(35, findLayer("PriorityWarningDialogs"), DialogQueue.Settings.UserSpawnedDialogLayer | DialogQueue.Settings.IsFullscreen | DialogQueue.Settings.DialogsHideLowerPriorityDialogs | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(40, findLayer("WarningDialogs"), DialogQueue.Settings.UserSpawnedDialogLayer | DialogQueue.Settings.IsFullscreen | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(45, findLayer("PrimarySubDialogs"), DialogQueue.Settings.UserSpawnedDialogLayer | DialogQueue.Settings.IsFullscreen | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(50, findLayer("PrimaryDialogs"), DialogQueue.Settings.UserSpawnedDialogLayer | DialogQueue.Settings.IsFullscreen | DialogQueue.Settings.DialogsHideLowerPriorityDialogs | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(160, findLayer("Scene"), DialogQueue.Settings.HUDLayer | DialogQueue.Settings.IgnoreSubPriorities | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(110, findLayer("ContextMenus"), DialogQueue.Settings.HUDLayer | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(130, findLayer("Tooltips"), DialogQueue.Settings.HUDLayer));
            uiManager.AddQueue(new DialogQueue(105, findLayer("HUDFleetTabs"), DialogQueue.Settings.HUDLayer | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(80, findLayer("HUDChat"), DialogQueue.Settings.HUDLayer | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(100, findLayer("HUD"), DialogQueue.Settings.HUDLayer | DialogQueue.Settings.CanBeDisabled));
            uiManager.AddQueue(new DialogQueue(200, findLayer("TutorialSkip"),
                DialogQueue.Settings.HUDLayer | DialogQueue.Settings.IgnoreSubPriorities | DialogQueue.Settings.IsModalDialogTutorialLayer));
            uiManager.AddQueue(new DialogQueue(201, findLayer("Tutorial"),
                DialogQueue.Settings.HUDLayer | DialogQueue.Settings.IsModalDialogTutorialLayer));

            uiManager.ToastRoot = findLayer("Toasts");

            uiManager.OnGameReady();
        }

        /// <summary>
        /// Subscribed in PreInit; the only way out is quitting, and the back button quits too.
        /// </summary>
        private void OnFatalDownloadError(string url)
        {
            UnityEngine.Debug.Log("OnFatalDownloadError");
            LoadingScreen.Disable();
            UserFacingErrorMessage.Inst.ShowMessage("pre_error");
            UserFacingErrorMessage.Inst.ShowButton("pre_exit", new EventDelegate(this.GameQuit));
            UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;
        }

        private SystemLanguage GetSystemLanguage()
        {
            return Application.systemLanguage;
        }

        /// <summary>
        /// Rebuilds the core outside the views: audio channels, language, all comms, a new
        /// GameState, RootView, script libraries and the leaderboard manager. It runs on first load
        /// and at stage 4 of every teardown, so everything here must cope with being created again
        /// after the previous instances were disposed.
        /// </summary>
        public void InitialiseGameCore()
        {
            DisposeDelayedManager.Inst.SetDisposePoolObject(DisposeObjectPool);

            // Init singleton audio channels
            AudioStateMixer.Inst.Init();

            // LOCALISATION SETUP //
            if (ENABLE_LOCALISATION)
            {
                SystemLanguage localLang = GetSystemLanguage();
                //If userdefault preference exists this will preside, else mapped or default

                if (PlayerPrefs.HasKey("game.locale") && IsLanguageValid(PlayerPrefs.GetString("game.locale")))
                {
                    Config.Inst.DEFAULT_LANGUAGE = PlayerPrefs.GetString("game.locale");
                    Config.Inst.CURRENT_CULTURE = new System.Globalization.CultureInfo(Config.Inst.DEFAULT_LANGUAGE.Replace('_', '-'));
                    Localization.instance.currentLanguage = Config.Inst.DEFAULT_LANGUAGE;
                    log.Info("LOCALE : Loading PlayerPrefs Locale: ", Config.Inst.DEFAULT_LANGUAGE);
                }
                else if (Config.SystemLanguageMapping.ContainsKey(localLang))
                {
                    Config.Inst.DEFAULT_LANGUAGE = Config.LanguageList[Config.SystemLanguageMapping[localLang]];
                    Config.Inst.CURRENT_CULTURE = new System.Globalization.CultureInfo(Config.Inst.DEFAULT_LANGUAGE.Replace('_', '-'));
                    PlayerPrefs.SetString("game.locale", Config.Inst.DEFAULT_LANGUAGE);
                    PlayerPrefs.Save();
                    Localization.instance.currentLanguage = Config.Inst.DEFAULT_LANGUAGE;
                    log.Info("LOCALE : Loading System Locale: ", Config.Inst.DEFAULT_LANGUAGE);
                }
            }
            else
            {
                if (PlayerPrefs.HasKey("game.locale") && IsLanguageValid(PlayerPrefs.GetString("game.locale")))
                {
                    Config.Inst.DEFAULT_LANGUAGE = PlayerPrefs.GetString("game.locale");
                    Config.Inst.CURRENT_CULTURE = new System.Globalization.CultureInfo(Config.Inst.DEFAULT_LANGUAGE.Replace('_', '-'));
                    Localization.instance.currentLanguage = Config.Inst.DEFAULT_LANGUAGE;
                }
                else
                {
                    Config.Inst.DEFAULT_LANGUAGE = "en_US";
                    Config.Inst.CURRENT_CULTURE = new System.Globalization.CultureInfo(Config.Inst.DEFAULT_LANGUAGE.Replace('_', '-'));
                    Localization.instance.currentLanguage = Config.Inst.DEFAULT_LANGUAGE;
                }
            }

            //Init the comms here because we dont want them to start until the native authentication has completed
            InitComms();

            // The comms were built just above because RootView.Init takes every connection along
            // with this new GameState.
            mGameState = new GameState();

            RootView.Inst.Init(mPlatformComms, mGatewayComms, mFrameworkComms, mHydraComms, mBaseComms, mSectorComms, mGameState, LoadingScreen);

            // ScriptManager is given the base connection, so scripts can only be set up after
            // InitComms.
            ScriptManager sm = ScriptManager.Inst;
            sm.Init(mBaseComms);
            sm.RegisterLibrary<ScriptFunctionCommonLibrary>("common", true);
            sm.RegisterLibrary<ScriptFunctionBaseLibrary>("base");
            sm.RegisterLibrary<ScriptFunctionCombatLibrary>("combat");
            sm.RegisterLibrary<ScriptFunctionMetaLibrary>("meta");

            LeaderboardRequestManager.Inst.Init(mSectorComms);
        }

        /// <summary>
        /// Clears the device-information wait and starts the maintenance chain with
        /// InitUserAccount(mUseDefaultLogin) as its final step. It then clears mUseDefaultLogin, so
        /// later passes use the non-default login unless ReconnectComms sets it again.
        /// </summary>
        private void CheckMaintenancePage()
        {
            log.Trace("CheckMaintenancePage");

            //Before we do anything else, grab the maintenance status from the server
            mWaitingOnDeviceInformation = false;
            MaintenanceState.Check(Call.Make<bool>(InitUserAccount, mUseDefaultLogin));
            mUseDefaultLogin = false;
        }

        private void InitUserAccount()
        {
            InitUserAccount(true);
        }

        private void InitUserAccount(bool useDefaultLogin)
        {
            GameLoginController.Inst.InitAccountLogin(useDefaultLogin, OnUserLoggedIn);
        }

        /// <summary>
        /// Login completion: adds a full progress item and starts PostInit; the login result is not
        /// inspected here.
        /// </summary>
        private void OnUserLoggedIn(UserAccountManager.LoginData data, UserAccountManager.LoginResult result)
        {
            LoadingScreen.ItemFinishedLoading(1f);

            PostInit();
        }

        /// <summary>
        /// With localisation on, the new language goes to the framework as a language JSON object
        /// and takes effect when ResponseOnSetLanguage receives it. With localisation off, the pref
        /// is saved and the game reloads at once.
        /// </summary>
        public void SaveLanguageToServer(string language)
        {
            if (!ENABLE_LOCALISATION)
            {
                PlayerPrefs.SetString("game.locale", language);
                PlayerPrefs.Save();
                ReloadGame("New Language");
                return;
            }

            log.Info("LOCALE : Sending ", language, " to framework");
            RootView.Inst.FrameworkComms.SetLanguage(StringUtil.EmptyStringBuilder.Append("{\"language\":\"").Append(language).Append("\"}").ToString());
        }

        public void SendChatLanguageToBaseServer()
        {
            if (mBaseComms != null && mBaseComms.Connected)
            {
                log.Info("SendChatLanguageToBaseServer: ", Config.Inst.ChatLanguage);
                mBaseComms.SetChatLanguage(Config.Inst.ChatLanguage);
            }
            else
            {
                log.Error("SendChatLanguageToBaseServer failed");
            }

        }

        /// <summary>
        /// Ignored when localisation is off or the language is already current. A valid language is
        /// saved and applied, then the game reloads so all text is rebuilt. The value unset makes
        /// the client push its current language to the server; anything else is ignored.
        /// </summary>
        public void ResponseOnSetLanguage(string language)
        {
            log.Info("LOCALE : ResponseOnSetLanguage: ", language);

            if (!ENABLE_LOCALISATION)
                return;

            if (Config.Inst.DEFAULT_LANGUAGE == language)
                return;

            if (IsLanguageValid(language))
            {
                PlayerPrefs.SetString("game.locale", language);
                PlayerPrefs.Save();
                Localization.instance.currentLanguage = language;
                Config.Inst.DEFAULT_LANGUAGE = language;
                Config.Inst.CURRENT_CULTURE = new System.Globalization.CultureInfo(Config.Inst.DEFAULT_LANGUAGE.Replace('_', '-'));
                log.Info("LOCALE : Language changed.  Now set to ", language, ".");

                ReloadGame("New Language");
            }
            else if (language == "unset")
            {
                log.Info("LOCALE : Language unset, saving ", Config.Inst.DEFAULT_LANGUAGE, " to server.");
                SaveLanguageToServer(Config.Inst.DEFAULT_LANGUAGE);
            }
        }

        /// <summary>
        /// Linear, case-sensitive match against Config.LanguageList.
        /// </summary>
        public bool IsLanguageValid(string language)
        {
            for (int i = 0; i < Config.LanguageList.Length; i++)
            {
                if (Config.LanguageList[i] == language)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reloads through the full teardown with ReconnectComms(null, true) as the callback, so
        /// the default login is tried again after the internet test.
        /// </summary>
        public void ReloadGame(string reason)
        {
            // Clean up error messages
            UserFacingErrorMessage.Inst.RemoveMessage();

            // Reload and try to auto reconnect with the default login
            OnCommsDisconnection(reason, Call.Make<GameObject, bool>(ReconnectComms, null, true));
        }

        //Once framework auth is done, we can load the rest of the data we need..
        private void PostInit()
        {
            // SETUP DELEGATES AND CALLBACKS //
            log.Info("OnPostInit");

            // Runs after each login. It builds a MainGameInit callback whose children are the
            // first-load effects and entity loads and, with a server, the A/B data and the
            // GameStateLoad group; OnGameReady is its completion. Resetting mMSC_Cancelled makes
            // the timeout handlers live again.
            Lib.Engine.GameData.Context.Init();

            mMSC_Cancelled = false;
            mPauseLoadingScreen = false;

            using (MultiStageCallback masterMSC = MultiStageCallback.Create("MainGameInit", OnGameReady))
            {
                if (IsFirstLoad)
                {
                    mOnFxManagerLoaded = masterMSC.CreateChildCall("OnFxManagerLoaded");
                    Gfx.Inst.FxManager.OnLoaded(Call.Make(OnFxManagerLoaded));
                    EntityManager.Inst.Load("game/Game.txt", Call<Lib.Engine.Entity.Entity>.Make<MultiStageCallback>(OnGameLoaded, masterMSC.CreateChildCall("game/Game.txt")));

                    // The timeout is armed only on first load; reloads rely on the disconnect
                    // paths instead.
                    StartCoroutine(CallbackDelay(OnElapsed_MultiStageCallbackTimerFor_MainGameInit, MSC_MainGameInit_Timeout));
                }
                //--Separated from since this is only processed once at the start of the game
                else
                {
                    InitBackground();
                }

                if (Config.Inst.USE_SERVER)
                {
                    //this should not happen, but if we're reloading the game while still waiting on a callback from the previous ABTest Load, we'll have to call this
                    //otherwise, this MSC will be uncallable because the parent already exists.
                    if (mOnABDataLoaded != null)
                    {
                        log.Warn("OnABDataLoaded still exists, clearing old one without calling");
                        mOnABDataLoaded.DisposeWithoutCalling();
                        mOnABDataLoaded = null;
                    }

                    // Completed by OnGameABDataLoaded once the abt message from the base server
                    // has been processed, so MainGameInit waits for base server data as well as
                    // for local loads.
                    mOnABDataLoaded = masterMSC.CreateChildCall("OnABDataLoaded");

                    // Completion calls OnGameStateLoaded, which connects the gateway. The abt
                    // message that completes mOnABDataLoaded arrives through DispatchBase on the
                    // base connection, which ResponseOnConnectedBase opens only after gateway
                    // authentication, so that child completes after this group.
                    using (MultiStageCallback gameStateLoadMSC = MultiStageCallback.Create<MultiStageCallback>("GameStateLoad", OnGameStateLoaded, masterMSC.CreateChildCall("OnGameStateLoaded")))
                    {
                        log.Info("Begin GameStateLoad MultiStageCallback");

                        if (IsFirstLoad)
                        {
                            DescrManager.Inst.Load("platformoverrides/DataManagerOverrides.txt", Call<Descr>.Make<MultiStageCallback>(OnOverrideDataLoaded, gameStateLoadMSC.CreateChildCall("OnLoadOverrideDescr")));
                        }

                        ClientSettingsManager.Inst.Init(mBaseComms, "config/load/SavedSettingsCfg.txt", gameStateLoadMSC.CreateChildCall("ClientSettings"));
                        // Loads the text config and localisation files when binary game state is
                        // disabled. Otherwise it loads one descriptor pack per language, named
                        // GAME_STATE_PACK_FILENAME, an underscore and the language, so en_US
                        // yields name_en_US.
                        if (Config.Inst.DISABLE_BINARY_GAME_STATE)
                        {
                            mGameState.LoadObjectList("config/load/ClientCfg.txt", gameStateLoadMSC.CreateChildCall("ClientCfg"));
                            mGameState.LoadLocaleData("config/localization/AllTextMaster.txt", gameStateLoadMSC.CreateChildCall("AllTextMaster"));
                        }
                        else
                        {
                            DataManager.Inst.Load(DataManager.Inst.GetDescriptorPackUrl(DataManager.GAME_STATE_PACK_FILENAME + "_" + Config.Inst.DEFAULT_LANGUAGE), Call<object>.Make<MultiStageCallback>(OnGameStateDataLoaded, gameStateLoadMSC.CreateChildCall("GameStatePack")));
                        }
                    }
                }
            }
        }

        public void StartDelayedCallback(SimpleDelayedCallback callback, float time)
        {
            StartCoroutine(CallbackDelay(callback, time));
        }

        /// <summary>
        /// Coroutine helper that waits the given seconds of scaled time through WaitForSeconds,
        /// then invokes the callback once.
        /// </summary>
        protected IEnumerator CallbackDelay(SimpleDelayedCallback callback, float time)
        {
            YieldInstruction timeDelay = new WaitForSeconds(time);

            yield return timeDelay;

            callback.Invoke();
        }

        /// <summary>
        /// Set on the first MainGameInit or GameStateLoaded timeout and not cleared in this file,
        /// so a second timeout in the same run shows the fatal error instead of reloading.
        /// </summary>
        private bool mMSC_FailedOnce = false;

        private bool mMSCFinished_GameState = false;
        private bool mMSCFinished_MainGameInit = false;

        /// <summary>
        /// Set by DisposeComms and by a failed authentication, so pending timeout handlers from an
        /// abandoned load do nothing; cleared at the start of PostInit.
        /// </summary>
        private bool mMSC_Cancelled = false;

        /// <summary>
        /// True from the gateway authenticate request until a result arrives, so time spent
        /// authenticating never triggers the MainGameInit timeout.
        /// </summary>
        private bool mGatewayIsAuthenticating;

        /// <summary>
        /// After 60 seconds it does nothing if loading finished, was cancelled, or is still
        /// authenticating. The first timeout reloads the game; any later one shows an error with
        /// only an exit button.
        /// </summary>
        private void OnElapsed_MultiStageCallbackTimerFor_MainGameInit()
        {
            if (!mMSCFinished_MainGameInit && !mMSC_Cancelled && !mGatewayIsAuthenticating)
            {
                DataManager.Inst.LogPendingRequests();
                MultiStageCallback.LogDebugInfo();
                if (!mMSC_FailedOnce)
                {
                    log.Remote("MultiStageCallback Timed out(FIRST TIME)",
                        "MainGameInit has taken ", MSC_MainGameInit_Timeout, " seconds @", Time.time);

                    ReloadGame("MainGameInit MSC Timed Out");

                    mMSC_FailedOnce = true;
                }
                else
                {
                    mMSC_Cancelled = true;
                    LoadingScreen.Disable();
                    UserFacingErrorMessage.Inst.ShowMessage("pre_error");
                    UserFacingErrorMessage.Inst.ShowButton("pre_exit", new EventDelegate(GameQuit));
                    UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;
                    log.Remote("MultiStageCallback Timed out",
                        "MainGameInit has taken ", MSC_MainGameInit_Timeout, " seconds @", Time.time);

                }
            }
        }

        /// <summary>
        /// Same two-strike handling as the MainGameInit timeout, keyed on mMSCFinished_GameState
        /// and sharing mMSC_FailedOnce.
        /// </summary>
        private void OnElapsed_MultiStageCallbackTimerFor_GameStateLoaded()
        {
            if (!mMSCFinished_GameState && !mMSC_Cancelled)
            {
                DataManager.Inst.LogPendingRequests();
                MultiStageCallback.LogDebugInfo();
                if (!mMSC_FailedOnce)
                {
                    log.Remote("MultiStageCallback Timed out(FIRST TIME)",
                        "GameStateLoaded has taken ", MSC_GameStateLoaded_Timeout, " seconds @", Time.time);

                    ReloadGame("GameStateLoaded MSC Timed Out");

                    mMSC_FailedOnce = true;
                }
                else
                {
                    mMSC_Cancelled = true;
                    LoadingScreen.Disable();
                    UserFacingErrorMessage.Inst.ShowMessage("pre_error");
                    UserFacingErrorMessage.Inst.ShowButton("pre_exit", new EventDelegate(GameQuit));
                    UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;
                    log.Remote("MultiStageCallback Timed out",
                        "GameStateLoaded has taken ", MSC_GameStateLoaded_Timeout, " seconds @", Time.time);

                }
            }
        }

        /// <summary>
        /// Rotates the loading text every LOADING_TEXT_UPDATE_INTERVAL seconds by rescheduling
        /// itself; the loop ends at the first tick after mStartFinished. PauseLoadingScreen only
        /// skips the text change, not the reschedule.
        /// </summary>
        private void UpdateLoadingText()
        {
            if (mStartFinished)
            {
                return;
            }

            if (mPauseLoadingScreen == false)
            {
                LoadingScreen.NextLoadingText();
            }

            StartCoroutine(CallbackDelay(UpdateLoadingText, LOADING_TEXT_UPDATE_INTERVAL));
        }

        void OnDestroy()
        {
            GAME_START_TIMESTAMP = 0;
        }

        /// <summary>
        /// Relays the parameter to OnBuyCoinsJSMessage subscribers; with none, it is dropped.
        /// </summary>
        public void BuyCreditsCallbackFromJS(string param)
        {
            if (OnBuyCoinsJSMessage != null)
            {
                OnBuyCoinsJSMessage(param);
            }
        }

        /// <summary>
        /// Takes player and environment settings from a JSON object; socialNetwork must be present
        /// and an integer, or nothing is set. Auth is chosen in the order signed_request,
        /// kixigned_request, access_token, and the first non-empty value wins; missing keys read as
        /// empty through dataValue. Server hosts, ports, storage settings and the maintenance URL
        /// follow, and DataManager is re-initialised with the new CDN path.
        /// </summary>
        public void SetPlayerInfo(Dictionary<string, object> jsonData)
        {
            log.Info("SetPlayerInfo");
            Func<string, string> dataValue = delegate(string key)
            {
                object obj;
                if (jsonData.TryGetValue(key, out obj) && obj != null)
                {
                    return obj.ToString();
                }

                return string.Empty;
            };

            object socialNetObj;
            if (!jsonData.TryGetValue("socialNetwork", out socialNetObj) || socialNetObj == null)
            {
                log.Fatal("Social network not found in json data");
                return;
            }

            int socialNetworkInt;
            if (!int.TryParse(socialNetObj.ToString(), out socialNetworkInt))
            {
                log.Fatal("Social network is not a number: ", socialNetObj);
                return;
            }

            // Cast without a range check, so any integer becomes a SocialNetwork value.
            SocialNetwork socialNetwork = (SocialNetwork)socialNetworkInt;

            string signedRequest = dataValue("signed_request");
            string accessToken = dataValue("access_token");
            string kixignedRequest = dataValue("kixigned_request");

            string authType = string.Empty;
            string authData = string.Empty;

            string trackingIDs = dataValue("tracking_ids");
            DeviceInformation.Inst.TRACKING_IDS = trackingIDs;
            // Set Authentication //

            //Determine what social network we are using and set the login info
            if (!string.IsNullOrEmpty(signedRequest))
            {
                authType = "signed_request";
                authData = signedRequest;
            }
            else if (!string.IsNullOrEmpty(kixignedRequest))
            {
                authType = "kixigned_request";
                authData = kixignedRequest;
            }
            else if (!string.IsNullOrEmpty(accessToken))
            {
                authType = "access_token";
                authData = accessToken;
            }

            log.Info("SetPlayerInfo -> SetLoginData");
            UserAccountManager.Inst.SetLoginData(socialNetwork, authType, authData);

            //update the gamelogincontroller's social network stuff
            if (socialNetwork == SocialNetwork.FACEBOOK)
            {
                GameLoginController.Inst.PrimaryLoginType = SocialNetwork.FACEBOOK;
            }
            else if (socialNetwork == SocialNetwork.GOOGLE)
            {
                GameLoginController.Inst.PrimaryLoginType = SocialNetwork.GOOGLE;
            }

            // The identity is stored only when both a type and data were found; the platform type
            // is updated only for web platform comms.
            if (!string.IsNullOrEmpty(authType) && !string.IsNullOrEmpty(authData))
            {
                if (mPlatformComms != null)
                {
                    if(mPlatformComms is WebPlatformComms)
                    {
                        (mPlatformComms as WebPlatformComms).SetPlatformType(socialNetwork);
                    }
                    
                }

                Config.Inst.SetPlayerIdentity(socialNetwork, authType, authData);
            }
            else
            {
                log.Error("AuthType or AuthData is not valid. Type: ", authType, " | Data empty: ", string.IsNullOrEmpty(authData), " | trackingIds: ", trackingIDs);
            }

            string environment = dataValue("environment");
            string hockeyappId = dataValue("hockeyapp_id");

            Config.Inst.SetEnvironment(environment, hockeyappId);

            string gatewayHost = dataValue("gatewayHost");
            string gatewayPorts = dataValue("gatewaySocketPorts");
            string combatHost = dataValue("combatHost");
            string combatPorts = dataValue("combatSocketPorts");
            string gameUrl = dataValue("gameurl");

            // Hostname & Port Values //
            Config.Inst.SetServerHosts(gatewayHost, combatHost, gameUrl);
            Config.Inst.SetServerPorts(gatewayPorts, combatPorts);

            Config.Inst.SetAWS(dataValue("aws_access_key"), dataValue("aws_secret_key"), dataValue("aws_root_url"),
                dataValue("aws_target_bucket"));
            Config.Inst.SetAvatarsBucket(dataValue("avatars_bucket"));
            Config.Inst.SetMaintenanceURL(dataValue("maintenanceURL"));

            DataManager.Inst.Init(GetCDNPath());
        }

        public bool connectedFromRedirectData = false;

        /// <summary>
        /// Fatal path: hides loading, shows the error, and offers only exit, with back also
        /// quitting.
        /// </summary>
        public void OnGameStateDataLoadFailed(object obj)
        {
            UnityEngine.Debug.Log("OnGameStateDataLoadFailed");
            LoadingScreen.Disable();
            UserFacingErrorMessage.Inst.ShowMessage("pre_error");
            UserFacingErrorMessage.Inst.ShowButton("pre_exit", new EventDelegate(this.GameQuit));
            UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;
        }

        /// <summary>
        /// Completes a GameStateLoad child. The pack bytes are deserialised into mGameState, and
        /// the child callback is disposed when the using block ends, even if reading throws. The
        /// gamestate pack is then released from DataManager.
        /// </summary>
        public void OnGameStateDataLoaded(object obj, MultiStageCallback callback)
        {
            using (callback)
            {
                byte[] bytes = (byte[])obj;
                using (MemoryStream memStream = new MemoryStream(bytes))
                {
                    using (Reader reader = new Reader(memStream))
                    {
                        mGameState.Serialize(reader);
                    }
                }
            }
            DataManager.Inst.RemoveDescriptorPack("gamestate");
        }

        /// <summary>
        /// Runs when the GameStateLoad group completes. It marks the state loaded, connects the
        /// gateway before releasing its parent child call, then tags the device as ios and tells
        /// RootView the state is ready.
        /// </summary>
        private void OnGameStateLoaded(MultiStageCallback onComplete)
        {
            mMSCFinished_GameState = true;
            log.Info("OnGameStateLoaded");

            using (onComplete)
            {
                ConnectGateway();
            }

            Lib.Engine.GameData.Context.Root["platformInfo.device"] = "ios";

            RootView.Inst.OnGameStateReady();

            InputManager.Inst.WriteControlSchemeContext();
        }

        /// <summary>
        /// Connects using the SSL hostname, IP and port list from Config, which ExtractGatewayData
        /// and SetPlayerInfo set earlier; the result arrives in OnGatewayConnectionChanged.
        /// </summary>
        private void ConnectGateway()
        {
            if (Config.Inst.USE_SERVER)
            {
                log.Info("Game State Loaded");
                log.Info("Gateway config  ", Config.Inst.GATEWAY_SERVER_HOSTNAME_SSL, " - ", Config.Inst.GATEWAY_SERVER_IP_SSL, ":",
                    Config.Inst.GATEWAY_SERVER_PORTS_SSL[0]);
                mGatewayComms.Connect(Config.Inst.GATEWAY_SERVER_HOSTNAME_SSL, Config.Inst.GATEWAY_SERVER_IP_SSL,
                    Config.Inst.GATEWAY_SERVER_PORTS_SSL);
            }
        }

        private void OnDescrLoaded(Descr d)
        {
        }

        /// <summary>
        /// ABConfigLoad completion: frees the config pack, applies post-A/B static data, completes
        /// the MainGameInit child, and adds a full progress item.
        /// </summary>
        private void OnGameABDataLoaded()
        {
            DataManager.Inst.RemoveDescriptorPack("config");

            log.Info("AB Test Data Loaded");
            mGameState.SetupPostABStaticData();

            Disposable.SafeDispose(ref mOnABDataLoaded);

            LoadingScreen.ItemFinishedLoading(1f);
        }

        /// <summary>
        /// Applies DataManager overrides on first load; a null descriptor is skipped, and the child
        /// still completes.
        /// </summary>
        private void OnOverrideDataLoaded(Descr descr, MultiStageCallback callback)
        {
            using (callback)
            {
                if (descr != null)
                {
                    var dataOverride = descr as DataManagerOverridesDescr;
                    DataManager.Inst.SetDataOverrides(dataOverride.GetOverrides());
                }
            }
        }

        /// <summary>
        /// Adds the loaded Game entity under the entity root and initialises it before completing
        /// its child call.
        /// </summary>
        private void OnGameLoaded(Lib.Engine.Entity.Entity e, MultiStageCallback onComplete)
        {
            if (LoadingScreen != null)
            {
                LoadingScreen.ItemFinishedLoading(1f);
            }
            log.Info("OnGameLoaded");
            using (onComplete)
            {
                EntityManager.Inst.EntityRoot.AddChild(e);
                e.Init();
            }
        }

        /// <summary>
        /// Sends one client_info analytics event with device, build, session and quality details
        /// taken from a fresh BugContext.
        /// </summary>
        private void SendClientInfo()
        {
            BugContext bugContext = BugContext.Create();
            AnalyticsService.Inst.LogEvent("client_info",
                                new AnalyticEventData[]
                                {
                                    new AnalyticEventData("uuid", bugContext.uuid),
                                    new AnalyticEventData("arc", bugContext.arch),
                                    new AnalyticEventData("os", bugContext.os),
                                    new AnalyticEventData("ip", bugContext.ip),
                                    new AnalyticEventData("process", bugContext.process),
                                    new AnalyticEventData("buildMark", bugContext.buildMark),
                                    new AnalyticEventData("systemInfo", Services.Inst.SystemInfoDictionary),
                                    new AnalyticEventData("appInfo", Services.Inst.ApplicationInfoDictionary),
                                    new AnalyticEventData("model", bugContext.model),
                                    new AnalyticEventData("buildId", bugContext.buildId),
                                    new AnalyticEventData("developmentBuild", bugContext.developmentBuild),
                                    new AnalyticEventData("userId", bugContext.userId),
                                    new AnalyticEventData("sessionId", bugContext.sessionId),
                                    new AnalyticEventData("clientSessionGUID", bugContext.clientSessionGUID),
                                    new AnalyticEventData("socialNet", bugContext.socialNet),
                                    new AnalyticEventData("environment", bugContext.environment),
                                    new AnalyticEventData("date", bugContext.date),
                                    new AnalyticEventData("gameUpTime", bugContext.gameUpTime),
                                    new AnalyticEventData("frameIndex", bugContext.FrameIndex),
                                    new AnalyticEventData("qualitySettings", GfxQualitySettings.Inst.QualitySettingsDictionary()),
                                    new AnalyticEventData("bundleId", bugContext.bundleId),
                                    new AnalyticEventData("version", bugContext.version)
                                },
                                false,
                                true);
        }

        /// <summary>
        /// MainGameInit completion. Together with GetBaseOnGameReady it forms a handshake in which
        /// whichever runs second requests the base view. If mStartFinished is false here, the
        /// request is left to GetBaseOnGameReady; on reloads it is already true, so the base view
        /// is requested here.
        /// </summary>
        private void OnGameReady()
        {
            mMSCFinished_MainGameInit = true;
            log.Info("GetBaseOnGameReady");

            RootView.Inst.OnDataReady();

            RootView.Inst.BaseControl.RefreshInstancesContext();

            if (mStartFinished)
            {
                log.Info("GetBaseOnGameReady\n");
                RootView.Inst.RequestBaseView();
            }
        }


        /// <summary>
        /// External signal that startup may finish. It also sets mStartFinished, which ends the
        /// first-load phase for IsFirstLoad and stops the loading-text loop.
        /// </summary>
        public void GetBaseOnGameReady()
        {
            if (mMSCFinished_MainGameInit)
            {
                log.Info("GetBaseOnGameReady\n");
                RootView.Inst.RequestBaseView();
            }

            mStartFinished = true;
        }

        /// <summary>
        /// Only connect events act. It starts the keep-alive process once per session, replaces the
        /// gateway ping, marks the port as good, and sends authentication with the platform type,
        /// network, auth data and client IP from Config; the reply arrives in
        /// OnGatewayAuthenticated.
        /// </summary>
        private void OnGatewayConnectionChanged(bool isConnected)
        {
            log.Info("OnGatewayConnectionChanged: isConnected = ", isConnected);
            if (isConnected)
            {
                //--KEEPALIVE
                if (mPingOtherServices == null)
                {
                    mPingOtherServices = new RepeatingProcess(Call.Make(SendKeepAliveOtherServices),
                        PING_DURATION_BASE);
                    Scheduler.Inst.Register(mPingOtherServices);
                }

                if (mPingGatewaySendHandle.IsValid)
                {
                    mGatewayComms.ClearRepeatingMessage(mPingGatewaySendHandle);
                    mPingGatewaySendHandle = RepeatingSendHandle.Empty;
                }

                mPingGatewaySendHandle = mGatewayComms.SendPingRepeating(PING_DURATION_GATEWAY);
                GatewayConnection.SetCurrentPortSuccess(true);
                
                log.Info("Connected to gateway, requesting authentication");
                mGatewayIsAuthenticating = true;
                mGatewayComms.Authenticate(mPlatformComms.PlatformType, Config.Inst.SOCIAL_NETWORK,
                    Config.Inst.AUTH_TYPE, Config.Inst.AUTH_DATA,
                    Config.Inst.CLIENT_IP);
            }
        }

        /// <summary>
        /// Login callback after an install-failure retry: sets the login type and re-sends
        /// authentication on the existing connection.
        /// </summary>
        public void ReauthenticateGateway(UserAccountManager.LoginData data, UserAccountManager.LoginResult result)
        {
            GameLoginController.Inst.PrimaryLoginType = data.socialNetwork;
            OnGatewayConnectionChanged(true);
        }

        private void SendKeepAliveOtherServices()
        {
            RootView.Inst.SendMetaKeepAlive(Time.time.ToString());
        }

        /// <summary>
        /// Builds the ban text. A missing, null or unparsable timeleft counts as 0, which shows the
        /// permanent-ban string; a positive value is formatted into scratch slot s0 for the timed
        /// string. Any message field is appended after a blank line, and the result goes into an
        /// unclosable popup.
        /// </summary>
        private void ShowSuspendedAuthMessage(Dictionary<string, object> jsonData)
        {
            string message;

            string banExplanation = string.Empty;

            object timeLeftVal = null;
            object messageData = null;

            int timeLeft;
            if (jsonData == null ||
                !jsonData.TryGetValue("timeleft", out messageData) ||
                messageData == null ||
                !Int32.TryParse(messageData.ToString(), out timeLeft))
            {
                timeLeft = 0;
                log.Remote("ERROR.Game.ShowSuspendedAuthMessage.Parse", "Failed to parse timeLeft parameter: ", messageData);
            }

            if (timeLeft == 0)
            {
                banExplanation += "[/s.user_banned_perm]";
            }
            else
            {
                Lib.Engine.GameData.Context.Scratch["s0"] = StringUtil.FormatTime(timeLeft);
                banExplanation += Lib.Engine.GameData.Context.Scratch.Process("[/s.user_banned]");
            }

            // The message text is read into timeLeftVal.
            if (jsonData != null && jsonData.TryGetValue("message", out timeLeftVal))
            {
                message = timeLeftVal.ToString();
                banExplanation += "\n\n" + message;
            }
            else
            {
                log.Warn("No reason for Suspended account");
            }

            log.Info("User suspended: ", banExplanation);

            LoadingScreen.Disable();

            GameEventManager.Inst.AddUnclosablePopupDialog("SUSPENDED_USER", "[/s.user_banned_title]", banExplanation, string.Empty);
        }

        /// <summary>
        /// Popup with a single Retry button, which is also the back-button default;
        /// OnInstallFailedRetry logs in again without the default login.
        /// </summary>
        void ShowInstallFailedMessage()
        {
            RootView.Inst.DisableLoadingScreen();

            GenericPopupDialogController.ButtonSetup[] buttonSetup = new GenericPopupDialogController.ButtonSetup[] {
                new GenericPopupDialogController.ButtonSetup() { 
                    buttonType = GenericPopupDialogController.ButtonType.GenBlue,
                    id = "Retry", 
                    label = "[/s.retry]", 
                    isBackButtonDefault = true
                }
            };
            GameEventManager.Inst.AddPopupDialog("InstallFailed",
                "[/s.retry:U]", "[/s.install_failed]", buttonSetup, Call<GameObject>.Make(OnInstallFailedRetry), true, false);
        }

        void OnInstallFailedRetry(GameObject obj)
        {
            log.Error("OnInstallFailedRetry: Install Failed");
            GameLoginController.Inst.LoginCancelled = false;
            GameLoginController.Inst.InitAccountLogin(false, ReauthenticateGateway);
        }

        /// <summary>
        /// Final step of authentication. It opens the player's base, restarts the base and
        /// framework keep-alives, sends one ping and keep-alive now, and reports client info. It
        /// then arms the inactivity timer, stores the player id, flags new users, updates the push
        /// user id outside sandbox, saves the login preference, and tells RootView.
        /// </summary>
        void OnGatewayAuthenticationComplete(string playerId, bool isNew)
        {
            log.Info("Gateway authentication complete. PlayerId: ", playerId, ", IsNew: ", isNew);
            mGatewayIsAuthenticating = false;
            LoadingScreen.ItemFinishedLoading(1.0f);

            ResponseOnConnectedBase();

            if (mPingBaseSendHandle.IsValid)
            {
                mBaseComms.ClearRepeatingMessage(mPingBaseSendHandle);
                mPingBaseSendHandle = RepeatingSendHandle.Empty;
            }

            mPingBaseSendHandle = mBaseComms.PingRepeating(PING_DURATION_BASE);

            if (mPingFrameworkSendHandle.IsValid)
            {
                mGatewayComms.ClearRepeatingMessage(mPingFrameworkSendHandle);
                mPingFrameworkSendHandle = RepeatingSendHandle.Empty;
            }

            mPingFrameworkSendHandle = mFrameworkComms.KeepAliveRepeating(PING_DURATION_BASE);

            mGatewayComms.SendPing();
            SendKeepAliveOtherServices();

            SendClientInfo();

            //Initialise the game timeout
            mGameTimeoutLastInputTime = InputManager.Inst.LastInputTime;

            // The timer is reused across sessions while it still exists; Change restarts the
            // countdown with no period, so it fires once.
            if (mGameTimeoutThreaded != null)
            {
                mGameTimeoutThreaded.Change(GAME_TIMEOUT_MILLIS, Timeout.Infinite);
            }
            else
            {
                mGameTimeoutThreaded = new Timer(OnGameTimeoutThreaded_Elapsed, null,
                    GAME_TIMEOUT_MILLIS, Timeout.Infinite);
            }

            Config.Inst.SetPlayerId(playerId);
            mPlatformComms.SetPlayerId(playerId);

            if (isNew)
            {
                //set up install tracking - new user
                mPlatformComms.CallInstallPixels(playerId);
                mIsNewUser = true;
            }

            // Sent only when the id has changed since the last report, and never in sandbox
            // builds.
            if (mAppboyUserid != playerId)
            {
                mAppboyUserid = playerId;
                if (Config.Inst.BUILD_ENV != "sandbox")
                {
                    mPlatformComms.SetAppboyUserid(playerId);
                }
            }

            //Set the preferred login device here on a successful login
            GameLoginController.Inst.SaveLoginPreference();

            //Clear the login controller so there's no pending attempts
            GameLoginController.Inst.Clear();

            RootView.Inst.OnGatewayAuthenticated();
        }

        /// <summary>
        /// Runs on a thread-pool thread; OnCommsDisconnection moves the real work onto the main
        /// thread.
        /// </summary>
        private void OnGameTimeoutThreaded_Elapsed(System.Object state)
        {
            //--we've gotten here because the game has been sent to sleep and we're on a server thread with timeout sleep status
            log.Info("Game timeout threaded timer has triggered");

            if (mGameTimeoutThreaded == null)
            {
                log.Remote("ERROR.Game.OnGameTimeoutThreaded", "Recieved game timeout from a null object");
                return;
            }

            UserInputGameTimeout();
        }

        /// <summary>
        /// Marks the disconnect as user-triggered and tears down with the timeout dialog; 600
        /// seconds gives "inactive for 10 minutes".
        /// </summary>
        public void UserInputGameTimeout()
        {
            mGatewayComms.UserTriggeredDisconnect = true;
            OnCommsDisconnection("Game: User inactive for " + GAME_TIMEOUT / 60 + " minutes", GAME_TIMEOUT_MESSAGE);
        }

        /// <summary>
        /// Result of handing the refresh token to the framework: success completes authentication,
        /// and failure disconnects with the standard dialog.
        /// </summary>
        void OnRefreshTokenSentResponse(FrameworkResponse resp, string playerId, bool isNew)
        {
            log.Info("Refresh Token Sent. Success: ", resp.Successful, ", Data: ", resp.Data);

            if (resp.Successful)
            {
                OnGatewayAuthenticationComplete(playerId, isNew);
            }
            else
            {
                OnCommsDisconnection("Invalid refresh token", STANDARD_DISCONNECT_MESSAGE);
            }
        }

        void OnRefreshTokenReceived(string refreshToken, string playerId, bool isNew)
        {
            log.Info("Received refresh token");
            mGatewayIsAuthenticating = false;

            if (mFrameworkComms != null)
            {
                var data = new Dictionary<string, object>();
                data.Add("auth_code", refreshToken);
                data.Add("auth_platform", Config.Inst.SOCIAL_NETWORK.ToString());
                mFrameworkComms.PutAuthorisationCode(MiniJSON.Json.Serialize(data),
                    Call<FrameworkResponse>.Make<string, bool>(OnRefreshTokenSentResponse, playerId, isNew));
            }
        }

        /// <summary>
        /// Handles the gateway's authentication reply. The code is split at its first bar into a
        /// response id and data, so LOGIN_SUCCESS_GUEST|tok gives id LOGIN_SUCCESS_GUEST and data
        /// tok, while a code without a bar is all id. A redirect node id takes priority: it is
        /// stored, a success saves the guest token and login preference, and the game reloads.
        /// </summary>
        void OnGatewayAuthenticated(AuthenticationResponse response)
        {
            var success = response.authenticated;
            var playerId = response.playerid;
            var isNew = response.isNew;

            Game.Inst.SessionId = response.sessionId;
            SocialNetwork socialNetwork = Config.Inst.SOCIAL_NETWORK;
            string socialStr = socialNetwork.ToString();
            Lib.Engine.GameData.Context.Root["platformInfo.authPlatform"] = socialStr;
            Lib.Engine.GameData.Context.Root["platformInfo.authPlatformStr"] = StringUtil.EmptyStringBuilder.Append("[/s.").Append(socialStr).Append(']').ToString();

            var code = response.codeSpecified ? response.code : null;

            log.Info("ResponseCode: ", code);

            string responseId = null;
            string data = null;

            if (!String.IsNullOrEmpty(code))
            {
                var tokenIx = code.IndexOf("|");

                if (tokenIx >= 0)
                {
                    responseId = code.Substring(0, tokenIx);

                    if (tokenIx < code.Length)
                    {
                        data = code.Substring(tokenIx + 1);
                    }
                    else
                    {
                        data = null;
                    }
                }
                else
                {
                    responseId = code;
                    data = null;
                }
            }

            log.Info("Authentication Response. Success: ", success, ", PlayerId: ", playerId, ", IsNew: ",
                isNew, ", Code: ", responseId, ", Data: ", data);

            if (response.redirectNodeIdSpecified && !String.IsNullOrEmpty(response.redirectNodeId))
            {
                var nodeId = response.redirectNodeId;

                GatewayConnection.SetGatewayNodeId(nodeId);

                //Configuring the local monolith id to redirect to same machine when not in production build mode
                if (Config.Inst.BUILD_ENV == "sandbox")
                {
                    //Get the monolith part from the node id
                    string mono = nodeId.Substring(nodeId.Length - 3, 2);

                    // In sandbox, the two characters before the last one of the node id are parsed
                    // as the local monolith id, so ab-07x gives 07 and id 7; Int32.Parse throws if
                    // they are not digits.
                    int localMonolithId = Int32.Parse(mono);
                    log.Info("Setting local monolith id to redirect using different ports. ", mono, " | ", localMonolithId);
                    Config.Inst.LocalMonolithId = localMonolithId;
                }

                if (success)
                {
                    //Saving the guest token when we log in as a guest to this monolith
                    if (responseId != null && responseId.ToUpper() == "LOGIN_SUCCESS_GUEST")
                    {
                        UserAccountManager.Inst.SaveGuestToken(data);
                    }

                    GameLoginController.Inst.SaveLoginPreference();
                }

                // The reload rebuilds comms, and the next maintenance request carries the node id
                // stored above as its nodeid parameter.
                ReloadGame("Gateway redirecting to correct node...");
                return;
            }

            // A failed login drops the node id, so later maintenance requests no longer send it.
            if (!success)
            {
                //Clear out the gateway node session send since we didn't log in successfully
                GatewayConnection.ClearGatewayNodeId();
            }

            Dictionary<string, object> dataObj = null;
            if (!String.IsNullOrEmpty(data))
            {
                dataObj = MiniJSON.Json.Deserialize(data) as Dictionary<string, object>;
            }

            // Response ids are matched case-insensitively by upper-casing. SUSPENDED,
            // INSTALL_FAILURE and REFRESH_TOKEN_EXPIRED return from here; the others fall through
            // to the success check below.
            if (!String.IsNullOrEmpty(responseId))
            {
                switch (responseId.ToUpper())
                {
                    case "LOGIN_SUCCESS":
                        log.Info("Received successfull login from framework");
                        break;
                    case "LOGIN_SUCCESS_GUEST":
                        log.Info("Login Successful - Guest. Token received: ", !String.IsNullOrEmpty(data));

                        UserAccountManager.Inst.SaveGuestToken(data);

                        UserAccountManager.Inst.ForceFullLoginOnNextAttempt_GUEST(); //next attempt is the full login since its invalid
                        break;
                    case "INVALID_LOGIN":
                        log.Info("Framework returned invalid login");
                        break;
                    case "SUSPENDED":
                        log.Info("User is currently suspended");
                        GameLoginController.Inst.ClearLoginPreference();
                        ShowSuspendedAuthMessage(dataObj);
                        return;
                    case "INSTALL_FAILURE":
                        log.Remote("ERROR.Game.OnGatewayAuthenticated.InstallFailure", "Unable to install user to game");
                        GameLoginController.Inst.ClearLoginPreference();
                        OnCommsDisconnection("Failed gateway authentication", Call.Make(ShowInstallFailedMessage));
                        return;
                    case "REFRESH_TOKEN_EXPIRED":
                        log.Info("Requesting refresh token");
                        // Keeps the MainGameInit timeout suspended while the refresh token is
                        // fetched.
                        mGatewayIsAuthenticating = true;
                        UserAccountManager.Inst.RequestRefreshToken(socialNetwork,
                            delegate(UserAccountManager.LoginData d, UserAccountManager.LoginResult r)
                            {
                                OnGoogleRefreshTokenReceived(d, r, playerId, isNew);
                            });
                        return;
                    default:
                        log.Remote("ERROR.Game.OnGatewayAuthenticated.LoginCode", "Unknown login code: ", responseId);
                        break;
                }
            }

            if (success)
            {
                OnGatewayAuthenticationComplete(playerId, isNew);
            }
            else
            {
                log.Info("Gateway Authentication returned false. Login failed but no response code specified");

                // Cancels the load timeouts, clears the saved login and logs out, then shows a
                // login-failed message whose button, also bound to back, reloads the game.
                mMSC_Cancelled = true;
                GameLoginController.Inst.ClearLoginPreference();
                GameLoginController.Inst.LogoutFromAccount();
                GameLoginController.Inst.LoginCancelled = false;
                Inst.LoadingScreen.Disable();

                //show basics error
                UserFacingErrorMessage.Inst.ShowMessage("accountlink_loginfail");
                UserFacingErrorMessage.Inst.ShowButton("pre_accept", new EventDelegate(FrameworkAuthFailedDialogClosed));
                UserFacingErrorMessage.Inst.BackButtonToTriggerDialogButtonCallback = true;
            }
        }

        private void FrameworkAuthFailedDialogClosed()
        {
            ReloadGame("FrameworkAuthFailedDialogClosed");
        }

        /// <summary>
        /// Success forwards the new token; any other result reloads to the account selection dialog
        /// without the default login.
        /// </summary>
        void OnGoogleRefreshTokenReceived(UserAccountManager.LoginData data, UserAccountManager.LoginResult result, string playerId, bool isNew)
        {
            if (result == UserAccountManager.LoginResult.Success)
            {
                OnRefreshTokenReceived(data.authData, playerId, isNew);
            }
            else
            {
                ReloadToAccountSelectionDialog("Failed request for refresh token");
            }
        }

        /// <summary>
        /// Shows each broadcast as its own popup, with Time.time in the id so that several can be
        /// queued; the text is read from dialogs.svrbroadcast.msg.
        /// </summary>
        void OnGatewayBroadcastMessage(string msg)
        {
            var dialogBox = "dialogs.svrbroadcast";
            var ctx = Lib.Engine.GameData.Context.Root.Get(dialogBox);
            ctx["msg"] = msg;
            GameEventManager.Inst.AddPopupDialog("svrbroadcast" + Time.time, "/dialog.messagebox.svrbroadcast", (Call<GameObject>)null, dialogBox, string.Empty);
        }

        void OnAtlasLoaded(Descr d)
        {
        }

        void OnDamageSlotsLoaded(Descr d)
        {
        }

        //This 'slaps' a bproxy on it to pass it through to update
        public void DispatchBProxy(string msg)
        {
            log.Info("bispatchBProxy: [", msg, "]");
            RootView.Inst.DispatchBProxy(msg);
        }

        public void DispatchChat(string command)
        {
            log.Info("dispatchChat: [", command, "]");
            RootView.Inst.DispatchChat(command);
        }

        public void DispatchAlliance(string command)
        {
            log.Info("dispatchAlliance: [", command, "]");
            RootView.Inst.DispatchAlliance(command);
        }

        public void DispatchMeta(string fullMsg, string[] tokens, int mapId)
        {
            if(EnableMetaLogging)
            {
            }

            // Exceptions from RootView are logged with the raw message and map id, then swallowed,
            // so one bad message does not stop dispatch.
            try
            {
                RootView.Inst.DispatchMeta(tokens, mapId);
            }
            catch (Exception e)
            {
                log.Error("Failed processing message [", mapId, "]: ", fullMsg);
                log.Remote("CRITICAL.Game.DispatchMeta", "Failed processing meta message (see log for message info). Stack Top: ", e == null ? "null" : ExceptionUtil.GetTopLineForLog(e), " Error: ", e);
            }
        }

        private void OnBaseConnectionAuthenticated()
        {
            // Specifically calling this after the authentication has passed, so that we don't
            // waste calls repeasting and failing at the WritePlatformContext() when the gateway
            // has a broken connection
            WritePlatformContext();
        }

        /// <summary>
        /// Writes enableBrag as 1 or 0 under platform in the Context tree.
        /// </summary>
        private void WritePlatformContext()
        {
            Context platform = Context.Root.Get("platform");

            platform["enableBrag"] = (mPlatformComms.CanBrag) ? 1 : 0;
        }

        /// <summary>
        /// Base messages are dropped while a disconnect is pending or running. The first token
        /// selects a handler; tokens that match no case go to ScriptManager, and then to RootView
        /// if the script manager does not take them, unless they start with a space. Any exception,
        /// including a bad parse or a missing token, is logged remotely and the message is dropped.
        /// </summary>
        public void DispatchBase(string[] tokens)
        {
            if (mDisconnectInProgress || mDisconnectPending)
            {
                return;
            }

            try
            {
                if (tokens.Length > 0)
                {
                    log.Info("dispatchBase: [", string.Join(",", tokens), "]");
                    switch (tokens[0])
                    {
                        case "*":
                            OnBaseConnectionAuthenticated();
                            return;
                        case "#":
                            // This is the the ping response from the base server, swallow it.
                            return;
                        case "r":
                            ResponseOnPlayerBaseConnected();
                            return;
                        case "abt":
                            ResponseOnABConfig(tokens[1], tokens[2]);
                            return;
                        case "cgf":
                            ResponseOnGameFlags(tokens);
                            return;
                        case "s":
                            ResponseOnBaseSetInstanceProperty(tokens[1], tokens[2], tokens[3]);
                            return;
                        case "s64":
                            // The value passes through Encode.UTF8 before it is stored.
                            ResponseOnBaseSetInstanceProperty(tokens[1], tokens[2], Lib.Engine.Utils.Encode.UTF8(tokens[3]));
                            return;
                        case "i":
                            ResponseOnBaseSetInstanceProperty(tokens[1], tokens[2], int.Parse(tokens[3]));
                            return;
                        case "f":
                            ResponseOnBaseSetInstanceProperty(tokens[1], tokens[2], float.Parse(tokens[3]));
                            return;
                        case "b":
                            // Any value other than 0 stores 1.
                            ResponseOnBaseSetInstanceProperty(tokens[1], tokens[2], tokens[3] != "0" ? 1 : 0);
                            return;
                        case "cls":
                            ResponseOnClientSettingMessage(tokens);
                            return;
                        case "clsj":
                            // Single line client setting JSON message
                            ResponseOnClientSettingMessageFull(tokens);
                            return;
                        case "ral":
                            ResponseOnRecentAttackersListRequested(tokens);
                            return;
                        case "ft":
                            mGameState.FreeTimeSeconds = int.Parse(tokens[1]);
                            return;
                    }
                    if (tokens[0][0] != (' ')) //ignore the other player's like chat messages, which start with a space
                    {
                        if (!ScriptManager.Inst.Dispatch(tokens))
                        {
                            RootView.Inst.DispatchBase(tokens);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                log.Error("Failed processing message: ", string.Join(",", tokens));
                log.Remote("CRITICAL.Game.DispatchBase", "Failed processing base message (see log for info). Stack Top: ", e == null ? "null" : ExceptionUtil.GetTopLineForLog(e), " Error: ", e);
            }
        }

        /// <summary>
        /// Each token after cgf is key:value. Example: vsec_end_time:5000 at current time 4000
        /// stores endTime 5000 and, with 1000 seconds left and base data loaded, creates the
        /// notifications; other keys are stored as strings. Empty tokens are skipped, a token with
        /// extra colons fails the assert and keeps the text between the first two, and a token
        /// without a colon throws on flag[1].
        /// </summary>
        void ResponseOnGameFlags(string[] tokens)
        {
            Context gameFlags = Context.Root.Get(GAME_FLAG_CONTEXT);

            // beginning at one to skip over flags identifier
            for (int i = 1; i < tokens.Length; i++)
            {
                if (tokens[i].Length > 0)
                {
                    // splitting each flag to seperate key and value, should only be 2 after split
                    string[] flag = tokens[i].Split(':');

                    DebugUtils.Assert(flag.Length == 2, "Invalid game flag string: ", tokens[i]);
                    // setting flag in global scope
                    switch (flag[0])
                    {
                        case (FLAG_VSEC_END_TIME):
                            long currentTime = OSTime.GetUTCTime();
                            int endTime = int.Parse(flag[1]);
                            int timeRemaining = endTime - (int)currentTime;
                            gameFlags["vsecEvent.endTime"] = endTime;
                            if (timeRemaining > 0 && RootView.Inst.BaseControl != null && RootView.Inst.BaseControl.InitialDataLoaded)
                            {
                                RootView.Inst.CreateNotificationsFromGameFlags();
                            }
                            break;

                        default:
                            gameFlags[flag[0]] = flag[1];
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Accepted once per session: a later abt is ignored until stage 4 nulls the map. Both
        /// semicolon-separated lists go into mABTestDataConfig and config.ab. The data-affecting
        /// list is then parsed again on its own and applied as GameState overrides, whose
        /// completion runs OnGameABDataLoaded.
        /// </summary>
        void ResponseOnABConfig(string dataAffectingSplits, string nonDataAffectingSplits)
        {
            log.Info("ResponseOnABConfig");
            if (mABTestDataConfig != null)
            {
                return;
            }

            // We recieved two parameters from the base which we need to split into flags to store. Some of them will need 
            // to be parsed now as they will affect the contents of descriptors, such as which asset bundles we will download
            // We will end up with a key value context tree using the directory pattern. For example:
            // Split Recieved: dimesional_splits:isf
            // Stored Context: Context.Root.Get("config.ab")["dimesional_splits"] = "isf"


            Action<Dictionary<string, string>, string[], Context, string> Parse = delegate(Dictionary<string, string> dictionary, string[] tokens, Context context, string logPrefix)
            {
                foreach (var split in tokens)
                {
                    if (string.IsNullOrEmpty(split))
                        continue;

                    log.Info(logPrefix, "A/B Config: ", split);
                    // Each split must be key:value. A key repeated within or across the lists
                    // makes Dictionary.Add throw, and a split without a colon fails on pair[1];
                    // DispatchBase catches and logs either case.
                    string[] pair = split.Split(':');

                    dictionary.Add(pair[0], pair[1]);
                    if (context != null)
                    {

                        context[pair[0]] = pair[1];
                    }
                }
            };

            using (MultiStageCallback abConfigLoadMSC = MultiStageCallback.Create("ABConfigLoad", OnGameABDataLoaded))
            {
                var abConfig = Context.Root.Get("config.ab");

                String[] dataTokens = dataAffectingSplits.Split(';');
                String[] nonDataTokens = nonDataAffectingSplits.Split(';');

                mABTestDataConfig = new Dictionary<string, string>();

                Parse(mABTestDataConfig, dataTokens, abConfig, string.Empty);
                Parse(mABTestDataConfig, nonDataTokens, abConfig, string.Empty);

                //-----------------------------------------------
                // Apply Data Affecting Splits
                //-----------------------------------------------
                var dataSplits = new Dictionary<string, string>();
                Parse(dataSplits, dataTokens, null, "[data] ");
                mGameState.LoadABTestOverrides(dataSplits, abConfigLoadMSC.CreateChildCall("LoadABOverrides"));
            }
        }

        /// <summary>
        /// Ids that start with a digit are base instances; others are objects. Example: id 42, name
        /// hp gives instances.base.42.hp, and id ship, name hp gives objects.ship.hp. It uses the
        /// shared StringBuilder, cleared by setting Length to 0, so the builder's text must not be
        /// held across calls.
        /// </summary>
        void ResponseOnBaseSetInstanceProperty(string id, string name, object value)
        {
            StringBuilder key = StringUtil.SharedStringBuilder;
            key.Length = 0;

            bool isId = (id[0] >= '0' && id[0] <= '9');

            if (isId)
            {
                Context.Root[key.Append("instances.base.").Append(id).Append('.').Append(name).ToString()] = value;
            }
            else
            {
                Context.Root[key.Append("objects.").Append(id).Append('.').Append(name).ToString()] = value;
            }

            RootView.Inst.OnBasePropertySet(id, name, value, isId);
        }

        /// <summary>
        /// Tokens after the key are rejoined with commas, so cls,volume,1,2 gives key volume and
        /// value 1,2.
        /// </summary>
        void ResponseOnClientSettingMessage(string[] tokens)
        {
            string settingsKey = tokens[1];
            string settingsValue = string.Join(",", tokens, 2, tokens.Length - 2);
            ClientSettingsManager.Inst.LoadServerSetting(settingsKey, settingsValue);
        }

        /// <summary>
        /// Rejoins everything after clsj with commas into one JSON string.
        /// </summary>
        void ResponseOnClientSettingMessageFull(string[] tokens)
        {
            ClientSettingsManager.Inst.LoadServerSettingsFromJSON(string.Join(",", tokens, 1, tokens.Length - 1));
        }

        /// <summary>
        /// Each token is baseId:count. Example: ral,12:3,45:1 sets attackcount 3 on
        /// instances.base.12 and 1 on instances.base.45, then stores
        /// instances.base.12,instances.base.45, with a trailing comma, as the bookmark list. An
        /// empty token ends the list early.
        /// </summary>
        void ResponseOnRecentAttackersListRequested(string[] tokens)
        {
            var fullBaseIds = new System.Text.StringBuilder();
            int listSize = tokens.Length;

            for (int i = 1; i < listSize; ++i)
            {
                if (tokens[i] == String.Empty) // no recent attackers
                {
                    break;
                }

                var recentAttackerDetails = tokens[i];

                string[] attackerDetails = recentAttackerDetails.Split(':');

                var contextKey = "instances.base." + attackerDetails[0];
                string attackCount = attackerDetails[1];
                var context = Context.Root.Get("instances.base." + attackerDetails[0]);

                context["attackcount"] = attackCount;

                fullBaseIds.Append(contextKey);

                fullBaseIds.Append(",");

            }
            var dialogContext = Context.Root.Get("dialog");

            dialogContext["bookmarks.recentattackers"] = fullBaseIds.ToString();
        }

        /// <summary>
        /// Opens the player's base using USER_ID from Config; the base replies with r, which
        /// ResponseOnPlayerBaseConnected handles.
        /// </summary>
        void ResponseOnConnectedBase()
        {
            log.Info("Connecting player: " + Config.Inst.USER_ID);
            mBaseComms.ConnectToBase(Config.Inst.USER_ID);
        }

        /// <summary>
        /// Reports the platform and device quality, then sends the push token if it has not been
        /// sent yet.
        /// </summary>
        void ResponseOnPlayerBaseConnected()
        {
            log.Info("Player connected to the base server");
            string device = Gfx.Inst.QualitySettings.CurrentDevice.ToString();
            string platform = "ios";

            mBaseComms.SendDeviceType(platform, device);

            //If we're the first load we can do the push record here if it hasn't been sent yet
            RecordDeviceToken();
        }

        /// <summary>
        /// Per-frame driver. During a teardown it runs one dispose stage and skips the rest of the
        /// frame. Otherwise it polls the internet test, or waits out the device-information
        /// timeout, and then runs the normal subsystem update.
        /// </summary>
        public void Update()
        {
            if (!mPreInitStarted)
            {
                return;
            }

            ThreadManager.Inst.UpdateMainThread();

            MaintenanceState.Update();

            if (mDisposingState != GameDisposingState.None)
            {
                DisposeCommsInternal();
                return;
            }
            else if (!mInternetConnectionVerified && mPerformingInternetCheck)
            {
                UpdateInitialInternetCheck();
            }
            else if (mWaitingOnDeviceInformation)
            {
                if (OSTime.GetUTCTimeMilli() > mDeviceInformationStartTime + DEVICE_INFORMATION_TIMEOUT)
                {
                    log.Info("Waiting on device information timed out");
                    mWaitingOnDeviceInformation = false;
                    DeviceInformation.Inst.ContinueOnTrackingIDsReady(null);
                    CheckMaintenancePage();
                }
            }

            InternalUpdate();
        }

        /// <summary>
        /// The primary test gets 5 seconds from mInternetTestStartTime. The backup HTTP check does
        /// not reset that time, so its 10-second limit counts from the original start: a primary
        /// timeout at second 6 leaves the backup about 4 more seconds.
        /// </summary>
        private void UpdateInitialInternetCheck()
        {
            if (mBackupInternetCheckPerformed)
            {
                if (OSTime.GetUTCTime() - mInternetTestStartTime > 10)
                {
                    log.Info("Internet Backup Check Timedout in Update. TimeManager time: ", TimeManager.GetGameTimeSeconds(), " Internet check started: ", mInternetTestStartTime);
                    InternetConnectionTestFailed();
                }
            }
            else
            {
                if (OSTime.GetUTCTime() - mInternetTestStartTime > 5)
                {
                    log.Info("InternetCheck Timedout in Update. TimeManager time: ", TimeManager.GetGameTimeSeconds(), " Internet check started: ", mInternetTestStartTime);
                    InternetConnectionTestFailed();
                }
                else
                {
                    InternetConnectionTest.TestState state = mInternetConnectionTest.Update();

                    if (state == InternetConnectionTest.TestState.Successful)
                    {
                        InternetConnectionTestSuccess();
                    }
                    else if (state == InternetConnectionTest.TestState.Failed)
                    {
                        InternetConnectionTestFailed();
                    }
                }
            }
        }

        /// <summary>
        /// Frees the test and continues startup through OnInternetVerified.
        /// </summary>
        private void InternetConnectionTestSuccess()
        {
            log.Info("InternetConnectionTestSuccess");
            mInternetConnectionVerified = true;

            if (mInternetConnectionTest != null)
            {
                mInternetConnectionTest.Dispose();
                mInternetConnectionTest = null;
            }

            mPerformingInternetCheck = false;

            OnInternetVerified();
        }

        /// <summary>
        /// The first failure tries the maintenance URL as a backup check, or passes straight on if
        /// no URL is configured. A second failure stops the check and shows a message whose button
        /// reloads the game.
        /// </summary>
        private void InternetConnectionTestFailed()
        {
            log.Info("InternetConnectionTestFailed\n" + Environment.StackTrace);
            if (mInternetConnectionTest != null)
            {
                mInternetConnectionTest.Dispose();
                mInternetConnectionTest = null;
            }

            if (!mBackupInternetCheckPerformed)
            {
                log.Info("Try backup internet check: ", Config.Inst.MAINTENANCE_URL);
                mBackupInternetCheckPerformed = true;

                //do a second HTTP check against the maintenance service and if its succesful then continue
                if (!String.IsNullOrEmpty(Config.Inst.MAINTENANCE_URL))
                {
                    Services.Inst.WebService.Load(0, Config.Inst.MAINTENANCE_URL + "?timestamp=" + OSTime.GetUTCTime(), ServiceEndPointHTTPCheckSuccess, ServiceEndPointHTTPCheckFailed);
                }
                else
                {
                    InternetConnectionTestSuccess();
                }
            }
            else
            {

                mPerformingInternetCheck = false;
                //final fail, indicates there is an issue

                //remove any loading screens
                LoadingScreen.Disable();

                UserFacingErrorMessage.Inst.ShowMessage("pre_check_internet");
                UserFacingErrorMessage.Inst.ShowButton("pre_accept", new EventDelegate(NoInternetDialogButtonPressed));
                UserFacingErrorMessage.Inst.AutoQuitOnBackButton = true;
            }


        }

        private void ServiceEndPointHTTPCheckSuccess(WebService.Request req)
        {
            log.Info("ServiceEndPointHTTPCheckSuccess");

            InternetConnectionTestSuccess();

        }

        private void ServiceEndPointHTTPCheckFailed(WebService.Request req)
        {
            log.Info("ServiceEndPointHTTPCheckFailed");

            InternetConnectionTestFailed();

        }

        public void NoInternetDialogButtonPressed()
        {
            log.Info("NoInternetDialogButtonPressed - trying again");

            //try and load them in again
            UserFacingErrorMessage.Inst.RemoveMessage();
            ReloadGame("Triggered from NoInternetDialog User input");

        }



        public void OnGameQuitRequired(string reason)
        {
            log.Remote("Game::OnGameQuitRequired", reason);

            UserFacingErrorMessage.Inst.ShowMessage("pre_error");
            UserFacingErrorMessage.Inst.ShowButton("pre_exit", new EventDelegate(GameQuit));
        }

        /// <summary>
        /// Can be called off the main thread: it shows the loading screen on the main thread and
        /// quits after half a second.
        /// </summary>
        public void DelayedGameQuit()
        {
            ThreadManager.Inst.RunInMainThread(delegate()
            {
                if (LoadingScreen != null)
                {
                    LoadingScreen.Enable(RootView.ViewType.Base);
                }

                StartCoroutine("StartQuitGame");
            });
        }

        IEnumerator StartQuitGame()
        {
            yield return new WaitForSeconds(0.5f);

            Application.Quit();
        }

        public void GameQuit()
        {
            log.Info("GameQuit - calling Application.Quit\n" + Environment.StackTrace);
            Application.Quit();
        }

        /// <summary>
        /// mLastResumeTime is updated on both pause and resume, and WithinResumeTimeframe reads it.
        /// Resuming during maintenance reloads at once. Otherwise, after first load and outside a
        /// pending login, input is cleared and unlocked; on resume a ping is sent if the gateway is
        /// connected and authenticated, and anything else reloads the game.
        /// </summary>
        private void OnApplicationPause(bool isPaused)
        {
            mLastResumeTime = TimeManager.GetTimeSeconds();

            if (!isPaused && Game.MaintenanceState.InMaintenanceMode)
            {
                ReloadGame("Resume while in Maintenance");
                return;
            }

            if (IsFirstLoad || mFacebookPendingLogin)
            {
                return;
            }

            InputManager.Inst.ClearInputBuffer();
            InputManager.Inst.SetLocked(null);

            if (!isPaused)
            {
                log.Info("On Resume Start");
                log.Info("Gateway Comms - ", mGatewayComms);
                log.Info("External Login Activity - ", UserAccountManager.Inst.LoginInProcess);

                if (!UserAccountManager.Inst.LoginInProcess)
                {
                    if (mGatewayComms != null && mGatewayComms.IsConnected && mGatewayComms.IsAuthenticated &&
                        mGatewayComms.SendPing())
                    {
                        log.Info("Ping sent to Gateway");
                    }
                    else
                    {
                        log.Info("Gateway Comms not open. Cannot send ping");
                        ReloadGame("Comms not connected OnApplicationResume");
                    }
                }

                InputManager.Inst.LastInputTime = TimeManager.GetRealTimeSinceStartup();
                log.Info("On Resume Complete");
            }
            else
            {
                log.Info("On Application Suspend");
                // Don't ping here as it will mess up the session gatekeeping logic
            }
        }

        /// <summary>
        /// Sends a disconnect to the gateway and marks the teardown, then disposes RootView and the
        /// gateway comms directly rather than waiting for the staged dispose in Update.
        /// </summary>
        private void OnApplicationQuit()
        {
            log.Info("OnApplicationQuit");
            UnityEngine.Debug.Log("OnApplicationQuit");

            if (mGatewayComms != null)
            {
                mGatewayComms.UserTriggeredDisconnect = true;
                mGatewayComms.SendDisconnectToGateway();
            }

            DisposeComms();
            RootView.Inst.Dispose();

            DisposeGatewayComms(true);

            GameHasQuit = true;
        }

        /// <summary>
        /// Callback after a teardown; it refuses while a dispose stage is running. Stage 4 rebuilt
        /// the comms, so the new gateway is unconnected, and the loading screen, login preference
        /// and internet test restart; a gateway that is still connected only logs a warning.
        /// </summary>
        public void ReconnectComms(GameObject obj, bool useDefaultLogin)
        {
            log.Info("ReconnectComms");
            DebugUtils.Assert(mDisposingState == GameDisposingState.None,
                "Reconnect comms called before game has finished disposing. Current state: ", mDisposingState);

            if (mDisposingState != GameDisposingState.None)
            {
                log.Info("Current disposing state: ", mDisposingState);
                return;
            }

            mDisconnectInProgress = false;
            log.Info("still connected? " + !(mGatewayComms == null || !mGatewayComms.IsConnected));
            if (mGatewayComms == null || !mGatewayComms.IsConnected)
            {
                LoadingScreen.Enable(RootView.ViewType.Base);
                mUseDefaultLogin = useDefaultLogin;
                PerformInternetTest();
            }
            else
            {
                log.Warn("mGatewayComms is ", mGatewayComms == null ? "null" : "still connected",
                    ". Make sure DisposeComms is  complete before calling reconnect");
            }
        }

        /// <summary>
        /// Only marks stage 1 and cancels the load timeouts; the work runs from Update, one stage
        /// per frame.
        /// </summary>
        public void DisposeComms()
        {
            log.Info("Starting DisposeComms");
            log.Info("Set disposing state");
            mDisposingState = GameDisposingState.Stage1_DisposeEntities;
            log.Info("Disposing State = ", mDisposingState);

            // Notes on callbacks:
            // Callbacks based on messages will be dispatched on the frame after the message is sent
            // Normal callbacks will be dispatched after the next dispose message is reached, ie for
            // stage 1 - on disposing
            // stage 2 - after entities are disposed
            // stage 3 - after view is disposed
            // stage 4 - after cleanupcomplete
            mMSC_Cancelled = true;
        }

        /// <summary>
        /// Stage 1: stops the keep-alive and the inactivity timer, tells dependent managers about
        /// the disconnect, then disposes the gateway and every per-service connection before
        /// forcing a collection.
        /// </summary>
        private void DisposeCommsInternalDisposeEntities()
        {
            Disposable.SafeDispose(ref mPingOtherServices);

            if (mGameTimeoutThreaded != null)
            {
                mGameTimeoutThreaded.Dispose();
                mGameTimeoutThreaded = null;
            }

            // Notify dependent dispose systems of disconnect
            ClientSettingsManager.Inst.OnGameDisconnected();
            ScriptManager.Inst.OnGameDisconnect();
            LeaderboardRequestManager.Inst.OnGameDisconnected();
            AnalyticsService.Inst.OnGameDisconnected();

            // Dispose Game's Comms
            DisposeGatewayComms(true);

            Disposable.SafeDispose(ref mHydraComms);
            Disposable.SafeDispose(ref mFrameworkComms);
            Disposable.SafeDispose(ref mBaseComms);
            Disposable.SafeDispose(ref mSectorComms);

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Under the lock, it clears repeats and unsubscribes this object's handlers before
        /// disposing, so no late gateway event reaches Game, then nulls the field. With a null
        /// field, a second call does nothing.
        /// </summary>
        private void DisposeGatewayComms(bool userTriggered = false)
        {
            lock (mSetGatewayCommsLock)
            {
                if (mGatewayComms != null)
                {
                    if (userTriggered)
                    {
                        mGatewayComms.UserTriggeredDisconnect = true;
                    }

                    mGatewayComms.ClearAllRepeatingMessages();
                    mGatewayComms.OnAuthenticated -= OnGatewayAuthenticated;
                    mGatewayComms.OnConnectionChanged -= OnGatewayConnectionChanged;
                    mGatewayComms.OnBroadcastMessage -= OnGatewayBroadcastMessage;
                    mGatewayComms.Dispose();
                    mGatewayComms = null;
                }
            }
        }

        private void DisposeCommsInternalDisposeView()
        {
            RootView.Inst.DisposeView();
        }

        /// <summary>
        /// Stage 3: flushes delayed disposes and recreates the singletons. ClientSettingsManager is
        /// recreated only after stage 1 has told it about the disconnect. EntityManager is told
        /// after the new Scheduler exists, and descriptors are re-registered right after
        /// DescrManager is recreated.
        /// </summary>
        private void DisposeCommsInternalDisposeSingletons()
        {
            DisposeDelayedManager.Inst.DisposeAllNow();
            AudioSettings.Inst.DisconnectEvents();
            BattleResultManager.RecreateSingleton();
            FleetManager.RecreateSingleton();
            LeaderboardRequestManager.RecreateSingleton();
            AllianceSearchRequestManager.RecreateSingleton();

            // This needs to be done after the DisposeCommsInternalDisposeEntities processing but before we destroy a lot 
            // of the GameObjects etc
            ClientSettingsManager.RecreateSingleton();
            AudioSettings.Inst.Init();

            Scheduler.RecreateSingleton();
            EntityManager.Inst.OnSchedulerRecreated();
            ScriptIDRegistry.RecreateSingleton();
            ScriptManager.RecreateSingleton();
            GameEventManager.RecreateSingleton();
            RootView.RecreateSingleton();
            AudioStateMixer.RecreateSingleton();
            DescrManager.RecreateSingleton();
            Registration.RegisterDescriptors();
            ResearchHelper.RecreateSingleton();

            UICamera.ClearAllLockData();

            InternetStatusComponent.Reset();

            foreach (ScrollCamera sc in ScrollCamera.GetAllScrollCameras())
                sc.OnGameReset();

            // If we leave the memory clean up to the garbage collector we see six-fold increases in managed memory.
            // Explicitly doing a collect here is a win.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Runs one stage per call and advances the state. Stage 4 clears the A/B data and load
        /// flags, unloads textures and caches, rebuilds the core, returns to None, and only then
        /// runs the stored callback, so the callback sees a fresh core and IsDisconnecting false.
        /// </summary>
        private void DisposeCommsInternal()
        {
            log.Info("Running dispose state: ", mDisposingState);
            switch (mDisposingState)
            {
                //--The order these cases are processed DOES matter
                case GameDisposingState.Stage1_DisposeEntities:
                    DisposeCommsInternalDisposeEntities();
                    mDisposingState = GameDisposingState.Stage2_DisposeView;
                    break;

                case GameDisposingState.Stage2_DisposeView:
                    if (UIManager.Inst.IsInitialised)
                    {
                        UIManager.Inst.OnDisconnect();
                    }

                    DisposeCommsInternalDisposeView();
                    mDisposingState = GameDisposingState.Stage3_CleanupSingletons;
                    break;

                case GameDisposingState.Stage3_CleanupSingletons:
                    DisposeCommsInternalDisposeSingletons();
                    mDisposingState = GameDisposingState.Stage4_FinalCleanup;
                    break;

                case GameDisposingState.Stage4_FinalCleanup:
                    //--GameState dispose stuffs ABTestDataConfig
                    mABTestDataConfig = null;

                    mMSCFinished_GameState = false;
                    mMSCFinished_MainGameInit = false;

                    Gfx.Inst.UnloadTextures();

                    DataManager.Inst.ClearCache();
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    Resources.UnloadUnusedAssets();

                    // InitialiseGameCore recreates the comms, GameState and RootView for the next
                    // session.
                    InitialiseGameCore();

                    mDisposingState = GameDisposingState.None;

                    // The callback is taken out first, so a disconnect it starts can store a new
                    // one.
                    if (mCallOnDisposeComplete != null)
                    {
                        Call onDisposeComplete = mCallOnDisposeComplete;
                        mCallOnDisposeComplete = null;
                        log.Info("Running call on dispose complete callback: ", onDisposeComplete);
                        onDisposeComplete.Process();
                    }
                    
                    log.Info("Disconnect Complete");
                    mDisconnectInProgress = false;
                    break;
            }
        }


        /// <summary>
        /// Always creates iOS platform comms; outside sandbox it also reads the carrier and Wi-Fi
        /// state and sets the sender id.
        /// </summary>
        private void InitialisePlatformComms()
        {
            mPlatformComms = new IOSPlatformComms();

            // Basic platform comms setup will go here
            if (Config.Inst.BUILD_ENV != "sandbox")
            {
                Services.Inst.MobileCarrier = mPlatformComms.GetNetworkOperatorName();
                Services.Inst.WifiEnabled = mPlatformComms.IsWifiEnabled();
                log.Info("Info from platform. WifiEnabled: ", Services.Inst.WifiEnabled, ", MobileCarrier: ", Services.Inst.MobileCarrier);

                mPlatformComms.SetSenderId();
            }


        }

        /// <summary>
        /// Builds the gateway provider and hooks its events, then wraps it in the hydra, framework,
        /// base and sector connections. Base, hydra and sector receive this object as their
        /// messenger, so their messages arrive in the Dispatch methods.
        /// </summary>
        public void InitComms()
        {
            lock (mSetGatewayCommsLock)
            {
                log.Info("InitComms");

                InitialisePlatformComms();

                mGatewayComms = new GameServiceProvider();
                mGatewayComms.OnAuthenticated += OnGatewayAuthenticated;

                mGatewayComms.OnConnectionChanged += OnGatewayConnectionChanged;
                mGatewayComms.OnBroadcastMessage += OnGatewayBroadcastMessage;

                mHydraComms = new Comms.Hydra.HydraGatewayConnection(mGatewayComms, this);
                mFrameworkComms = new Comms.Framework.FrameworkGatewayConnection(mGatewayComms);
                mBaseComms = new BaseGatewayConnection(mGatewayComms, this);
                mSectorComms = new Comms.Sector.SectorGatewayConnection(mGatewayComms, this);

                AnalyticsService.Inst.Init(mGatewayComms);
            }
        }

        private void OnGUI()
        {
            InputManager.Inst.OnGUI();
            RootView.Inst.OnGUI();
        }

        public void OnPress(bool isPressed)
        {
            InputManager.Inst.OnPress(isPressed);
        }

        /// <summary>
        /// Times each subsystem inside the Game.Update sample. Gateway traffic is processed before
        /// the scheduler, input and views, so they see this frame's messages, and Registration is
        /// skipped on RootView's first loading frame. While authenticated, new input restarts the
        /// threaded timer, and once real time passes GAME_TIMEOUT, an idle time above it also
        /// disconnects.
        /// </summary>
        private void InternalUpdate()
        {
            mGameUpdatePerformanceSample.Start();
            TimeManager.Update();
            float dt = TimeManager.GetDt();

            if (mGatewayComms != null)
            {
                mGatewayCommsPerformanceSample.Start();
                mGatewayComms.Update();
                mGatewayCommsPerformanceSample.Stop();
            }

            // UPDATE //
            if (!RootView.Inst.IsFirstLoadingFrame)
            {
                mRegistrationPerformanceSample.Start();
                Registration.Update();
                mRegistrationPerformanceSample.Stop();
            }

            mSchedulerPerformanceSample.Start();
            Scheduler.Inst.Update();
            mSchedulerPerformanceSample.Stop();

            mInputPerformanceSample.Start();
            InputManager.Inst.Update();
            mInputPerformanceSample.Stop();

            // Updates main content
            mRootViewPerformanceSample.Start();
            RootView.Inst.Update(dt);
            mRootViewPerformanceSample.Stop();

            mScriptManagerPerformanceSample.Start();
            ScriptManager.Inst.Update(dt);
            mScriptManagerPerformanceSample.Stop();

            mAudioMixerPerformanceSample.Start();
            AudioStateMixer.Inst.Update(dt);
            mAudioMixerPerformanceSample.Stop();

            mDelayedDisposePerformanceSample.Start();
            DisposeDelayedManager.Inst.Update(dt);
            mDelayedDisposePerformanceSample.Stop();

            // Gateway instability is published only while connected.
            if (mGatewayComms != null && mGatewayComms.IsConnected)
            {
                InternetStatusComponent.GatewayIssue = !mGatewayComms.GatewayConnectionStable;
            }

            Gfx.Inst.Render(dt);

            mGameUpdatePerformanceSample.Stop();

            if (mGatewayComms != null && mGatewayComms.IsConnected && mGatewayComms.IsAuthenticated)
            {
                if (mGameTimeoutThreaded != null && mGameTimeoutLastInputTime != InputManager.Inst.LastInputTime)
                {
                    //--there's been an input event this update, so reset the threaded timeout
                    mGameTimeoutLastInputTime = InputManager.Inst.LastInputTime;
                    mGameTimeoutThreaded.Change(GAME_TIMEOUT_MILLIS, Timeout.Infinite);
                }

                if (TimeManager.GetRealTimeSinceStartup() > Game.GAME_TIMEOUT)
                {
                    if (InputManager.Inst.IdleTime > Game.GAME_TIMEOUT)
                    {
                        UserInputGameTimeout();
                    }
                }
            }


            // Sleep(0) gives up the rest of this thread's time slice to other ready threads.
            System.Threading.Thread.Sleep(0);
        }

        public void ForceCommsReconnect()
        {
            OnCommsDisconnection("force reconnect", STANDARD_DISCONNECT_MESSAGE);
        }

        /// <summary>
        /// Starts or stops a loop that disconnects and reconnects after random waits of 0.1 to 5
        /// seconds. StopCoroutine by name only stops coroutines started by name, which is how both
        /// are started.
        /// </summary>
        public void ForceCommsReconnectRepeatToggle()
        {
            mIsRepeatReconnecting = !mIsRepeatReconnecting;
            if (mIsRepeatReconnecting)
            {
                StartCoroutine("StartDisconnect");
            }
            else
            {
                StopCoroutine("StartDisconnect");
            }
        }

        IEnumerator StartDisconnect()
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 5f));
            UnityEngine.Debug.Log("Disconnect Comms");
            OnCommsDisconnection("Repeating Disconnect", Call.Make(() => { StartCoroutine("StartReconnect"); }));
        }

        IEnumerator StartReconnect()
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 5f));
            UnityEngine.Debug.Log("Reconnect Comms");
            ReconnectComms(null, true);
            if (mIsRepeatReconnecting) { StartCoroutine("StartDisconnect"); }
        }

        /// <summary>
        /// Shown after teardown. Example: type to looks up /dialog.messagebox.to. If that exists
        /// and the UI is up, it shows a popup whose close reloads the game; otherwise it shows the
        /// long generic error with no button. An empty type shows nothing beyond hiding the loading
        /// screen.
        /// </summary>
        private void DisplayDisconnectionMessage(string disposeMessage, string disposeMessageType)
        {
            RootView.Inst.DisableLoadingScreen();
            log.Info("DisplayDisconnectionMessage: type - ", disposeMessageType, " | message - ", disposeMessage);

            if (!String.IsNullOrEmpty(disposeMessageType))
            {
                string contextLookupString = "/dialog.messagebox." + disposeMessageType;

                if (UIManager.Inst.IsInitialised && Lib.Engine.GameData.Context.Root.Exists(contextLookupString) != null)
                {
                    GameEventManager.Inst.AddPopupDialog(disposeMessageType, contextLookupString,
                        Call<GameObject>.Make(obj => ReloadGame("Reload from DisplayDisconnectionMessage")), string.Empty, "ok");
                }
                else
                {
                    UserFacingErrorMessage.Inst.ShowMessage("pre_error_long");
                }
            }
        }

        /// <summary>
        /// Same as ReloadGame, but reconnects with useDefaultLogin false, so login starts from
        /// account selection.
        /// </summary>
        private void ReloadToAccountSelectionDialog(string reason)
        {
            // Reload to account dialog, but don't try and auto reconnect
            OnCommsDisconnection(reason, Call.Make<GameObject, bool>(ReconnectComms, null, false));
        }

        public void Logout()
        {
            log.Info("Triggering logout");
            GameLoginController.Inst.LogoutFromAccount();
            ReloadToAccountSelectionDialog("Account Logout");
        }

        /// <summary>
        /// True within 6 seconds of the last pause or resume, and only once mLastResumeTime is
        /// above 5000. Example: resumed at 6000 and disconnected at 6003 gives 3 &lt; 6, so the
        /// disconnect becomes a silent reload.
        /// </summary>
        public bool WithinResumeTimeframe()
        {
            return TimeManager.GetTimeSeconds() - mLastResumeTime < 6 && mLastResumeTime > 5000;
        }

        /// <summary>
        /// Drops any maintenance run and internet test, so neither continues into login during a
        /// teardown.
        /// </summary>
        public void CancelAnyInternetOrMaintenanceChecks()
        {
            MaintenanceState.Cancel();

            if (mInternetConnectionTest != null)
            {
                mInternetConnectionTest.Dispose();
                mInternetConnectionTest = null;
            }

            mPerformingInternetCheck = false;
        }

        /// <summary>
        /// Inside the resume window, the dialog is skipped and the game reloads; otherwise the
        /// teardown ends with DisplayDisconnectionMessage.
        /// </summary>
        public void OnCommsDisconnection(string message, string messType)
        {
            if (WithinResumeTimeframe())
            {
                log.Info("Disconnect occured within the Resume Server Timeout time frame. Setting Auto Reconnect to true");
                ReloadGame("Lost connection while game was paused");
            }
            else
            {
                OnCommsDisconnection(message, Call.Make<string, string>(DisplayDisconnectionMessage, message, messType));
            }
        }

        /// <summary>
        /// May run on any thread. The pending flag blocks DispatchBase at once, and repeats are
        /// cleared under the lock before the rest moves to the main thread, where the reason is
        /// added to the history with a time.
        /// </summary>
        public void OnCommsDisconnection(string reason, Call callOnCleanupComplete)
        {
            log.Info("OnCommsDisconnect: ", reason, "\n", Environment.StackTrace);

            mDisconnectPending = true;

            lock (mSetGatewayCommsLock)
            {
                if (mGatewayComms != null)
                {
                    mGatewayComms.ClearAllRepeatingMessages();
                }
            }

            //--Get us on the main thread for the rest of the processing, since this may be called many ways
            //--We get this check after we've cleared our the gateway repeats, so that goes away forever
            ThreadManager.Inst.RunInMainThread(() =>
                {
                    mPreviousDisconnectionReasons.Add(StringUtil.EmptyStringBuilder.Append(DateTime.Now.ToString("[HH:mm:ss.fff] ")).Append(" Reason: ").Append(reason).ToString());
                    OnCommsDisconnectMainThread(reason, callOnCleanupComplete);
                });
        }

        /// <summary>
        /// Only the first disconnect in flight proceeds; later ones and their callbacks are dropped
        /// until stage 4 or ReconnectComms clears mDisconnectInProgress. Otherwise checks are
        /// cancelled, the teardown starts, and the callback is stored for stage 4.
        /// </summary>
        private void OnCommsDisconnectMainThread(string reason, Call callOnCleanupComplete)
        {
            if (mDisconnectInProgress)
            {
                return;
            }

            mDisconnectPending = false;
            mDisconnectInProgress = true;

            CancelAnyInternetOrMaintenanceChecks();

            // Call dispose method 
            DisposeComms();

            ScriptManager.Inst.OnGameDisconnect();

            LoadingScreen.ItemFinishedLoading(-2);

            // You have been disconnected from the game
            mCallOnDisposeComplete = callOnCleanupComplete;
        }

        /** Internal function to react to a combat server failure */
        public void OnCombatServerFail(string message, string messType)
        {
            // Shares mDisconnectInProgress with the comms teardown. A combat failure is ignored
            // during a disconnect, and it blocks a new disconnect until its dialog is closed. It
            // shows the dialog for messType without tearing down comms.
            if (mDisconnectInProgress)
            {
                return;
            }

            log.Error("Comms disconnect: ", message, "\n", Environment.StackTrace);
            mDisconnectInProgress = true;

            GameEventManager.Inst.AddPopupDialog(messType, "/dialog.messagebox." + messType, Call<GameObject>.Make(Inst.CloseCombatConnectionErrorDialog), string.Empty, string.Empty);
        }

        /// <summary>
        /// Clears the guard, then leaves combat or the combat tutorial for the previous view,
        /// passing the battle log when there is one; outside combat it only hides the loading
        /// screen.
        /// </summary>
        private void CloseCombatConnectionErrorDialog(GameObject obj)
        {
            //this guy can be overwritten by subsequent attempts to disconnect, so we only set it if/when this dialog spawns for the first time
            //regardless of when that time is
            mDisconnectInProgress = false;

            // If we of gone from the combat view or tutorial view already (or are in the process of doing so)
            // we can skip this as we shouldn't have our socket connection anymore.
            if (RootView.Inst.CurrentView is CombatView || RootView.Inst.CurrentView is CombatTutorialView)
            {
                if (RootView.Inst.CombatControl != null && !string.IsNullOrEmpty(RootView.Inst.CombatControl.BattleLog))
                {
                    RootView.Inst.RequestPreviousView(RootView.Inst.CombatControl.BattleLog, RootView.Inst.CurrBattleIDShort, false);
                }
                else
                {
                    RootView.Inst.RequestPreviousView(null, null, false);
                }
            }
            else
            {
                LoadingScreen.Disable();
            }
        }

        /// <summary>
        /// Resolves a fixed list of eight host names synchronously, blocking the caller, and
        /// reports the ones that throw or return no address in a single remote log.
        /// </summary>
        public void TestDNSResolution()
        {
            string[] domains = new string[8];
            domains[0] = "www.google.com";
            domains[1] = "www.apple.com";
            domains[2] = "www.yahoo.com";
            domains[3] = "www.cnn.com";

            domains[4] = "www.studio.example";
            domains[5] = "gp-fb-gw-vip.ord.example";
            domains[6] = "vc-battle01.ord.example";
            domains[7] = "vc-battle02.ord.example";

            int failCount = 0;

            string failedLogStr = "Failed DNS resolution test results:\n";
            for (int i = 0; i < domains.Length; i++)
            {
                bool result = true;

                try
                {
                    System.Net.IPAddress[] addr = System.Net.Dns.GetHostAddresses(domains[i]);

                    if (addr == null || addr.Length == 0)
                    {
                        result = false;
                    }
                }
                catch (Exception e)
                {
                    result = false;
                    log.Error("Exception on resolving ", domains[i], " error:", e.Message);
                }

                if (!result)
                {
                    failCount++;
                    failedLogStr += "\t" + domains[i] + "\n";
                }
            }

            if (failCount > 0)
            {
                log.Remote("Failed DNS resolution", failedLogStr);
            }
        }



        /// <summary>
        /// Sends the push token once per Game object: only if it has not been sent, USER_ID is not
        /// 1000, and a token exists. It is called after every base connect, so it keeps trying on
        /// each connection until those conditions hold.
        /// </summary>
        public void RecordDeviceToken()
        {
            if (mDeviceSent == false && Config.Inst.USER_ID != "1000" && Config.Inst.PUSH_TOKEN != null)
            {
                var dict = new Dictionary<string, string>();
                dict.Add("token", Config.Inst.PUSH_TOKEN);
                dict.Add("platform", "ios");

                string payload = MiniJSON.Json.Serialize(dict);
                mFrameworkComms.SetPush(payload);

                mDeviceSent = true;
            }
        }

        /// <summary>
        /// Only stops the loading-text rotation; the screen itself is left as it is.
        /// </summary>
        public void PauseLoadingScreen(bool pause)
        {
            mPauseLoadingScreen = pause;
        }
    }
}
