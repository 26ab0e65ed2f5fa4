/*
 * Exposes a weapon component's minimum and maximum range. Init loads both values from the
 * component's context. UpdateWeaponBoosters later lets the module controller's CalculateRange
 * adjust them for the weapon's boost category.
 */
using Lib.Core.Logging;
using Game.Controllers.Interfaces;

namespace Game.Controllers.Base
{
    using Interfaces = global::Game.Controllers.Interfaces;

    internal class WeaponComponentController : ComponentController, Interfaces.IWeaponComponentController
    {
        private static Logger log = Log.GetLoggerForClass(typeof(WeaponComponentController));
        
        /// <summary>
        /// Holds the current range. Init and UpdateWeaponBoosters overwrite it, and the RangeMin
        /// and RangeMax setters also change it.
        /// </summary>
        private float mRangeMin;
        private float mRangeMax;

        #region IWeaponComponentController API
        public float RangeMin
        {
            get { return mRangeMin; }
            set { mRangeMin = value; }
        }
        
        public float RangeMax
        {
            get { return mRangeMax; }
            set { mRangeMax = value; }
        }
        #endregion

        #region IComponentController Implementation
        public game.combat.comms.ComponentState.FireStatus FireStatus
        {
            get { return default(game.combat.comms.ComponentState.FireStatus); }
            set { }
        }
        #endregion

        public override void Init(BaseController controller, string context, bool isPlacement)
        {
            base.Init(controller, context, isPlacement);

            // If a key is missing, that range becomes 0. For example, a weapon without
            // type.rangeMax gets a RangeMax of 0.
            if (!CurrentContext.TryGetValue("type.rangeMin", out mRangeMin))
            {
                mRangeMin = 0.0f;
            }
            
            if (!CurrentContext.TryGetValue("type.rangeMax", out mRangeMax))
            {
                mRangeMax = 0.0f;
            }
        }

        public void UpdateWeaponBoosters(IModuleController moduleController)
        {
            string boostCategory;
            // Without a boost category, the ranges stay as they are.
            if (CurrentContext.TryGetValue("type.boostCategory", out boostCategory))
            {
                // Reloads the configured ranges each call, so CalculateRange starts from context
                // values rather than an earlier boosted result.
                CurrentContext.TryGetValue("type.rangeMin", out mRangeMin);
                CurrentContext.TryGetValue("type.rangeMax", out mRangeMax);

                (moduleController as ModuleController).CalculateRange(boostCategory, ref mRangeMin, ref mRangeMax);
            }
        }
        
        /// <summary>
        /// Reads the fullSlotId context value.
        /// </summary>
        public string SlotName()
        {
            string slot;
            CurrentContext.TryGetValue("fullSlotId", out slot);
            return slot;
        }
    }
}
