/*
 * Holds the mission the dialog opens on: Init stores a non-empty id, while a null or empty id
 * keeps the previous one, read back through StartMissionId.
 */
using Game;

using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;

using UnityEngine;

public class MissionsDialogController : DialogController
{
    private string mStartMission = string.Empty;

    public string StartMissionId
    {
        get { return mStartMission; }
    }

    private void Start() { }

    private void Update() { }

    public void Init(string missionId)
    {
        if (!string.IsNullOrEmpty(missionId))
        {
            mStartMission = missionId;
        }
    }
}
