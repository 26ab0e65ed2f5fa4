/*
 * Drives the on-screen swarm effect and health bar for one striker squadron from its combat
 * controller. Init builds the health bar and an effect object whose visual is read from the
 * striker type's config entry, and it keeps only the effect's id. Every other method looks the
 * effect up by that id each time, so a zero id or a removed effect makes them do nothing. Update
 * runs each frame: it copies the controller's position into the effect, switches on the fire
 * status to choose swarm target mode, member intensities, visibility and sounds, and fires at the
 * controller's target if it has one. Launch and landing sound objects are tracked so they follow
 * the striker, and they are forgotten once disposed.
 */
using UnityEngine;
using Lib.Core.Process;
using Game.Controllers.Combat;
using Game.Entity.Combat;
using Game.Entity;
using Lib.Engine.Audio;
using Lib.Engine.Graphics;
using Game.Controllers;
using game.combat.comms;
using Lib.Core.Logging;
using Lib.Core.Math;
using Lib.Core.Utils;
using Lib.Engine.Graphics.Fx;
using Lib.Engine;
using Lib.Engine.GameData;
namespace Game.Visual
{
	public class Striker : Disposable
	{


        #region Properties
        static Logger log = Log.GetLoggerForClass(typeof(Striker));

        public CombatStrickerController Controller
        {
            get { return mController ; }
        }
        #endregion

        #region Member Variables
        private Ship mShip;
        private CombatEntityUI mHealthProgressBar;
        private CombatStrickerController mController;
        private Vector2 Position = new Vector2 (0, 0);
        /// <summary>
        /// Id of the effect object in the FX manager. A value of 0 means there is no effect, and
        /// DisposeSwarm resets it to 0 so removal runs only once.
        /// </summary>
        private uint mFxId;
        /// <summary>
        /// Recomputed on each Update from the fire status. It becomes the effect's intensity, and a
        /// value above 0.5 shows the health bar.
        /// </summary>
        private float Visibility = 1.0f;
        /// <summary>
        /// Stays true only until the first Update that finds a swarm, so positions are seeded at
        /// most once when the striker is already in flight.
        /// </summary>
        private bool firstTime = true;
        SoundObject mLunchSound;
        SoundObject mLandSound;
        /// <summary>
        /// Set when the launch sound starts and cleared when the return sound starts, so each plays
        /// once per launch and return cycle.
        /// </summary>
        bool mSoundState = false;
        /// <summary>
        /// Set when the landing sound plays during Returning or NpcReturning. Only the NpcFlying
        /// case clears it.
        /// </summary>
        bool mSoundReturningState = false;
        /// <summary>
        /// Once the parent has died, later member explosions play no sound.
        /// </summary>
        bool mParentDeathSound = false;
        /// <summary>
        /// Hit audio is attached only to the first projectile object the swarm returns.
        /// </summary>
        bool mSetupImpactSound = false;
        #endregion

	    #region Methods
		
		public void Init (CombatStrickerController controller, Ship ship)
		{
            mController = controller;
            mShip = ship;

            mHealthProgressBar = new CombatEntityUI ();
            mHealthProgressBar.Init ();
            // Participant index 0 gets the player style of health bar, and every other index is
            // shown as an enemy.
            if (controller.ParticipantIndex == 0) 
            {
                mHealthProgressBar.EntityType = CombatEntityUI.CombatEntityType.Player;
            }
            else
            {
                mHealthProgressBar.EntityType = CombatEntityUI.CombatEntityType.Enemy;
            }

            // The config path is "objects." plus StrikerType, and its "visual" value names the
            // effect to create. A missing value is only logged.
            Context context = Context.Root.Get("objects." + mController.StrikerType);
            string visual = null;
            context.TryGetValue("visual", out visual);
            if (string.IsNullOrEmpty(visual))
            {
                log.Error("Striker type has no descriptor: ", mController.StrikerType);
            }

            // The effect starts at the controller's position. Only its id is kept, and the effect
            // is looked up again on each use.
            mFxId = Gfx.Inst.FxManager.CreateFxObjectInternal(visual, mController.Position.x, mController.Position.y, FxObject.Flag.None);
		}

		#region IDisposable implementation
		/// <summary>
		/// The effect is removed through DisposeSwarm, which zeroes the id, so a second Dispose
		/// does not remove it again.
		/// </summary>
		public override void Dispose ()
		{
            mController = null;
            SafeDispose(ref mHealthProgressBar);

            DisposeSwarm();

            mLunchSound = null;
            mLandSound = null;

			base.Dispose ();
		}
		#endregion
		#endregion

        private void DisposeSwarm()
        {
            if (mFxId != 0)
            {
                Gfx.Inst.FxManager.DisposeFxObjectInternalId(mFxId);
                mFxId = 0;
            }
        }

        /// <summary>
        /// Returns null once the id no longer resolves, for example after DisposeSwarm or parent
        /// death.
        /// </summary>
        public FxSwarm GetSwarm()
        {
            FxObject fo = Gfx.Inst.FxManager.GetFxObjectInternalId(mFxId);
            if (fo != null)
            {
                return fo.Swarm;
            }

            return null;
        }

        /// <summary>
        /// Sets the same intensity on members from index through the last one. An index at or
        /// beyond Count changes nothing.
        /// </summary>
        public void SetSwarmMemberIntensityFromIndex(int index, float intensity, bool explode = true)
        {
            FxSwarm fxs = GetSwarm();
            if (fxs != null)
            {
                bool createDeathExplosion = !string.IsNullOrEmpty(fxs.Params.SwarmData.FxDeath);
                for (int i = fxs.Count, k = index; k < i; ++k)
                {
                    FxSwarm.Member member = fxs.GetMember(k);
                    // A member spawns the configured death effect only when it goes from lit
                    // (above 0.001) to dark (at most 0.001). Members that are already dark
                    // therefore never explode twice, and explode false dims members without
                    // effects.
                    if (explode == true && createDeathExplosion == true && intensity <= 0.001f && member.Intensity > 0.001f)
                    {
                        Gfx.Inst.FxManager.CreateFxObjectInternal(fxs.Params.SwarmData.FxDeath, member.Position.x, member.Position.y);
                        if (!mParentDeathSound)
                            triggerSound("fighterexplode", member.Position.ToVector2());
                    }

                    member.Intensity = intensity;
                }
            }
        }

        /// <summary>
        /// Members 0 through the rounded value of Health × Count keep their intensity, and all
        /// later members go dark. Members are never relit here.
        /// </summary>
        private void UpdateMembersOnHealthChange(FxSwarm swarm)
        {
            // Example: Health 0.5 with Count 6 gives 3, so members 4 and 5 go dark. Health 1 gives
            // 6, which is clamped to 5, so nothing changes. Health 0 gives 0, which still leaves
            // member 0 lit.
            int members = Mathf.Clamp(Mathf.RoundToInt(Controller.Health * swarm.Count), 0, swarm.Count-1);
            SetSwarmMemberIntensityFromIndex(members+1, 0f);
        }

        /// <summary>
        /// dt is passed to the swarm's projectile firing, and depth becomes the effect's z. If the
        /// effect can't be found, nothing runs, including debug drawing.
        /// </summary>
        public void Update (float dt, float depth)
        {
            FxObject fx = Gfx.Inst.FxManager.GetFxObjectInternalId(mFxId);
			if(fx != null)
			{
                Vector2 posPrev = Position;
                Position        = mController.Position;
				
				fx.PosX = Position.x;
				fx.PosY = Position.y;
                fx.PosZ = depth;

                Vector2 posDelta = Position - posPrev;
				// Movement since the last frame sets the effect's direction. When there is no
				// movement, the previous direction is kept.
				if(posDelta.sqrMagnitude > 0f)
				{
                    fx.DirX = posDelta.x;
                    fx.DirY = posDelta.y;
                }

                if (fx.Swarm != null)
                {
                    // Visibility starts at 0 each frame. Only Flying, NpcFlying, Returning and
                    // NpcReturning raise it to 1, so Inactive and Launching keep the effect and
                    // health bar hidden.
                    Visibility = 0f;
                    FxSwarm.TargetType targetType = FxSwarm.TargetType.OrbitParent2D;
                    FxSwarm.SimulationType simType = FxSwarm.SimulationType.Simulate;

                    // If the first frame that has a swarm already finds the striker flying, the
                    // members start gathered at the effect's current position.
                    if (firstTime)
                    {
                        if (mController.Status == ComponentState.FireStatus.Flying ||
                            mController.Status == ComponentState.FireStatus.NpcFlying)
                        {
                            fx.Swarm.InitPositions(new Vector3(fx.PosX, fx.PosY, fx.PosZ));
                        }

                    }
                    firstTime = false;

                    switch (mController.Status)
                    {
                        case ComponentState.FireStatus.Inactive:
                            break;
                        case ComponentState.FireStatus.Launching:
                            if (!mSoundState)
                            {
                                // The launch sound plays once until NpcFlying clears mSoundState.
                                // Its SoundObject is captured through OnLunchSoundPlayed.
                                triggerSound("squadronlaunch", Position, OnLunchSoundPlayed);
                                mSoundState = true;
                            }
                            // While launching, every member is relit and the swarm is re-seeded at
                            // the ship's weapon slot each frame, so it leaves from that slot.
                            SetSwarmMemberIntensityFromIndex(0, 1f);
                            string key = mController.SlotName();
                            Vector3 pos = mShip.GetWeaponSlotPosition(key);
                            fx.Swarm.InitPositions(pos);
                            break;
                        case ComponentState.FireStatus.Flying:
                            UpdateMembersOnHealthChange(fx.Swarm);
                            Visibility = 1f;
                            break;
                        case ComponentState.FireStatus.NpcFlying:
                            UpdateMembersOnHealthChange(fx.Swarm);
                            Visibility = 1f;
                            // Clearing mSoundReturningState here lets the landing sound play again
                            // on the next return.
                            mSoundReturningState = false;
                            if (mSoundState)
                            {
                                triggerSound("squadronreturn", Position, OnLandSoundPlayed);
                                mSoundState = false;
                            }
                            break;
                        case ComponentState.FireStatus.Returning:
                        case ComponentState.FireStatus.NpcReturning:
                            if (!mSoundReturningState)
                            {
                                triggerSound("squadronland", Position);
                                mSoundReturningState = true;
                            }
                            Visibility = 1f;
                            // When returning, the effect itself moves to the weapon slot and the
                            // swarm stops once it reaches its parent target, so the members fly
                            // back into the slot.
                            simType = FxSwarm.SimulationType.StopAtTarget;
                            targetType = FxSwarm.TargetType.Parent;
                            string key1 = mController.SlotName();
                            Vector3 pos1 = mShip.GetWeaponSlotPosition(key1);
                            if (Ship.sShipDebugging == true)
                            {
                                Gfx.Inst.GetRenderAction("Game").Debug.AddSphere(pos1, 50f, 8, Color32Utils.Pink);
                            }
                            fx.PosX = pos1.x;
                            fx.PosY = pos1.y;
                            fx.PosZ = pos1.z;
                            UpdateMembersOnHealthChange(fx.Swarm);
                            // If the ship has escaped or its controller is dead, all members go
                            // dark without death effects.
                            if (mShip.HasEscaped == true || mShip.ShipController.IsDead == true)
                            {
                                SetSwarmMemberIntensityFromIndex(0, 0f, false);
                            }
                            break;
                    }

                    // Parent death explodes every lit member, removes the effect and hides
                    // everything. From the next Update on, the id is 0 and Update does nothing.
                    if (mController.ParentDeath == true)
                    {
                        SetSwarmMemberIntensityFromIndex(0, 0f, true);
                        DisposeSwarm();
                        mParentDeathSound = true;
                        Visibility = 0f;
                    }

                    // The bar shows only when Visibility is over 0.5. It is hidden again when the
                    // striker has no health left or its parent has died.
                    if (mHealthProgressBar != null)
                    {
                        mHealthProgressBar.Visible = Visibility > 0.5f;
                    }
                    
                    if (mHealthProgressBar != null && mHealthProgressBar.Visible == true)
                    {
                        if (mController.Health <= 0 || mController.ParentDeath == true)
                        {
                            mHealthProgressBar.Visible = false;
                        }
                        else
                        {
                            // The bar is placed below the swarm's average center by the
                            // controller's Radius.
                            mHealthProgressBar.SetPos(new Vector2(fx.Swarm.AverageCenter.x, fx.Swarm.AverageCenter.y - mController.Radius));
                            mHealthProgressBar.UpdateHealth(mController.Health, mController.Fuel);
                        }
                    }
                    
                    //fire at target or go back to parent if no target
                    uint attackingId = mController.AttackingId;
                    // An AttackingId of 0 means there is no target. The target is looked up by its
                    // id as text. The swarm fires only when the current view is a GameView and
                    // that view resolves the controller to a combat entity.
                    if (attackingId > 0)
                    {
                        CombatObjectController coc = mController.Controller.FindObj<CombatObjectController>(attackingId.ToString());
                        if (coc != null)
                        {
                            GameView gv = Singleton<RootView>.Inst.CurrentView as GameView;
                            if (gv != null)
                            {
                                ICombatEntity tc = Singleton<RootView>.Inst.CurrentView.GetEntityFromController(coc) as ICombatEntity;
                                if (tc != null)
                                {
                                    FxObject.Flag flags = FxObject.Flag.None;
                                    // Any target that is not a module controller is flagged as a
                                    // ship target.
                                    if (coc as CombatModuleController == null)
                                    {
                                        flags = FxObject.Flag.TargetShip;
                                    }

                                    Vector2 targetPos = tc.GetServerPos();
                                    Vector2 iso = gv.Iso.serverToIsoCoords(targetPos);
                                    FxObject o = fx.Swarm.FireProjectiles(new Vector3(iso.x, iso.y, 0), flags, dt);
                                    if (o != null)
                                    {
                                        // Hit audio, built from the config's "type" and
                                        // "soundLookup" values, is attached once. The fire sound
                                        // plays for every projectile object returned.
                                        if (!mSetupImpactSound)
                                        {
                                            Context cypherCtx = Context.Root.Get("objects." + mController.StrikerType);
                                            string strFXKey = cypherCtx["type"] as string;
                                            string strSoundLookup = cypherCtx["soundLookup"] as string;

                                            Gfx.Inst.FxManager.AttachHitAudioEvent(o.Params, strFXKey, strSoundLookup);

                                            mSetupImpactSound = true;
                                        }

                                        TriggerWeaponSound();
                                    }
                                }
                            }
                            // Once the target controller is found, the swarm switches to
                            // ParentVariation, even while returning. When it isn't found, the
                            // switchover speed keeps its earlier value.
                            targetType = FxSwarm.TargetType.ParentVariation;
                            fx.Swarm.TargetSwitchoverSpeed = 10f;
                        }
                    }
                    else
                    {
                        fx.Swarm.TargetSwitchoverSpeed = 10f;
                    }

                    fx.Intensity = Visibility;
                    // Target type and simulation type are assigned only when they differ from the
                    // swarm's current ones.
                    if (fx.Swarm.CurrentTargetType != targetType)
                    {
                        fx.Swarm.CurrentTargetType = targetType;
                    }
                    if (fx.Swarm.CurrentSimulationType != simType)
                    {
                        fx.Swarm.CurrentSimulationType = simType;
                    }
                    // Keeps any tracked launch and landing sounds at the striker's position.
                    OnSoundPosChanged();
                }

                if (Ship.sShipDebugging == true)
                {
                    // In debug view, the controller radius is converted to an iso length and drawn
                    // around the controller position, and a small circle marks the effect
                    // position.
                    float strikerInnerDist = FxManager.mIso.serverToIsoLength(1f, 0f, mController.Radius);
                    Gfx.Inst.GetRenderAction("Game").Debug.AddCircle(mController.Position.x, mController.Position.y, strikerInnerDist, 12, Color32Utils.Orange);

                    Gfx.Inst.GetRenderAction("Game").Debug.AddCircle(fx.PosX, fx.PosY, 10f, 6, Color32Utils.DarkRed);
                }
            }
		}

        private void OnSoundPosChanged()
        {
            if(mLunchSound != null)
                mLunchSound.OnPosChanged(Position);
            if (mLandSound != null)
                mLandSound.OnPosChanged(Position);
        }

        /// <summary>
        /// Called from the sound's OnPlay list. A new launch sound stops the one still held, so at
        /// most one is tracked. OnLandSoundPlayed does the same for landing sounds.
        /// </summary>
        private void OnLunchSoundPlayed(SoundObject so = null)
        {
            if (mLunchSound != null)
                mLunchSound.Stop();
            mLunchSound = so;
        }

        private void OnLandSoundPlayed(SoundObject so = null)
        {
            if (mLandSound != null)
                mLandSound.Stop();
            mLandSound = so;
        }

        private void TriggerWeaponSound()
        {
            // The weapon fire sound is given the controller and is not tracked, unlike the launch
            // and landing sounds.
            SoundInitParams sound = Singleton<AudioEngine>.Inst.GetSoundFromBankName("weaponfire", Controller);
            if (sound != null)
            {
                sound.SetPos(Position);
                Singleton<AudioEngine>.Inst.Play(sound);
            }
        }

        /// <summary>
        /// Every sound started here registers OnSoundDispose, and the optional callback receives
        /// the SoundObject when play starts. If the bank has no sound of that name, nothing plays
        /// and the callback is never called.
        /// </summary>
        private void triggerSound(string name, Vector2 pos, SoundInitParams.SoundObjectCallback call = null)
        {
            SoundInitParams sound = Singleton<AudioEngine>.Inst.GetSoundFromBankName(name);
            if (sound != null)
            {
                sound.SetPos(pos);
                if (call != null)
                {
                    sound.OnPlay.Add(call);
                }
                sound.OnDispose.Add(OnSoundDispose);
                Singleton<AudioEngine>.Inst.Play(sound);
            }
        }

        private void OnSoundDispose(SoundObject so = null)
        {
            // Clears whichever tracked reference matches the disposed sound, so OnPosChanged and
            // Stop are not called on it later.
            if (mLandSound == so)
                mLandSound = null;

            if (mLunchSound == so)
                mLunchSound = null;
        }
	}
}
