using UnityEngine;
using System.Collections.Generic;
using System.Text;
#if UNITY_EDITOR
using System;
#endif

using Lib.Core;
using Lib.Core.Logging;
using Lib.Core.Utils;

using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Fx;
using Lib.Engine.GameData;

using Game.Comms;
using Game.Comms.Combat;
using Game.Controllers.Combat;
using Game.Controllers.Interfaces;
using Game.Entity;

using game.combat.comms;

namespace Game.Controllers
{
    public class CombatController : GameController
    {
        #region
        public const string BATTLE_INSTANCE_CONTEXT_STR = "instances.combat";
        public const string BATTLE_PARTICIPANT_CONTEXT_STR = "instances.combat.participants";
        public const string BATTLE_SETUP_DATA_CONTEXT_STR = "instances.combat.setup";

        protected const string KIND_COMBAT_SHIP = "CombatShip";
        protected const string KIND_SHIP_COMPONENT = "CombatShipComponent";
        protected const string KIND_BEAM_WEAPON_COMPONENT = "CombatBeamWeapon";
        protected const string KIND_STRIKERS_WEAPON_COMPONENT = "CombatStrikersWeapon";
        #endregion
        #region

        protected Context mBattleInstancesContext;
        protected Context mBattleSetupContext;
        #endregion
        #region

        protected IBattleComms mBattleComms;
        protected IBattleStateListener mBattleStateListener;
        #endregion

        protected uint mFrameNum = 0;
        protected uint mNumBattleStatesReceived = 0;
        protected readonly uint sClientLagDT = 200;
        protected uint mServerTime;
        protected uint mClientTime;
        protected uint mCombatRealTime;
        protected uint mTimeFromStart;
        protected int mRemFrameTime;
        protected const uint MAX_QUEUED_TIME = 1000;

        protected const uint FILTER_PROJECTILES_TIME = 3000;
        protected uint mSkipProjectilesTime;
        protected uint mSkippedProjectiles;
        protected uint mProcessedProjectiles;

        protected const long BATTLE_RESULT_WARNING = 1500;
        protected const long BATTLE_RESULT_RECONNECT = 5000;

        protected CombatState mCurrentState;
        protected CombatType mCombatType;
        protected bool mHasReceivedFullState = false;
        protected float mShipLayerHeight = 0f;
        
        protected float mBattleRadius = 0f;
        protected int mModuleUserId = 0;

        protected float mTimeModifier = 1f;
        protected float mBattleStartCountdownTimer = -1f;
        protected float mBattleRemainingTimer = -1f;

        protected bool mShowBattleRadius = true;

        protected bool mBattleOutcomeRecieved = false;

        protected Vector2 mServerWeightedAverage = Vector2.zero;

        protected CombatBattleParticipantInfo[] mParticipants = new CombatBattleParticipantInfo[2];

        protected List<CombatShipController> mShips = new List<CombatShipController>();
        protected List<CombatModuleController> mModules = new List<CombatModuleController>();

        protected List<CombatBeamWeaponController> mBeamWeapons = new List<CombatBeamWeaponController>();

        protected List<CombatStrickerController> mStrikers = new List<CombatStrickerController>();

        protected int mTotalShipsToLoad = 0;
        protected int mTotalModulesToLoad = 0;

        protected int mBattleOutcome = 0;
        private string mBattleLog;
        protected int mVoiceActorCounter = 1;

        protected long mLastBattleTimestamp = OSTime.GetUTCTimeMilli();
        protected long mLastBattleTimeWarning;

        private bool mBadInternetShown = false;
        private bool mSilentDisconnectTriggeredFromHere = false;

        private Vector2 mEllipseBoundsCenter;
        private float mEllipseBoundsRadiusX;
        private float mEllipseBoundsRatioYX;

        private bool mIsSpectator = true;

        public CombatController(IBattleComms battleComms, IBattleStateListener stateListener)
        {
            mBattleComms = battleComms;
            mBattleStateListener = stateListener;

            RegisterTypes();
        }

        #region

        private static readonly Logger log = Log.GetLoggerForClass(typeof(CombatController));
        public static float STATUS_MODIFIER_NO_TIME = -1;

        public struct StatusModifier
        {
            public string type;
            public float totalTime;
            public float remainingTime;

            public StatusModifier( string t, float total, float remain )
            {
                type = t;
                totalTime = total;
                remainingTime = remain;
            }
        }

        public enum STATUS_MODIFIERS : int
        {
            DEBUFF_STASIS = 0x00000000,
            DEBUFF_WEAPONS_OFF = 0x00000001,
            DEBUFF_SHIELDS_OFF = 0x00000002
        }

        #endregion
        #region

        public event System.Action<CombatObjectController> OnNewObject;
        public event System.Action<CombatState> OnChangeState;
        public event System.Action OnBattleStarted;

        public event System.Action<string, string> OnBattleEnded;
        public event System.Action OnReceivedFullState;
        #endregion
        #region

        public virtual bool IsReplay { get { return false; } }
        public string BattleLog { get { return mBattleLog; } }
        #endregion
        #region s
        public override Context CurrentContext { get { return mBattleInstancesContext; } }
        public override string ControllerTypeName { get { return "CombatController"; } }
        public int TotalShipsToLoad { get { return mTotalShipsToLoad; } }

        public IBattleComms Comms { get { return mBattleComms; } }
        public IBattleStateListener BattleStateListener { get { return mBattleStateListener; } }

        public CombatType BattleType { get { return mCombatType; } }
        public bool HasReceivedFullState { get { return mHasReceivedFullState; } }

        public float ShipLayerHeight { get { return mShipLayerHeight; } }

        public float BattleStartCountdownTimer { get { return mBattleStartCountdownTimer; } }
        public float BattleRemainingTimer { get { return mBattleRemainingTimer; } }

        public bool ShowBattleRadius { get { return mShowBattleRadius; } }
        public float BattleRadius { get { return mBattleRadius; } }

        public int BaseOwner { get { return mModuleUserId; } }

        public int BattleOutcome { get { return mBattleOutcome; } }

        public List<CombatShipController> Ships { get { return mShips; } }
        public List<CombatModuleController> Modules { get { return mModules; } }

        public CombatState CurrentState
        {
            get { return mCurrentState; }
            private set
            {
                if (mCurrentState == value) return;
                log.Info("Entered Combat State: ", System.Enum.GetName(typeof(CombatState), value));
                mCurrentState = value;

                if (OnChangeState != null) OnChangeState(mCurrentState);
            }
        }

        public Vector2 ServerWeightedAverage { get { return mServerWeightedAverage; } }

        public bool IsVsPlayer
        {
            get
            {
                for (int i = mParticipants.Length; i-- > 0;)
                {
                    CombatBattleParticipantInfo p = mParticipants[i];
                    if (p == null) continue;
                    if (p.UserId < 1000) return false;
                }
             
                return true;
            }
        }

        public void SetEllipseBounds(Vector2 pos, float radiusX, float radiusY)
        {
            mEllipseBoundsCenter = pos;
            mEllipseBoundsRadiusX = radiusX;
            mEllipseBoundsRatioYX = (radiusY / radiusX);
        }
        public Vector2 BoundsEllipseCenter{ get{ return mEllipseBoundsCenter; } }
        public float BoundsEllipseRadiusX{ get{ return mEllipseBoundsRadiusX; } }
        public float BoundsEllipseRatioYX{ get{ return mEllipseBoundsRatioYX; } }

        #endregion
        #region

        public override void Init()
        {
            base.Init();

            mBattleInstancesContext = Context.Root.Get(BATTLE_INSTANCE_CONTEXT_STR);
            mBattleSetupContext = Context.Root.Get(BATTLE_SETUP_DATA_CONTEXT_STR);

            mBattleSetupContext["isReplay"] = IsReplay ? 1 : 0;
            mBattleSetupContext["isPlaying"] = 1;
            mBattleSetupContext["isComplete"] = 0;
            mBattleSetupContext["isFvF"] = 1;
            mBattleSetupContext["isBaseDef"] = 0;
            mBattleSetupContext["isSpectator"] = Singleton<RootView>.Inst.CombatParams.IsSpectator ? 1 : 0;

            mBattleOutcomeRecieved = false;

            InternetStatusComponent.CombatIssue = false;

            mIsSpectator = Singleton<RootView>.Inst.CombatParams.IsSpectator;

            Context.Root[CombatStarsGroup.NumStarsContextString] = 0;

        }

        public override void Dispose()
        {
            base.Dispose();

            InternetStatusComponent.CombatIssue = false;

            // Clear all the data for the last battle, to save memory when inactive
            Context.Root.ClearData(BATTLE_PARTICIPANT_CONTEXT_STR);
            Context.Root.ClearData(BATTLE_INSTANCE_CONTEXT_STR);

            mBattleInstancesContext = null;
            mBattleSetupContext = null;
        }
        public void DisposeDebug()
        {
        }
        protected override void Clear()
        {
            base.Clear();

            mParticipants[0] = null;
            mParticipants[1] = null;

            mShips = new List<CombatShipController>();
            mModules = new List<CombatModuleController>();

            mBeamWeapons = new List<CombatBeamWeaponController>();

            mStrikers = new List<CombatStrickerController>();

            mHasReceivedFullState = false;
        }
        #endregion
        #region

        private void RegisterTypes()
        {
            SetDefaultType<CombatObjectController>();

            RegisterMultiple<CombatModuleController>(BaseController.MODULE_TAGS_ALL);

            Register<CombatBonusNodeController>("BonusNode", false);

            Register<CombatComponentController>("Component", false);

            Register<CombatTurretComponentController>("Weapon", false);

            Register<CombatShipController>(KIND_COMBAT_SHIP, false);

            Register<CombatShipComponentController>(KIND_SHIP_COMPONENT, false);

            Register<CombatBeamWeaponController>(KIND_BEAM_WEAPON_COMPONENT, false);

            Register<CombatStrickerController>(KIND_STRIKERS_WEAPON_COMPONENT, false);
        }
        #endregion
        #region

        private void CalcTimeModifier(float currModifier, int dtMilliSeconds)
        {
            int remDT = mRemFrameTime; 
            int lagDT = (int)(mServerTime - mClientTime);
            float minLag = 0.5f;
            float maxLag = 10.0f;

            if( lagDT <= 0 )
            {
                mTimeModifier = 0f;
            }
            else if( lagDT < sClientLagDT )
            {
                mTimeModifier = (float)lagDT / sClientLagDT;
                if( mTimeModifier < minLag )
                {
                    mTimeModifier = minLag;
                }
            }
            else if( (remDT + sClientLagDT) <= 1  || ((float)lagDT / (remDT + sClientLagDT)) > maxLag )
            {
                mTimeModifier = maxLag;
            }
            else
            {
                mTimeModifier = (float)lagDT / (float)(remDT + sClientLagDT);
            }
        }

        protected virtual uint GetDeltaTime(float dt)
        {
            int frameTime = (int)(dt * 1000);

            if (mServerTime == 0)
            {
                return (uint)frameTime;
            }
            else
            {
                CalcTimeModifier(1.0f, frameTime);

                mRemFrameTime -= frameTime;

                return (uint)((dt * mTimeModifier) * 1000);
            }
        }

        protected virtual void ProcessNextBattleState(float dt, uint dtMilliSeconds)
        {
            if (mBattleStateListener != null && mBattleStateListener.NumQueuedStates > 0)
            {
                mLastBattleTimestamp = OSTime.GetUTCTimeMilli();

                int states = 0;
                int totalMillis = 0;
                while (mBattleStateListener.NumQueuedStates > 0 && (CurrentState != CombatState.End) && totalMillis < dtMilliSeconds)
                {
                    // Process the next BattleState
                    BattleState state = mBattleStateListener.NextBattleState;
                    totalMillis += ProcessBattleState(state);
                    states++;
                }

                if (totalMillis > 0)
                {
                    mRemFrameTime = totalMillis;
                }
            }
        }

        protected virtual bool IsBadInernetConnection(long currentUTCTimeMillis)
        {
            return !mBattleOutcomeRecieved && 
                   !IsReplay &&
                   mBattleStateListener != null && 
                   mBattleStateListener.NumQueuedStates <= 0 &&
                   CurrentState != CombatState.End && 
                   currentUTCTimeMillis > mLastBattleTimestamp + BATTLE_RESULT_WARNING;
        }

        public virtual void Update(float deltaTime)
        {
            ++mFrameNum;


            // NOTE: deltaTime might be a kind of big number if the game pauses
            //        - dt in ms => deltaTime * 1000
            //        - remove a max of 1000ms once combat has been paused too long

            float dt = deltaTime;
            if (dt < 0)
            {
                log.Error("Combat controller: negative dt ", dt);
                dt = 0;
            }
            uint dtMilliSeconds = (uint)(dt * 1000);
            uint ddt = dtMilliSeconds;

            long currentUTCTimeMillis = OSTime.GetUTCTimeMilli();
            if (IsBadInernetConnection(currentUTCTimeMillis))
            {
                InternetStatusComponent.CombatIssue = true;
                // If we're disconnected because of websocket errors, dont silently disconnect
                if (!((BattleSocketConnection)mBattleComms).IsReconnecting() && mBadInternetShown && !mSilentDisconnectTriggeredFromHere && currentUTCTimeMillis > mLastBattleTimestamp + 10000)
                {
                    log.Info("mSilentDisconnectTriggeredFromHere = ", mSilentDisconnectTriggeredFromHere);
                    mSilentDisconnectTriggeredFromHere = true;
                    BattleSocketConnection connection = (BattleSocketConnection)mBattleComms;
                    connection.ForceDispose();
                }
                else if (!mBadInternetShown && currentUTCTimeMillis > mLastBattleTimeWarning + BATTLE_RESULT_WARNING)
                {
                    mLastBattleTimeWarning = currentUTCTimeMillis;
                    mBadInternetShown = true;
                    log.Warn("Haven't recieved a new battle state for ", currentUTCTimeMillis - mLastBattleTimestamp, "ms");
                }
            }
            else
            {
                InternetStatusComponent.CombatIssue = false;
                mBadInternetShown = false;
                mSilentDisconnectTriggeredFromHere = false;
            }

            bool replay = IsReplay;

            // adjust dt if we have too many states
            if (!IsReplay && mBattleStateListener != null && mBattleStateListener.NumQueuedStates > 2)
            {
                uint queuedTime = mBattleStateListener.CalculateQueuedTime();
                if (queuedTime > MAX_QUEUED_TIME+ddt)
                {
                    ddt = queuedTime - MAX_QUEUED_TIME;
                    dtMilliSeconds = ddt;
                }
            }

            // filter projectiles if game gets slow
            mSkipProjectilesTime = (!replay && ddt > FILTER_PROJECTILES_TIME)
                                 ? (mServerTime + ddt)
                                 : 0;
            mSkippedProjectiles = 0;
            mProcessedProjectiles = 0;

            ProcessNextBattleState(dt, dtMilliSeconds);

            if (replay || ddt < MAX_QUEUED_TIME)
            {
                ddt = GetDeltaTime(dt);
            }

            if(CurrentState == CombatState.End)
            {
                return;
            }

            if (mServerTime > 0)
            {
                mClientTime += ddt;
                mCombatRealTime += dtMilliSeconds;
            }
            mTimeFromStart += dtMilliSeconds;

            if (mShips != null)
            {
                for (int i = mShips.Count, n = 0; n < i; n++)
                {
                    if (mShips[n] != null)
                    {
                        if (this.CurrentState == CombatState.CountDown)
                        {
                            mShips[n].Update(mTimeFromStart, dtMilliSeconds);
                        }
                        else
                        {
                            mShips[n].Update(mClientTime, ddt);
                        }
                    }
                }
            }

            foreach (CombatStrickerController striker in mStrikers)
            {
                striker.Update(mClientTime, ddt);
            }

            if (mModules != null)
            {
                for (int i = 0; i < mModules.Count; ++i)
                {
                    if (mModules[i] != null)
                    {
                        mModules[i].Update(mClientTime, ddt);
                    }
                }
            }

            if (mParticipants != null)
            {
                for (int i = 0, n = mParticipants.Length; i < n; i++)
                {
                    if (mParticipants[i] != null)
                    {
                        mParticipants[i].UpdateHealth();
                    }
                }
            }

            if (mBattleStartCountdownTimer > 0)
            {
                mLastBattleTimestamp = currentUTCTimeMillis;
                mBattleStartCountdownTimer -= dtMilliSeconds;
                if (mBattleStartCountdownTimer < 0)
                {
                    mBattleStartCountdownTimer = 0;
                }

            }

        }

        protected int ProcessBattleState(BattleState state)
        {

            if (state.pingResponse != null)
            {
                ProcessPingResponse();
                return 0;
            }

            ++mNumBattleStatesReceived;

            uint dT = state.time;
            mServerTime += dT;
            if( sClientLagDT == 0 ) {
                mServerTime = mClientTime + dT;
            }

            ProcessState(state, mServerTime + sClientLagDT);

            return (int)dT;
        }
      
        public bool IsPlayerSpectator()
        {
            return mIsSpectator;    
        }

        private void TriggerNewObjectCallback(CombatObjectController controller)
        {
            //triggerring that so that we ca react when such a new object is added (i.e. to play an animation if appropriate)
            if (OnNewObject != null)
            {
                OnNewObject(controller);
            }
        }

        private void ProcessPingResponse()
        {
        }

        private void DoBattleEnd(BattleState finalState)
        {
            log.Info("DoBattleEnd received");
            mBattleLog = null;

            if (finalState.battleLogSpecified && !IsPlayerSpectator())
            {
                mBattleLog = finalState.battleLog;
                log.Info("Battle Log: ", mBattleLog);
            }

            if (OnBattleEnded != null)
            {
                OnBattleEnded(mBattleLog, Singleton<RootView>.Inst.CurrBattleIDShort);
            }
        }

        protected void ProcessState(BattleState battleState, uint endStateTime)
        {

            if (battleState.mapIdSpecified && battleState.battleLogSpecified)
            {
                if (CurrentState != CombatState.End)
                {
                    ProcessPlayerStates(battleState, endStateTime);
                    DoBattleEnd(battleState);
                    CurrentState = CombatState.End;
                }

                return;
            }

            bool wasJustInitialised = false;
            // only want to process initial data once
            if (!mHasReceivedFullState && battleState.isfullstate)
            {

                if (battleState.mapIdSpecified)
                {
                    mMapId = battleState.mapId;
                }
                if (battleState.metaVisualSpecified)
                {
                    log.Info("MetaVisual: ", battleState.metaVisual);
                }
                mShipLayerHeight = battleState.shipLayerHeight;

                if (battleState.countdownTimeSpecified)
                {
                    mBattleStartCountdownTimer = battleState.countdownTime;
                    CurrentState = CombatState.CountDown;
                }

                if (battleState.shipsWeightedAverageXSpecified && battleState.shipsWeightedAverageYSpecified)
                {
                    mServerWeightedAverage.x = battleState.shipsWeightedAverageX;
                    mServerWeightedAverage.y = battleState.shipsWeightedAverageY;
                }
                else
                {
                    mShowBattleRadius = false;
                }

                if (battleState.battleRadiusSpecified || battleState.escapeRadiusSpecified)
                {
                    mBattleRadius = battleState.battleRadiusSpecified ? battleState.battleRadius : battleState.escapeRadius;
                }

                if (battleState.battleTimeSpecified && battleState.battleTime > 0)
                {
                    if (OnBattleStarted != null)
                    {
                        this.OnBattleStarted();
                    }
                }

                int parts = battleState.playerstates.Count;
                for(int pN = 0; pN < parts; ++pN)
                {
                    PlayerState player = battleState.playerstates[pN];
                    if (player.userid == Singleton<Config>.Inst.USER_ID_INT)
                    {
                        AddPlayerIdToCombat(player.userid, (int)(player.avatarIdSpecified ? player.avatarId : 0));
                    }
                }

                for (int pN = 0; pN < parts; ++pN)
                {
                    PlayerState player = battleState.playerstates[pN];

                    if (player.fleetstate != null)
                    {
                        mTotalShipsToLoad += player.fleetstate.shipstates.Count;
                    }
                    if (player.basestate != null)
                    {
                        if (mTotalModulesToLoad == 0)
                        {
                            // nb: zero means this is the first module, there should only ever be one base (so far)
                            // this means that if we toggle isFvF here and it gets reset it should always be correct!
                            Context.Root[BATTLE_SETUP_DATA_CONTEXT_STR + ".isFvF"] = 0;                           

                            if (player.userid == Singleton<Config>.Inst.USER_ID_INT)
                            {
                                Context.Root[BATTLE_SETUP_DATA_CONTEXT_STR + ".isBaseDef"] = 1;
                            }
                        }
                        mTotalModulesToLoad += player.basestate.modulestates.Count;
                    }

                    if (player.userid != Singleton<Config>.Inst.USER_ID_INT)
                    {
                        AddPlayerIdToCombat(player.userid, (int)(player.avatarIdSpecified ? player.avatarId : 0));
                    }

                    int index = GetParticipantIndex(player.userid);
                    if (index >= 0)
                    {
                        CombatBattleParticipantInfo cPlayer = mParticipants[index];
                        if (player.playerNameSpecified)
                        {
                            cPlayer.Name = player.playerName;
                        }
                        if (player.baseLevelSpecified && (player.basestate != null || !player.fleetLevelSpecified))
                        {
                            cPlayer.Level = player.baseLevel;

                        }
                        else if (player.fleetLevelSpecified)
                        {
                            // if we have a fleet level, use that instead of base level...
                            cPlayer.Level = player.fleetLevel;
                        }
                        if (player.maxHealthSpecified)
                        {
                            cPlayer.MaxHealth = player.maxHealth;
                        }

                        if (player.allianceIdSpecified)
                        {
                            cPlayer.AllianceId = player.allianceId;
                        }
                        if (player.allianceTagSpecified)
                        {
                            cPlayer.AllianceTag = player.allianceTag;
                        }
                        if (player.basestate != null)
                        {
                            cPlayer.IsBaseDef = 1;
                        }
                        else
                        {
                            cPlayer.IsBaseDef = 0;
                        }
                    }
                }

                log.Info("Initialising combat with ", mTotalShipsToLoad, " ships and ", mTotalModulesToLoad, " modules");

                //NOTE: these will be 0 if the fleet is empty, so default to fleet2fleet then...
                if (mTotalModulesToLoad > 0)
                {
                    mCombatType = CombatType.Fleet2Base;
                }
                else
                {
                    mCombatType = CombatType.Fleet2Fleet;
                }
                mHasReceivedFullState = true;
                wasJustInitialised = true;

            }
            //SPECTATE
            int l = battleState.spectatorstates.Count;
            for(int i = 0; i < l; ++i)
            {
                SpectatorState state = battleState.spectatorstates[i];
                if (state.useridSpecified && state.connectedSpecified)
                {
                    //we have a valid state here
                    if (state.connected)
                    {
                        log.Info("Spectator " + state.userid + " has joined combat");
                        CombatView combatView = Singleton<RootView>.Inst.CurrentView as CombatView;
                        if (combatView != null)
                        {
                            combatView.AddSpectator(state.userid, state.playernameSpecified ? state.playername : "?????");
                        }
                    }
                    else
                    {
                        log.Info("Spectator " + state.userid + " has left combat");
                        CombatView combatView = Singleton<RootView>.Inst.CurrentView as CombatView;
                        if (combatView != null)
                        {
                            combatView.RemoveSpectator(state.userid);
                        }
                    }
                }
            }
            //END SPECTATE

            if (battleState.battleTimeSpecified && CurrentState != CombatState.Begun)
            {
                CurrentState = CombatState.Begun;
            }
            if(mBattleRemainingTimer < 0 && mBattleStartCountdownTimer < 0 && CurrentState != CombatState.Begun)
            {
                CurrentState = CombatState.Begun;
            }

            if (battleState.battleTimeSpecified)
            {
                mBattleRemainingTimer = battleState.battleTime;
            }

            ProcessPlayerStates(battleState, endStateTime);

            if (wasJustInitialised)
            {
                if (OnReceivedFullState != null)
                {
                    OnReceivedFullState();
                }
            }
        }

        private void ProcessPlayerStates(BattleState battleState, uint endStateTime)
        {
            int iLen = battleState.playerstates.Count;
            for (int n = 0; n < iLen; n++)
            {
                PlayerState playerState = battleState.playerstates[n];
                //  Process fleet data
                if (playerState.fleetstate != null)
                {
                    ProcessFleetStates(playerState, endStateTime);
                }



                //Process base data
                if (playerState.basestate != null)
                {
                    ProcessBaseStates(playerState, endStateTime);
                }

                // Process Projectile data
                ProcessProjectileStates(playerState, endStateTime);

                // Process Strikers data
                ProcessStrikerStates(playerState, endStateTime);


                //Beams
                ProcessBeamStates(playerState, endStateTime);

                if (playerState.starstates != null && playerState.starstates.Count > 0)
                {
                    CombatView combatView = Singleton<RootView>.Inst.CurrentView as CombatView;
                    if( combatView != null )
                    {
                        for(int i = 0; i < playerState.starstates.Count; ++i)
                        {
                            if (playerState.starstates[i].idSpecified)
                            {
                                combatView.HandleStarState( playerState.starstates[i].id, false );
                            }
                        }
                    }
                }


                if (!mBattleOutcomeRecieved && playerState.userid == Singleton<Config>.Inst.USER_ID_INT && playerState.battleOutcomeSpecified &&
                    Singleton<AudioStateMixer>.Inst != null)
                {
                    mBattleOutcomeRecieved = true;
                    mBattleOutcome = playerState.battleOutcome;
                }
            }
           
        }



        private T CreateCombatEntity<T>(string idStr, string typeId, string rotation = null, string kindOverride = null)
            where T : CombatObjectController
        {

            StringBuilder sb = StringUtil.EmptyStringBuilder;
            sb.Length = 0;
            string context = sb.Append(BATTLE_INSTANCE_CONTEXT_STR).Append('.').Append(idStr).ToString();

            sb.Length = 0;
            string typeContext = sb.Append("objects.").Append(typeId).ToString();
            Context typeCtx = Context.Root.Get(typeContext);
            DebugUtils.Assert(typeCtx != null, "Unable to find type context: ", typeContext);

            string controllerKind = kindOverride != null ? kindOverride : typeCtx["tag"] as string;
            if (controllerKind == null)
            {
                controllerKind = typeId;
            }

            // Create the controller, then init with default data
            ObjectController controller = this.Create(idStr, controllerKind);

            DebugUtils.Assert(controller != null, "Create '", typeId, "' returned a null object");
            DebugUtils.Assert(controller is T, "Create '", typeId, "', returned unexpected type: ", controller.GetType().Name);

            Context.Root.Get(context)["type"] = ">!/" + typeContext;
            ((controller as T)).Init(this, context);

            if (controller is IGridPositionableController)
            {
                IGridPositionableController gridController = (IGridPositionableController)controller;

                int rot = 0;
                if (!string.IsNullOrEmpty(rotation) && int.TryParse(rotation, out rot))
                {
                    gridController.GridRot = rot;
                }
                
                string gridSize = gridController.CurrentContext["type.gridSize"] as string;
                
                if (!string.IsNullOrEmpty(gridSize))
                {
                    string[] gridSizes = gridSize.Split(',');
                 
                    DebugUtils.Assert( gridSizes.Length > rot, "Invalid grid size str, gridSizes.Length(",gridSizes.Length,") is less than or equal to rot(",rot,"). FullString: ", gridSize);
                    
                    string[] sizes = gridSizes[rot].Split('x');
                    
                    DebugUtils.Assert(sizes.Length == 2, "Grid size of current rot(",rot,")_is invalid. gridSizes[rot]: ", gridSizes[rot], ", FullString: ", gridSize);
                    gridController.GridSize = new Vector2(float.Parse(sizes[0]), float.Parse(sizes[1]));
                }
            }

            if (controller is CombatShipController)
            {
                mShips.Add((CombatShipController)controller);
            }
            else if (controller is CombatModuleController)
            {
                mModules.Add((CombatModuleController)controller);
            }

            else if(controller is CombatBeamWeaponController)
            {
                mBeamWeapons.Add((CombatBeamWeaponController)controller);
            }


            return controller as T;
        }

        public CombatShipComponentController CreateShipComponent(uint shipIndex, uint compIndex, string typeId)
        {
            string idStr = GetComponentShipInstanceId(shipIndex, compIndex).ToString();

            CombatShipComponentController controller =
                CreateCombatEntity<CombatShipComponentController>(idStr, typeId, null, KIND_SHIP_COMPONENT);

            controller.ServerIndex = compIndex;

            TriggerNewObjectCallback(controller);

            return controller;
        }

        private void ProcessFleetStates(PlayerState playerState, uint endStateTime)
        {
            List<ShipState> shipStates = playerState.fleetstate.shipstates;
            int iLen = shipStates.Count;

            for (int n = 0; n < iLen; n++)
            {
                ShipState shipState = shipStates[n];

                uint serverId = shipState.entity.serverInd;
                string idStr = serverId.ToString();

                CombatShipController shipController = FindObj<CombatShipController>(idStr);

                bool isNew = shipController == null;
                if (isNew)
                {
                    shipController = CreateCombatEntity<CombatShipController>(idStr, shipState.entity.typeId, null, KIND_COMBAT_SHIP);
                    shipController.ServerIndex = serverId;

                    shipController.InitWorldPositionable(shipState.x, shipState.y, shipState.rotation, shipState.z, 
                                                         shipState.entity.health, shipState.entity.shieldHealth);

                    shipController.IsPlayerOwnShip = playerState.userid.ToString() == Singleton<Config>.Inst.USER_ID;
                    shipController.ParticipantIndex = GetParticipantIndex(playerState.userid);

                    if( shipController.IsPlayerOwnShip )
                    {
                        // Hack to try to create different voice actors for each ship
                        // start a counter 1-6 and go up by 1 each new ship
                        shipController.VoiceActorInt = mVoiceActorCounter;
                        mVoiceActorCounter = (mVoiceActorCounter % 6)+1;
                    }
                }

                shipController.ProcessState(shipState, endStateTime);

                if (isNew)
                {
                    TriggerNewObjectCallback(shipController);
                }
            }
        }

        private void ProcessProjectileStates(PlayerState playerState, uint endStateTime)
        {
            FxManager mgr = Singleton<Gfx>.Inst.FxManager;

            bool isPlayerWeapon = this.GetParticipantIndex(playerState.userid) == 0;

            List<ProjectileState> projectileStates = playerState.projectilestates;
            int n = projectileStates.Count;

            CombatView view = Singleton<RootView>.Inst.CurrentView as CombatView;
            for (int i = 0; i < n; i++)
            {

                ProjectileState ps = projectileStates[i];

                bool valid;
                valid = !ps.projectiletypeSpecified || !ps.timeToTargetSpecified || (mServerTime + ((int)(ps.timeToTarget * 1000)) > mSkipProjectilesTime);

                if (valid)
                {
                    if (ps.projectiletypeSpecified)
                        ++mProcessedProjectiles;

                    mgr.processProjectileState(ps, playerState, endStateTime, isPlayerWeapon);

                    if( view != null && ps.state == ProjectileState.ExplosionState.EXPLODING )
                    {
                        // Increment explosions in view that it uses for battle intensity
                        view.AdjustBattleIntensity( 1 );
                    }
                }
                else
                {
                    ++mSkippedProjectiles;
                }

            }
        }

        private void ProcessStrikerStates(PlayerState playerState, uint endStateTime)
        {
            List<StrikersState> strikerStates = playerState.strikersstates;
            int n = strikerStates.Count;

            for (int i = 0; i < n; ++i)
            {
                StrikersState stState = strikerStates[i];
                uint serverInd = stState.id;
                bool isNew = false;

                string idStr = serverInd.ToString();

                CombatStrickerController controller = FindObj<CombatStrickerController>(idStr);

                isNew = (controller == null);

                if (isNew && stState.strikerstypeSpecified)
                {
                    controller =
                        CreateCombatEntity<CombatStrickerController>(idStr, stState.strikerstype, null, KIND_STRIKERS_WEAPON_COMPONENT);
                    controller.ServerIndex = serverInd;

                    mStrikers.Add(controller);

                    CombatObjectController owner = null;
                    CombatComponentController ownerComp = null;

                    string ownerIdStr = stState.ownerInd.ToString();

                    owner = FindObj<CombatObjectController>(ownerIdStr);
                    if (owner is CombatModuleController)
                    {
                        ownerComp = ((CombatModuleController)(owner)).GetComponentByServerIndex(stState.slotInd);
                    }
                    else if (owner is CombatShipController)
                    {
                        ownerComp = ((CombatShipController)(owner)).GetShipComponentByServerIndex(stState.slotInd);
                    }

                    float aoeSize;
                    Context objCtx = Context.Root.Get("objects."+stState.strikerstype);

                    if (!objCtx.TryGetValue("aoeSize", out aoeSize))
                        aoeSize = 50f; 

                    string category = string.Empty;
                    objCtx.TryGetValue("category", out category);

                    controller.Init(ownerComp as IWeaponComponentController, aoeSize, GetParticipantIndex(playerState.userid), owner, category); 

                }

                if (controller != null)
                {
                    controller.ProcessState(stState, endStateTime);

                    if (isNew)
                    {
                        TriggerNewObjectCallback(controller);
                    }
                }

            }
        }

        private void ProcessBeamStates(PlayerState playerState, uint endTime)
        {
            List<BeamState> beamStates = playerState.beamstates;
            int n = beamStates.Count;

            for (int i = 0; i < n; ++i)
            {

                BeamState beamState = beamStates[i];

                if (beamState.idSpecified)
                {
                    CombatBeamWeaponController controller = GetBeamWeaponFromBattleStateID(beamState.id);

                    // Build the controller if this is a new beam
                    if (controller == null)
                    {
                        controller = CreateCombatEntity<CombatBeamWeaponController>(GetBeamComponentModuleInstanceId(beamState.id).ToString(), beamState.beamtype, null, KIND_BEAM_WEAPON_COMPONENT);
                        CombatObjectController source = FindObj<CombatObjectController>(beamState.ownerId.ToString());

                        controller.InitBattleState(beamState, beamState.id, source);
                        controller.ProcessState(beamState);

                        TriggerNewObjectCallback(controller);
                    }
                    // Reprocess the state on the current controller otherwise
                    else
                    {

                        controller.ProcessState(beamState);
                    }
                }
            }
        }

        private void ProcessBaseStates(PlayerState playerState, uint endTime)
        {
            List<ModuleState> moduleStates = playerState.basestate.modulestates;
            int n = moduleStates.Count;

            for (int i = 0; i < n; i++)
            {
                ModuleState moduleState = moduleStates[i];

                uint serverId = moduleState.entity.serverInd;
                string idStr = serverId.ToString();

                CombatObjectController moduleController = FindObj<CombatObjectController>(idStr);

                bool isNew = (moduleController == null);
                if (isNew)
                {
                    mModuleUserId = playerState.userid;

                    string rotStr = null;
                    if (moduleState.rotationSpecified)
                    {
                        rotStr = moduleState.rotation ? "1" : "0";
                    }

                    moduleController = CreateCombatEntity<CombatObjectController>(idStr, moduleState.entity.typeId, rotStr);

                    if (moduleController is CombatModuleController)
                    {
                        CreateAndEquipModuleComponentInstances(moduleState, (CombatModuleController)(moduleController));
                        ((CombatModuleController)(moduleController)).ParticipantIndex = GetParticipantIndex(playerState.userid);
                    }

                    if (moduleController is CombatBonusNodeController)
                    {
                        ((CombatBonusNodeController)moduleController).ProcessState(moduleState);
                    }

                    // NOTE: we get a full state with rotation etc for this update once:
                    //  (*) when the module is spawned initially

                }

                if (moduleController is CombatModuleController)
                {
                    ((CombatModuleController)moduleController).ProcessState(moduleState);
                }
                else if (moduleController is CombatGridPositionalController && moduleState.gridXSpecified && moduleState.gridYSpecified)
                {
                    // NOTE: we get a partial state with grid pos for big boss updates
                    ((CombatGridPositionalController)moduleController).GridPos =
                       new Vector2(moduleState.gridX, moduleState.gridY);
                }

                if (isNew)
                {
                    TriggerNewObjectCallback(moduleController);
                }
            }
        }

        #endregion

        #region  ID helpers

        public uint GetComponentModuleInstanceId(uint ownerId, uint componentIndex)
        {
            return (ownerId * 10000) + componentIndex;
        }

        public uint GetBeamComponentModuleInstanceId(uint id)
        {
            return (5000) + id;
        }

        public uint GetComponentShipInstanceId(uint ownerId, uint componentIndex)
        {
            return this.GetComponentModuleInstanceId(ownerId, componentIndex);
        }
        private void CreateAndEquipModuleComponentInstances(ModuleState moduleState, CombatModuleController moduleController)
        {

            List<ComponentState> components = moduleState.entity.components;
            int n = components.Count;
            for (int i = 0; i < n; ++i)
            {

                ComponentState componentState = components[i];

                string idStr = this.GetComponentModuleInstanceId(moduleState.entity.serverInd, componentState.index).ToString();

                CombatComponentController compController =
                    CreateCombatEntity<CombatComponentController>(idStr, componentState.componentid);

                moduleController.EquipComponent(componentState.slotid, compController);

                TriggerNewObjectCallback(compController);

            }
        }
        #endregion

        #region  Player Info helpers

        private void AddPlayerIdToCombat(int id, int avatarId)
        {
            if (mParticipants[0] != null && mParticipants[0].UserId == id
                || mParticipants[1] != null && mParticipants[1].UserId == id)
            {
                log.Warn("participant ", id, " already added to participant list");
                return;
            }

            if (id == Singleton<Config>.Inst.USER_ID_INT)
            {
                // is player/self
                if (!AddParticipantToIndex(0, id, avatarId))
                {
                    // add to index 1 as a last resort, it is then checked in the ensuing parts of the upd8
                    AddParticipantToIndex(1, id, avatarId);
                }
            }
            else if (id < 1000)
            {
                // id is less than 1000, is a base, add to index 1
                if (!AddParticipantToIndex(1, id, avatarId))
                {
                    // add to index 0 as a last resort, it is then checked in the ensuing parts of the upd8
                    AddParticipantToIndex(0, id, avatarId);
                }
            }
            else if (!AddParticipantToIndex(0, id, avatarId))
            {
                // add to index 1 as a last resort, it is then checked in the ensuing parts of the upd8
                AddParticipantToIndex(1, id, avatarId);
            }
        }

        public bool AddParticipantToIndex(int index, int id, int avatarId)
        {
            if (mParticipants[index] != null)
            {
                log.Warn("Cannot add ", id, " to mParticipants at ", index, " as user ", mParticipants[index].UserId, " already occupies space");
                return false;
            }

            mParticipants[index] = new CombatBattleParticipantInfo(this, BATTLE_PARTICIPANT_CONTEXT_STR + "." + index, id, index, avatarId);
      
            return true;
        }

        public int GetParticipantIndex(int id)
        {
            if (mParticipants[0] != null && mParticipants[0].UserId == id) return 0;
            if (mParticipants[1] != null && mParticipants[1].UserId == id) return 1;
            return -1;
        }

        #endregion

        public void SetParticipantNamesForTutorial( string enemy, string player )
        {
            foreach(CombatBattleParticipantInfo info in mParticipants)
            {
                if( info.UserId.ToString() == Singleton<Config>.Inst.USER_ID )
                {
                    info.Name = player;
                }
                else
                {
                    info.Name = enemy;
                }
            }
        }

        public void SetParticipantLevelsForTutorial( int enemy, int player )
        {
            foreach(CombatBattleParticipantInfo info in mParticipants)
            {
                if( info.UserId.ToString() == Singleton<Config>.Inst.USER_ID )
                {
                    info.Level = player;
                }
                else
                {
                    info.Level = enemy;
                }
            }
        }

        // NOTE: this wont find component IDs, just ship and module id
        public CombatShipController GetShipFromBattleStateId(uint id)
        {
            return FindObj<CombatShipController>(id.ToString());
        }

        // NOTE: this wont find component IDs, just ship and module id
        public CombatModuleController GetModuleFromBattleStateId(uint id)
        {
            return FindObj<CombatModuleController> (id.ToString());
        }

        
        public CombatBeamWeaponController GetBeamWeaponFromBattleStateID(uint id)
        {
            for (int i = 0, n = mBeamWeapons.Count; i < n; ++i)
            {
                if (mBeamWeapons[i].BattleStateID == id)
                {
                    return mBeamWeapons[i];
                }
            }

            return null;
        }
        #region

        public CombatObjectController FindObjectByServerIndex(uint id)
        {
            foreach(ObjectController objectController in AllObjects)
            {
                CombatObjectController combatController = objectController as CombatObjectController;
                if (combatController != null)
                {
                    if (combatController.ServerIndex == id)
                    {
                        return combatController;
                    }
                }
            }

            return null;
        }
        #endregion

        public void SetBounds(Rect bounds)
        {
            Bounds = bounds;
        }

    }
}
