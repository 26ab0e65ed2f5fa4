/*
 * Serializable combat settings with inline defaults: the effect name used for warping and the
 * tuning values applied on death.
 */
namespace Game.Params
{
    namespace Combat
    {
        [System.Serializable]
        public class WarpParams
        {
            public string FxName = "fxsystem/striker/test";
        }

        [System.Serializable]
        public class DeathParams
        {
            public float ExtraLifeTime = 0;
            public float RollRange = 80;
            public float Darkening = -0.8f; 
        }
    }
}
