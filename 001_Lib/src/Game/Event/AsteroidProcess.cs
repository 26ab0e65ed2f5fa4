/*
 * Runs a timed progress process that writes a power value into the shared context under "curPow",
 * lowering it as progress grows.
 */
namespace Game.Event {
    public class AsteroidProcess : Lib.Engine.Event.ProgressProcess {
        private float mPower;

        public AsteroidProcess() {
        }

        public void Init(Lib.Core.Process.Call onComplete, float duration, float completed, Lib.Engine.GameData.Context context, float power) {
            mPower = power;
            base.Init(onComplete, duration, completed, context);
        }

        public override void UpdateProgress() {
            base.UpdateProgress();
            // Truncated to int: with mPower 100 and Progress 0.25, curPow is 75.
            mContext["curPow"] = (int)((1f - Progress) * mPower);
        }
    }
}
