using Game.Controllers.Interfaces;
using Lib.Core.Logging;
using game.combat.comms;
using Lib.Core.Utils;
using Lib.Engine.GameData;
using UnityEngine;
using Lib.Core.Math;
using Lib.Engine.Graphics.Fx;
using Lib.Engine.Audio;


namespace Game.Controllers.Combat
{
    /// <summary>
    /// Weapon component whose firing status and range limits come from its type data and can be
    /// changed by server states.
    /// </summary>
    public class CombatTurretComponentController : CombatComponentController, IWeaponComponentController
    {
        private float mRangeMin;
        public float RangeMin
        {
            get { return mRangeMin; }
            set { mRangeMin = value; }
        }

        private float mRangeMax;
        public float RangeMax
        {
            get { return mRangeMax; }
            set { mRangeMax = value; }
        }

        private ComponentState.FireStatus mFireStatus;
        public ComponentState.FireStatus FireStatus
        {
            get { return mFireStatus; }
            // The status event fires only when the value actually changes.
            protected set
            {
                if (mFireStatus == value)
                {
                    return;
                }
                else
                {
                    mFireStatus = value;
                }

                if (OnFireStatusChanged != null)
                {
                    OnFireStatusChanged(mFireStatus);
                }
            }
        }

        public event System.Action<ComponentState.FireStatus> OnFireStatusChanged;



        /*A little bodge to add some measure of delay to the weapons warmup sound.
         * Specifically for missiles.  The "warming up (ready to launch)" event comes too quickly and
         * the player misses the sound because it plays during the spin up audio of the light reload loop.
         * So here we add in some delay to add more pauses in the loops to enable the warmup sound to be played */
        public int WarmupSoundDelay;


        /// <summary>
        /// Range changes are applied here as well as by the ship controller; the ship also marks
        /// its cached range as needing recalculation.
        /// </summary>
        public override void ProcessState(ComponentState componentState)
        {
            if (componentState.fireSpecified)
            {
                FireStatus = componentState.fire;
            }

            if (componentState.modmaxrangeSpecified)
            {
                RangeMax = componentState.modmaxrange;
            }
            if (componentState.modminrangeSpecified)
            {
                RangeMin = componentState.modminrange;
            }

            base.ProcessState(componentState);
        }

        public override void Init(CombatController controller, string context)
        {
            base.Init(controller, context);
            // A range missing from the type data defaults to 0.
            if (!CurrentContext.TryGetValue("type.rangeMin", out mRangeMin))
            {
                mRangeMin = 0;
            }
            if (!CurrentContext.TryGetValue("type.rangeMax", out mRangeMax))
            {
                mRangeMax = 0;
            }
        }
        public void UpdateWeaponBoosters(IModuleController moduleController)
        {
        }
        public string SlotName()
        {
            return string.Empty; 
        }
    }
}
