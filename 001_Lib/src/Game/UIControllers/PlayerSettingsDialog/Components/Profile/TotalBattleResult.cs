/*
 * Holds the labels of one opponent summary; HasOpponent(true) shows the name, id and attack-count
 * labels and hides the no-opponent label, and false does the reverse.
 */
using UnityEngine;


namespace Game.UIControllers.PlayerSettingsDialog.Components.Profile
{
    public class TotalBattleResult : MonoBehaviour
    {
        public UILabel mOpponentName;
        public UILabel mOpponentId;
        public UILabel mTotalSuccessfulAttacks;
        public UILabel mNoOpponent;


        public void HasOpponent(bool hasOpponent)
        {
            NGUITools.SetActive(mOpponentName.gameObject, hasOpponent);
            NGUITools.SetActive(mOpponentId.gameObject, hasOpponent);
            NGUITools.SetActive(mTotalSuccessfulAttacks.gameObject, hasOpponent);
            NGUITools.SetActive(mNoOpponent.gameObject, !hasOpponent);
        }

    }
}
