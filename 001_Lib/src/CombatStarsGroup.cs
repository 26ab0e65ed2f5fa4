using Lib.Core.Logging;
using Lib.Core.Utils;
using Lib.Engine.Audio;
using Lib.Engine.GameData;
using UnityEngine;

public class CombatStarsGroup : MonoBehaviour
{
    public int mNumStarsAchieved = 0;
    public bool[] mStarStatus = new bool[3];

    private static Logger log = Log.GetLoggerForClass(typeof(CombatStarsGroup));

    public static string NumStarsContextString = "instances.combat.stars.num";

    public void Reset()
    {
        mStarStatus[0] = false;
        mStarStatus[1] = false;
        mStarStatus[2] = false;
        mNumStarsAchieved = 0;
        Context.Root[NumStarsContextString] = mNumStarsAchieved;
    }

    /// <summary>
    /// Star ids start at 1; because id is unsigned, an id of 0 wraps round to a large value and is
    /// rejected by the bounds check.
    /// </summary>
    public void HandleStarState(uint id, bool delayed = false)
    {
        id -= 1; // make id zero based
        if (id >= mStarStatus.Length)
        {
            log.Error("star id",id," out of array bounds ", mStarStatus.Length );
            return;
        }
        // only play on initial due to slow play down effect
        if (!mStarStatus[id])
        {
            mStarStatus[id] = true;
            mNumStarsAchieved++;
            Context.Root[NumStarsContextString] = mNumStarsAchieved;

            //Star earned is earlier than its function is available
            //must play after the tutorial has finished
            //add in a separate route from state changes
            if (!delayed && Singleton<Game.Entity.RootView>.Inst.TutorialState != Game.Entity.RootView.TutorialStateType.Active)
            {
                Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibattlestar", null));
            }
        }
    }
}
