using Game.Controllers.Interfaces;
using Lib.Core.Logging;
using UnityEngine;
using System.Collections.Generic;


namespace Game.Controllers.Combat
{
    /// <summary>
    /// Client view of a projectile launched by a weapon component; its firing status is always read
    /// from the owning component, and a missing component counts as OFF.
    /// </summary>
    public class CombatStrickerController : CombatObjectController
    {
        private static Logger log = Log.GetLoggerForClass(typeof(CombatStrickerController));
       
        private float mRadius;
        public float Radius { get { return mRadius; } }

        private float mHealth;
        public float Health { get { return mHealth; } }

        private float mFuel;
        public float Fuel { get { return mFuel; } }

        private bool mParentDeath = false;
        public bool ParentDeath { get { return mParentDeath; } }


        private game.combat.comms.ComponentState.FireStatus mStatus;
        public game.combat.comms.ComponentState.FireStatus Status { get { return mStatus; } }


        private IWeaponComponentController mOwnerComponent;

        private CombatObjectController mOwner;
        public CombatObjectController Owner { get { return mOwner; } }

        private uint mAttackingId = 0;
        public uint AttackingId { get { return mAttackingId; } }

        private int mParticipantIndex = 0;
        public int ParticipantIndex { get { return mParticipantIndex; } }

        public string StrikerType;

        public string SlotName()
        {
            return mOwnerComponent.SlotName();
        }

        private string mCategory = string.Empty;
        public string Category { get { return mCategory; } }


        private uint mDt;
        public uint Dt { get { return mDt; } }

        private static Dictionary<string, int> mo;

        /// <summary>
        /// The radius is never allowed below 10, and a ship owner gets this projectile added to its
        /// striker list.
        /// </summary>
        public void Init(IWeaponComponentController component, float radius, int participantIndex, CombatObjectController owner, string cat = "")
        {
            mOwnerComponent = component;
            mOwner = owner;

            //holdign category temporarily as a bodge to include splash damage pirate
            mCategory = cat;

            if (owner is CombatShipController)
            {
                ((CombatShipController)owner).AddStricker(this);
            }

            mRadius = (radius < 10f) ? 10f : radius;
            mParticipantIndex = participantIndex;
        }

        public void Update(uint currTime, uint dt)
        {
            mStatus = mOwnerComponent != null ? mOwnerComponent.FireStatus : game.combat.comms.ComponentState.FireStatus.OFF;
            mDt = dt;
        }

        private Vector2 mPosition;
        public Vector2 Position { get { return mPosition; } }


        private uint mEndStateTime;
        public uint EndStateTime { get { return mEndStateTime; } }


        /// <summary>
        /// Fields are updated only when specified in the state, so a partial state leaves the other
        /// values unchanged. The end time is recorded only when a position arrives.
        /// </summary>
        public void ProcessState(game.combat.comms.StrikersState state, uint endStateTime)
        {
            mStatus = mOwnerComponent != null ? mOwnerComponent.FireStatus : game.combat.comms.ComponentState.FireStatus.OFF;
            if(state.targetIdSpecified)
            {
                mAttackingId = state.targetId;
            }
            if(state.strikerstypeSpecified)
            {
                StrikerType = state.strikerstype;
            }
            if (state.xSpecified && state.ySpecified)
            {
                mPosition = Lib.Engine.Graphics.Fx.FxManager.mIso.serverToIsoCoords(state.x, state.y);
                /*
                 * When a strikers being controlled by component switch to firing, the server starts the update position on the striker, 
                 * assuming it becomes independent from the component. However the Engage stage generally tracks the target position as long as
                 * it hasn’t yet been hit, so a disparity will start to build between the local “tracked striker”, and the server’s 
                 * “last known position of the striker”. Once the striker connects with the target, it will die, and with it would go the 
                 * disparity between the two positions that both client and server have. But soft switches can cause the striker to change
                 * state back to being controlled by the component very quickly, and when this happens our local tracking loses sync with 
                 * the server. If this were the only detail that was disparitious, we might not notice much, but it’s also possible that 
                 * the server continues to send “last known position” update on the striker once the component changes its state back into 
                 * tracking. In this case we have the disparity without the parent component to say that the striker is still tracking based 
                 * on the outdated position.
                 * this disparity is what causes the effect of a missile or beam to wander off it's target when it's the player's selected target
                 * instead what we want in cases where the striker has been "uncoupled" then the component switches back on again if you will,
                 * the css striker is aligned once more with the component.  So below is the fix for the issue described.
                 */                

                if (mStatus == game.combat.comms.ComponentState.FireStatus.CHARGING || mStatus == game.combat.comms.ComponentState.FireStatus.OFF)
                {
                    if (mOwner is CombatShipController)
                    {
                        mPosition = Lib.Engine.Graphics.Fx.FxManager.mIso.serverToIsoCoords(((CombatShipController) mOwner).Position);
                    }
                }

                mEndStateTime = endStateTime;
            }
            if(state.healthSpecified)
            {
                mHealth = state.health;
            }
            if(state.fuelSpecified)
            {
                mFuel = state.fuel;
            }
            if(state.hitSpecified)
            {
                // The parent-death flag only ever goes from false to true; no other hit value
                // clears it.
                if(state.hit == game.combat.comms.StrikersState.StrikersHitState.PARENT_DEATH)
                {
                    mParentDeath = true;
                }
            }
        }

        public override bool HasAudioProperty(string key, string value)
        {
            switch (key)
            {
                case "category":
                    var ctx = CurrentContext; 
                    string soundLookup;
                    return ctx != null && CurrentContext.TryGetValue("type.soundLookup", out soundLookup) && soundLookup == value;
                default:
                    return base.HasAudioProperty(key, value);
            }
        }

        public string SoundLookupCategory()
        {
            string soundLookupCategory;
            // Returns null when the type data has no sound lookup.
            CurrentContext.TryGetValue("type.soundLookup", out soundLookupCategory);
            return soundLookupCategory;
        }
    }
}
