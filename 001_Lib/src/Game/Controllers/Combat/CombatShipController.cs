/*
 * Keeps the client-side copy of one combat ship in step with timed server updates and drives its
 * warp-in, status effects and audio cues. ProcessState runs when a server ShipState arrives. It
 * sets movement, rotation and position targets at once and queues the rest of the state. Update
 * applies each queued state once its end time passes, then interpolates, runs the warp sequence
 * and counts down status modifiers. Health and shield changes go out through context keys and
 * events. Component controllers are created lazily from component states; they add armor to the
 * maximum health and mark the cached weapon range for recalculation.
 */
using Game.Controllers;
using Game.Controllers.Interfaces;
using Game.Entity;
using game.combat.comms;
using Lib.Core.Logging;
using Lib.Core.Math;
using Lib.Engine.Audio;
using Lib.Engine.Graphics;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Controllers.Combat
{
    public class CombatShipController : CombatWorldPositionable, ITutorialTag
    {
        private static Logger log = Log.GetLoggerForClass(typeof (CombatShipController));

        public event System.Action<string,float> OnStatusModifiersUpdate;
        public event System.Action OnShipDeath;
        public event System.Action<float> OnHealthUpdated;
        public event System.Action<float> OnShieldHealthUpdated;
        public event System.Action<CombatBeamWeaponController> OnBeamWeaponAttach;
        public event System.Action<CombatShipComponentController> OnEquip;
        public event System.Action OnShipWarpEnd;
        public event System.Action OnShipWarpStart;

        public Vector2 Velocity { get { return mVelocity; } }

        /// <summary>
        /// Uses the tag taken from the last server state that carried one, and falls back to the
        /// entity Id while no tag has been received.
        /// </summary>
        public string TutorialTag { get { return (!string.IsNullOrEmpty(mTutorialTag)) ? mTutorialTag : Id; } }

        public const string HEALTH_CONTEXT = "health";
        public const string SHIELD_HEALTH_CONTEXT = "shieldHealth";

        private ShipState.MovementStatus mMovementStatus;
        private CombatEntityState.HitState mHitStatus;
        private bool mIsDead = false;
        private bool mHasEscaped = false;
        public List<CombatShipComponentController> Components { get { return mComponents; } }
        public List<CombatBeamWeaponController> BeamWeapons { get { return mBeamWeapons; } }
        public List<CombatStrickerController> Strikers { get { return mStrikers; } }
        public bool ShieldsOverloaded { get { return mShieldsOverloaded; } }

        private bool mIsPlayerOwnShip;
        public bool IsPlayerOwnShip
        {
            get { return mIsPlayerOwnShip; }
            set { mIsPlayerOwnShip = value; }
        }

        public bool IsDead { get { return mIsDead; } }
        public bool HasEscaped { get { return mHasEscaped; } }
        public CombatEntityState.HitState HitStatus { get { return mHitStatus; } }


        /// <summary>
        /// Health is a fraction of mMaxHealth, not a hit-point count; NonNormalisedHealth
        /// multiplies the two back together. It starts at -1 so that the first real value always
        /// counts as a change.
        /// </summary>
        private float mHealth = -1;
        public float Health
        {
            get { return mHealth; }
            private set
            {
                // Assigning the current value again does nothing, so no context write, no event
                // and no second death check happen.
                if (mHealth == value)
                {
                    return;
                }

                mHealth = value;
                CurrentContext[HEALTH_CONTEXT] = mHealth;
                if (OnHealthUpdated != null)
                {
                    OnHealthUpdated(mHealth);
                }

                // mIsDead is set before OnShipDeath is raised, so the event fires only once even
                // if later states keep sending zero or negative health.
                if (mHealth <= 0 && !mIsDead)
                {
                    mIsDead = true;
                    if (OnShipDeath != null)
                    {
                        OnShipDeath();
                    }
                }
            }
        }

        /// <summary>
        /// Example: with a health fraction of 0.25 and mMaxHealth of 800, this returns 200.
        /// </summary>
        public float NonNormalisedHealth { get { return mHealth * mMaxHealth; } }
        public float MaxHealth { get { return mMaxHealth; } }

        private float mShieldHealth = -1;
        public float ShieldHealth
        {
            get { return mShieldHealth; }
            private set
            {
                // These view messages are sent before the equality check below. The
                // ShieldDestroyed message needs the shield to drop from above 0 to exactly 0 while
                // the hull health is not zero. ShieldRecharged needs the shield to rise from below
                // 1 to exactly 1.
                if (mHealth != 0 && value == 0 && mShieldHealth > 0)
                {
                    OnMessageForViewRecieved(MessageForView.ShieldDestroyed, this);
                }
                if (mHealth != 0 && value == 1 && mShieldHealth < 1)
                {
                    OnMessageForViewRecieved(MessageForView.ShieldRecharged, this);
                }
                if(mShieldHealth == value)
                    return;

                mShieldHealth = value;
                CurrentContext[SHIELD_HEALTH_CONTEXT] = mShieldHealth;
                if (OnShieldHealthUpdated != null)
                {
                    OnShieldHealthUpdated(mShieldHealth);
                }
            }
        }

        private int mParticipantIndex = 0;
        public int ParticipantIndex
        {
            get { return mParticipantIndex; }
            set { mParticipantIndex = value; }
        }

        public bool IsPlayerShip() { return IsPlayerOwnShip; }

        private int mGroupIndex = -1;
        public int GroupIndex
        {
            get { return mGroupIndex; }
            set { mGroupIndex = value; }
        }

        public struct WeaponRangeMinMax
        {
            public float Min;
            public float Max;
            public WeaponRangeMinMax(float min, float max)
            {
                Min = min;
                Max = max;
            }
        };
        /// <summary>
        /// Starts out dirty, so the first read of MinMaxWeaponRange always computes the range from
        /// the components.
        /// </summary>
        private bool mMinMaxRangeDirty = true;
        private WeaponRangeMinMax mMinMaxRange = new WeaponRangeMinMax(0f, 0f);
        public WeaponRangeMinMax MinMaxWeaponRange
        {
            get
            {
                // The range is recomputed lazily, only on a read after ProcessComponentStates has
                // added a component or changed one's range.
                if (mMinMaxRangeDirty)
                {
                    mMinMaxRangeDirty = false;
                    CalculateMinMaxWeaponRanges();
                }
                return mMinMaxRange;
            }
        }

        public Vector2 mVelocity = Vector2.zero;

        protected bool mShieldsOverloaded = false;

        private float mMaxHealth;

        /// <summary>
        /// Pairs a server state with the time after which Update may apply it.
        /// </summary>
        struct QueuedShipState
        {
            internal ShipState State;
            internal uint EndStateTime;
        };
        /// <summary>
        /// Holds states in arrival order. Update only removes entries from the front, so an entry
        /// waits while any entry ahead of it is still not due.
        /// </summary>
        private Queue<QueuedShipState> mQueuedShipStates = new Queue<QueuedShipState>();

        /// <summary>
        /// Milliseconds of extra delay before a non-custom warp starts its sound and movement;
        /// Update counts it down by dt.
        /// </summary>
        private float wrapCountDown;
        protected bool mIsWrapping;
        private SoundInitParams mSoundWarp;
        public bool IsWrapping { get { return mIsWrapping; } }
        private string mTutorialTag;

        private List<CombatShipComponentController> mComponents = new List<CombatShipComponentController>();

        private List<CombatBeamWeaponController> mBeamWeapons = new List<CombatBeamWeaponController>();
        private List<CombatController.StatusModifier> mShipStatusModifiers = new List<CombatController.StatusModifier>();

        private List<CombatStrickerController> mStrikers = new List<CombatStrickerController>();

        private string mVoiceActor = "1";

        public List<List<Vector2>> mDebugBounds = new List<List<Vector2>>();
        public override void InitWorldPositionable(float xPos, float yPos, float rotation, float height = 0, float health = 1, float shieldHealth = 1)
        {
            base.InitWorldPositionable(xPos, yPos, rotation, height, health, shieldHealth);
            Health = health;
            ShieldHealth = shieldHealth;
            // Health and ShieldHealth are set before this lookup, and the ShieldHealth setter
            // reads the new hull health. The maximum falls back to 0 when the type context has no
            // health value; ProcessComponentStates later adds component armor to it.
            if(!CurrentContext.TryGetValue("type.health", out mMaxHealth))
            {
                mMaxHealth = 0;
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            mQueuedShipStates = null;

            // Handlers are removed from each component before the list is dropped, so the
            // components stop calling back into this ship.
            for (int i = 0; i < mComponents.Count; ++i) 
            {
                mComponents[i].OnMessageForView -= OnMessageForViewRecieved;
            }
            mComponents = null;
            mBeamWeapons = null;
            mStrikers = null;
            mWarpingSound = null;
        }

        public override void Update(uint currTime, uint dt)
        {
 	        // A dead ship stops all processing here, including the queue, interpolation, status
 	        // modifiers and the base update.
 	        if (IsDead)
            {
                return;
            }

            // update the state information early.
            while (mQueuedShipStates.Count > 0)
            {
                // Each due state is applied in queue order before interpolation runs, so health,
                // shield and modifier changes take effect in the same frame they become due.
                if (mQueuedShipStates.Peek().EndStateTime <= currTime)
                {
                    ExecuteState(mQueuedShipStates.Dequeue().State);
                }
                else
                {
                    break;
                }
            }
            
            if (IsWrapping)
            {
                // Until the random start delay has run out, the warp only counts down and the ship
                // stays where InitWorldWarp put it.
                if(wrapCountDown <= 0)
                {
                    // The warp sound is requested once per warp. On later frames its position
                    // follows the ship; EndWorldWarp clears the flag for the next warp.
                    if (!mSoundWrapTriggered)
                    {
                        mSoundWrapTriggered = true;
                        mSoundWarp = Lib.Core.Utils.Singleton<AudioEngine>.Inst.GetSoundFromBankName("warpbattlein", this);
                        if (mSoundWarp != null)
                        {
                            mSoundWarp.SetPos(Position);
	                        mSoundWarp.OnPlay.Add(OnWarpingSoundPlayed);
							Lib.Core.Utils.Singleton<AudioEngine>.Inst.Play(mSoundWarp);
                        }
                    }
                    else
                    {
                        // Make sound follow the object
                        OnWarpingSoundPosChanged();
                    }

                    if(!mCustomWarpPos)
                    {
                        // hack to make sure the effect should be played
                        if(mTargetPosTime == 1000.0f)
                        {
                            // For a non-custom warp, InitWorldWarp sets mTargetPosTime to a
                            // duration of 1000. Adding currTime once turns it into an absolute end
                            // time, and the value is then no longer equal to 1000, so this runs
                            // only once.
                            mTargetPosTime += currTime;
                        }

                        // We do not want the wrapping to return early. Make it run the full time
                        Interpolate(currTime, dt);

                        // The effect runs for mWarpEffectTurnOff milliseconds, reduced by dt each
                        // frame. Example: from 1000 with a dt of 50, the warp ends on the 21st
                        // frame after the delay, when the counter reaches 0.
                        if(mWarpEffectTurnOff <= 0)
                        {
                            EndWorldWarp();
                        }
                        else
                        {
                            mWarpEffectTurnOff -= dt;
                        }
                    }
                    else
                    {
                        Interpolate(currTime, dt);
                        // A custom warp ends at the absolute time that ProcessState passed in as
                        // warpTime plus endStateTime.
                        if (mTargetPosTime <= currTime)
                        {
                            EndWorldWarp();
                        }
                    }
                }
                else
                {
                    wrapCountDown -= dt;
                }
            }
            else
            {
                Interpolate(currTime, dt);
            }

            // Status modifiers keep ticking during a warp as well as during normal movement.
            UpdateStatusModifiers(dt);

            base.Update(currTime, dt);
        }

        private float mWarpEffectTurnOff = 0;
        private bool mSoundWrapTriggered = false;
        private bool mCustomWarpPos = false;
        /// <summary>
        /// In the custom case wrapTime is an absolute end time and the warp starts with no delay.
        /// It is also the only path that raises OnShipWarpStart.
        /// </summary>
        public virtual void InitWorldWarp(bool customTargetPos = false, float targetPosX = 0, float targetPosY = 0, float rotation = 0, float wrapTime = 1000.0f)
        {
            if(customTargetPos)
            {
                mTargetPos = new Vector2(targetPosX, targetPosY);
                mTargetPosTime = wrapTime;
                wrapCountDown = 0;
                mCustomWarpPos = customTargetPos;
                Rotation = MathUtils.Vec2FromAngle(rotation);

                if (OnShipWarpStart != null)
                {
                    OnShipWarpStart();
                }
            }
            else
            {
                // hide the ship, start the warp effect
                Position = new Vector2(mInitPos.x - 5000f * mTargetRotVec.x, mInitPos.y - 5000f * mTargetRotVec.y);

                // duration is 1 second.
                mWarpEffectTurnOff = mTargetPosTime = 1000.0f;

                // Optional random delay
                wrapCountDown = Random.Range(200, 1200);

            }
            mIsWrapping = true;
        }

        private SoundObject mWarpingSound;
        private void OnWarpingSoundPlayed(SoundObject so = null)
        {
            // In case the play callback is called twice, which apparently happens sometimes
            if (mWarpingSound != null)
            {
                // Any sound already stored is stopped before the new one replaces it, so only one
                // warp sound keeps playing.
                mWarpingSound.Stop();
            }
            mWarpingSound = so;
        }
        private void OnWarpingSoundPosChanged()
        {
            if (mWarpingSound != null)
            {
                //assume that there are no Z level moves in this spacebattle
                mWarpingSound.OnPosChanged(new Vector2(Position.x, Position.y));
            }
        }

        public virtual void EndWorldWarp()
        {
            mIsWrapping = false;
            mSoundWrapTriggered = false;
            if (mWarpingSound != null)
            {
                // The sound reference is stopped here but kept; OnWarpingSoundPlayed stops it
                // again before replacing it on the next warp.
                mWarpingSound.Stop();
            }
            
            if(OnShipWarpEnd != null)
            {
                OnShipWarpEnd();
            }

        }

        private void ExecuteState(ShipState state)
        {
            // Each field is applied only when the server marked it as specified, so a state that
            // leaves a field out keeps the previous value.
            if (state.entity.hitSpecified)
            {
                mHitStatus = state.entity.hit;
            }

            if(state.entity.healthSpecified)
            {
                Health = state.entity.health;
            }

            if (state.entity.shieldHealthSpecified)
            {
                ShieldHealth = state.entity.shieldHealth;
            }

            if (state.entity.hasEscapedSpecified)
            {
                mHasEscaped = state.entity.hasEscaped;
            }

            // Hit, health, shield and escape are applied even when this state kills the ship.
            // Status modifiers are skipped once the ship is dead.
            if (IsDead)
            {
                return;
            }

            if (state.entity.stasisTimeSpecified)
            {
                SetStatusModifiers(CombatController.STATUS_MODIFIERS.DEBUFF_STASIS.ToString(), state.entity.stasisTime);
            }

            if (state.entity.weaponsOffTimeSpecified)
            {
                SetStatusModifiers(CombatController.STATUS_MODIFIERS.DEBUFF_WEAPONS_OFF.ToString(), state.entity.weaponsOffTime);
            }

            if (state.entity.shieldOffTimeSpecified)
            {
                SetStatusModifiers(CombatController.STATUS_MODIFIERS.DEBUFF_SHIELDS_OFF.ToString(), state.entity.shieldOffTime);
            }


            foreach (BuffSwitch bs in state.entity.buffs)
            {
                string statusModifier = string.Empty;
                // A buff names an equipment id; its status modifier key comes from the root
                // context entry "objects.<id>.statusModifier". Buffs with no such entry are
                // ignored.
                if(Lib.Engine.GameData.Context.Root.TryGetValue("objects." + bs.equpmentId + ".statusModifier", out statusModifier))
                {
                    if(bs.on)
                    {
                        // Buffs have no duration. Switching one on adds an untimed modifier, and
                        // switching it off sends -2, which SetStatusModifiers uses to remove an
                        // untimed modifier.
                        SetStatusModifiers(statusModifier, CombatController.STATUS_MODIFIER_NO_TIME);                        
                    }
                    else
                    {
                        SetStatusModifiers(statusModifier, -2);
                    }
                }
                
            }

        }

        private void SetStatusModifiers(string status, float time)
        {
            // A new key is always added with its total and remaining time both set to the given
            // time.
            int sIdx = GetStatusModifierByKey(status);
            if (sIdx == -1)
            {
                mShipStatusModifiers.Add(new CombatController.StatusModifier(status, time, time));
            }
            else
            {
                CombatController.StatusModifier sMod = mShipStatusModifiers[sIdx];
                // An untimed modifier ignores any time except -2, so a timed update for the same
                // key cannot replace it.
                if (sMod.totalTime == CombatController.STATUS_MODIFIER_NO_TIME)
                {

                    if (time == -2)
                    {
                        RemoveStatusModifier(status);
                    }
                }
                else
                {

                    // For a timed modifier, a time of 0 removes it. Any other time restarts it
                    // with that value as both total and remaining time.
                    if (time == 0)
                    {
                        RemoveStatusModifier(status);
                    }

                    sMod.type = status;
                    sMod.totalTime = time;
                    sMod.remainingTime = time;
                    if (time != 0)
                    {
                        mShipStatusModifiers[sIdx] = sMod;
                    }
                }
            }
        }

        private void UpdateStatusModifiers(uint dt)
        {
            // Example: a dt of 50 ms gives 0.05 seconds. A modifier with a total of 4 seconds and
            // 2 seconds left is reported as 0.5 and then drops to 1.95.
            float dtSecs = dt / 1000f;
            for (int i = 0; i < mShipStatusModifiers.Count; ++i)
            {
                CombatController.StatusModifier sMod = mShipStatusModifiers[i];

                // Untimed modifiers are reported at full strength every frame and never expire.
                if (sMod.totalTime == CombatController.STATUS_MODIFIER_NO_TIME)
                {
                    if (OnStatusModifiersUpdate != null)
                        OnStatusModifiersUpdate(sMod.type, 1.0f);
                }
                else
                {
                    sMod.remainingTime -= dtSecs;
                    if (sMod.remainingTime < 0)
                    {
                        RemoveStatusModifier(sMod.type);
                    }
                    else
                    {
                        if (OnStatusModifiersUpdate != null)
                            OnStatusModifiersUpdate(sMod.type, sMod.remainingTime / sMod.totalTime);

                        // StatusModifier is copied out of the list by value, so the reduced time
                        // only persists once it is written back here.
                        mShipStatusModifiers[i] = sMod;

                    }

                }
            }
        }

        /// <summary>
        /// Returns the index of the first modifier whose type matches, or -1 when none does.
        /// </summary>
        private int GetStatusModifierByKey(string status)
        {
            for (int i = 0; i < mShipStatusModifiers.Count; ++i)
            {
                if (mShipStatusModifiers[i].type == status)
                {
                    return i;
                }
            }
            return -1;
        }

        private void RemoveStatusModifier(string status)
        {
            int idx = GetStatusModifierByKey(status);
            if (idx == -1) return;

            mShipStatusModifiers.RemoveAt(idx);

            if (OnStatusModifiersUpdate != null)
            {
                // Listeners get a value of 0 for a removed modifier, which matches an expired
                // timer.
                OnStatusModifiersUpdate(status, 0);
            }
        }

        private void CalculateMinMaxWeaponRanges()
        {
            // Despite their names, maxFound ends up holding the smallest RangeMin and minFound the
            // largest RangeMax of the components whose type has fireAtWill equal to 1.
            float maxFound = float.MaxValue;
            float minFound = float.MinValue;

            for(int i = 0, numComps = mComponents.Count; i < numComps; i++)
            {
                CombatShipComponentController compController = mComponents[i];
                Lib.Engine.GameData.Context typeContext = compController.CurrentContext.Get("type");
                int fireAtWill;
                if(typeContext.TryGetValue("fireAtWill", out fireAtWill) && fireAtWill == 1)
                {
                    if(compController.RangeMin < maxFound)
                    {
                        maxFound = compController.RangeMin;
                    }
                    if(compController.RangeMax > minFound)
                    {
                        minFound = compController.RangeMax;
                    }
                }
            }
            // With no qualifying component the sentinels are still in place, and both bounds are
            // reported as 0.
            if(maxFound == float.MaxValue || minFound == float.MinValue)
            {
                maxFound = 0;
                minFound = 0;
            }
            mMinMaxRange.Min = maxFound;
            mMinMaxRange.Max = minFound;
        }

        public void AddBeamWeapon(CombatBeamWeaponController weapon)
        {
            mBeamWeapons.Add(weapon);
            if (OnBeamWeaponAttach != null)
            {
                OnBeamWeaponAttach(weapon);
            }
        }

        public void AddStricker(CombatStrickerController stricker)
        {
            mStrikers.Add(stricker);
        }

        public void ProcessState(ShipState state, uint endStateTime)
        {
            // Updates are dropped while the ship is dead or warping, so nothing is queued and no
            // targets change during a warp.
            if (IsDead || IsWrapping)
            {
                return;
            }

            // Health, shield, hit and modifier data are applied later by Update at endStateTime.
            // The movement targets below are set at once so interpolation can head toward them.
            mQueuedShipStates.Enqueue(new QueuedShipState { State = state, EndStateTime = endStateTime });


            if (state.entity.groupIndexSpecified)
            {
                mGroupIndex = (int) state.entity.groupIndex;
            }

            bool movementChanged = state.movementSpecified && mMovementStatus != state.movement;

            if (movementChanged)
            {
                mMovementStatus = state.movement;
            }

            // The check uses the stored movement status, so a ship stays in warp handling until a
            // state with a different movement arrives. The warp only starts when position and warp
            // time are all specified, and every other field of the state is skipped.
            if (mMovementStatus == ShipState.MovementStatus.WARP_ACTION)
            {
                if (state.xSpecified && state.ySpecified && state.warpTimeSpecified)
                {
                    InitWorldWarp(true, state.x, state.y, state.rotation, state.warpTime + endStateTime);
                }
                return;
            }
            bool rotationChanged = false;
            if (state.rotationSpecified)
            {
                rotationChanged = mTargetRot != state.rotation;

                mTargetRot = state.rotation;
                
                mTargetRotVec = MathUtils.Vec2FromAngle(state.rotation);
                mTargetRotTime = endStateTime;
            }

            if (state.tagSpecified)
            {
                mTutorialTag = state.tag;
            }

            ProcessComponentStates(state, endStateTime);


            mLastDirection = Direction;
            UpdateComponentPositionsForDirection();
            UpdateDamagePositionsForDirection();

            // The old target becomes the start point for interpolation even when this state
            // carries no new position.
            mLastPosition = mTargetPos;
            if (state.xSpecified && state.ySpecified)
            {
                mTargetPos = new Vector2(state.x, state.y);
                // The position change is divided by 0.2. Example: a move from (0,0) to (4,2) gives
                // a velocity of (20,10).
                mVelocity = (mTargetPos - mLastPosition) / 0.2f;
            }

            mTargetPosTime = endStateTime;

            if (state.entity.shieldOverloadedSpecified)
            {
                mShieldsOverloaded = state.entity.shieldOverloaded;
            }

            UpdateAudio(movementChanged, rotationChanged);
        }

        public void UpdateAudio(bool movementChanged, bool rotationChanged)
        {
            // A movement change takes priority, so a turn in the same update gives no MoveTurn
            // message. Movement states other than TO_POINT and ARRIVED produce no message.
            if (movementChanged)
            {
                if (mMovementStatus == ShipState.MovementStatus.TO_POINT)
                {
                    OnMessageForViewRecieved(MessageForView.MoveStart, this);
                }
                else if (mMovementStatus == ShipState.MovementStatus.ARRIVED)
                {
                    OnMessageForViewRecieved(MessageForView.MoveStop, this);
                }
            }
            else if(rotationChanged)
            {
                OnMessageForViewRecieved(MessageForView.MoveTurn, this);
            }
        }

        /// <summary>
        /// Linear search on the server-assigned index; returns the first match or null.
        /// </summary>
        public CombatShipComponentController GetShipComponentByServerIndex(uint idx)
        {
            for (int i = 0, numComp = mComponents.Count; i < numComp; i++)
            {
                if (mComponents[i].ServerIndex == idx)
                 {
                     return mComponents[i];
                 }
            }
            return null;
        }

        private void ProcessComponentStates(ShipState shipState, uint endStateTime)
        {
            for (int i = 0, numComps = shipState.entity.components.Count; i < numComps; ++i)
            {
                ComponentState compState = shipState.entity.components[i];
                CombatShipComponentController compController = GetShipComponentByServerIndex(compState.index);
                // A controller is only created for an unknown index when the state carries a
                // non-empty component id. Otherwise an unknown index is skipped.
                if (compController == null && compState.componentidSpecified && !string.IsNullOrEmpty(compState.componentid))
                {
                    compController = Controller.CreateShipComponent(ServerIndex, compState.index, compState.componentid);
                    mComponents.Add(compController);
                    // Messages from the component are sent on through this ship's message handler;
                    // Dispose removes this subscription.
                    compController.OnMessageForView += OnMessageForViewRecieved;

                    if(compState.modmaxrangeSpecified)
                    {
                        compController.RangeMax = compState.modmaxrange;
                    }
                    if (compState.modminrangeSpecified)
                    {
                        compController.RangeMin = compState.modminrange;
                    }

                    if(OnEquip != null)
                    {
                        OnEquip(compController);
                    }
                    float armor = 0;
                    // 1.17549435E-38 is the smallest normal positive float, so only components
                    // with positive armor raise the ship's maximum health.
                    if(compController.CurrentContext.TryGetValue("type.armor_health", out armor) && armor > 1.17549435E-38f)
                    {
                        string hiddenEquipment = string.Empty;
                        if(CurrentContext.TryGetValue("type.hiddenEquipment", out hiddenEquipment) && !string.IsNullOrEmpty(hiddenEquipment))
                        {
                            float armorBuff = 0.0f;
                            if(Lib.Engine.GameData.Context.Root.TryGetValue("objects." + hiddenEquipment + ".passiveBonus_armorBoost", out armorBuff) && armorBuff != 0)
                            {
                                // Example: armor 100 with an armor boost of 0.2 from the ship's
                                // hidden equipment adds 120 to mMaxHealth.
                                armor *= (1.0f + armorBuff);
                            }
                        }
                        mMaxHealth += armor;
                    }

                    mMinMaxRangeDirty = true;
                }
                else if(compController != null)
                {
                    // An existing component only takes range overrides here; each override marks
                    // the cached weapon range dirty.
                    if (compState.modmaxrangeSpecified)
                    {
                        compController.RangeMax = compState.modmaxrange;
                        mMinMaxRangeDirty = true;
                    }
                    if (compState.modminrangeSpecified)
                    {
                        compController.RangeMin = compState.modminrange;
                        mMinMaxRangeDirty = true;
                    }
                }

                if (compController != null)
                {
                    // New and existing components both get the full component state with the
                    // parent ship state.
                    compController.ProcessState(compState, shipState);
                }
            }
        }

        private void UpdateComponentPositionsForDirection()
        {
        }

        private void UpdateDamagePositionsForDirection()
        {
        }

        public int VoiceActorInt
        {
            get
            {
                // int.Parse throws a FormatException if VoiceActorString was set to text that is
                // not an integer.
                return int.Parse(mVoiceActor);
            }

            set
            {
                mVoiceActor = value.ToString();
            }
        }

        public string VoiceActorString
        {
            get
            {
                return mVoiceActor;
            }

            set
            {
                mVoiceActor = value;
            }
        }
    };
}
