using UnityEngine;
using Lib.Core.Utils;
using Lib.Engine.GameData;
using Game.Entity;
using Game.Controllers.Base;

// Initializes the mission context so that down below UI knows which mission needs to displayed
// Uses what the root context has under hud.lastSelectedMission
// if that context is not present it defaults to first mission that has any state
public class DesktopMissionsHUDButton : MonoBehaviour
{
    protected MissionsController mMissionController; // base mission controller
    [SerializeField]
    protected UIControllers.Breadcrumb.BreadcrumbCounterController mBreadcrumbController = null; // breadcrumb attached to mission button!
    
    // Initialize the entity ASAP so it can start monitoring the base script
    protected void Awake ()
    {
        RegisterMissionsController();

        // Clear the last selected mission so the first mission with a state is picked
        Context.Root["hud.lastSelectedMission"] = string.Empty;
        LoadMissionList();
    }
    
    // Stop listening to base script, don't get any more disposed updates in this class
    protected void OnDestroy ()
    {
        UnregisterMissionsController();
    }

    protected void OnEnable()
    {
        LoadMissionList();
    }

    private void OnTargetMissionChanged(Context obj)
    {
        LoadMissionList();
    }

    protected virtual void RegisterMissionsController()
    {
        if (Singleton<RootView>.Inst.BaseControl != null)
        {
            // Drop any earlier subscriptions first so repeated registration never leaves
            // LoadMissionList attached twice.
            UnregisterMissionsController();

            mMissionController = Singleton<RootView>.Inst.BaseControl.FindFirstObj<MissionsController>();
            // Any change to the mission set re-runs the selection, so the displayed mission
            // follows the controller.
            mMissionController.OnMissionsChanged += LoadMissionList;
            mMissionController.OnDisposed += OnMissionsControllerDisposed;
        }
    }

    protected virtual void UnregisterMissionsController()
    {
        if (mMissionController != null)
        {
            mMissionController.OnMissionsChanged -= LoadMissionList;
            mMissionController.OnDisposed -= OnMissionsControllerDisposed;
        }

        mMissionController = null;
    }

    // Unregister, and let the next LoadMissionList call register again
    private void OnMissionsControllerDisposed()
    {
        UnregisterMissionsController();
    }

    // Selects the mission with hud.lastSelectedMission
    // If that is not defined defaults to first mission that has any state
    protected void LoadMissionList()
    {
        if (mMissionController == null)
        {
            RegisterMissionsController();
            if (mMissionController == null)
            {
                return;
            }
        }

        string displayedMission;
        // A missing key and an empty value both count as no selection and fall through to the
        // state search.
        if (!Context.Root.TryGetValue("hud.lastSelectedMission", out displayedMission) || string.IsNullOrEmpty(displayedMission))
        {
            displayedMission = "none";
        }

        if (displayedMission != "none")
        {
            SetDisplayedMission(displayedMission);
            return;
        }

        // Try to find a running mission, active mission, or completed mission
        foreach (var missionName in mMissionController.CurrentContext.Keys)
        {
            // Only keys containing MIS_ or SCRIPT_ are treated as missions; other context entries
            // are skipped.
            if (missionName.Contains("MIS_") || missionName.Contains("SCRIPT_"))
            {
                var missionContext = mMissionController.CurrentContext.Get(missionName);

                // If the mission has any state, update our context
                string state;
                // The first matching mission in key order with a non-empty state wins, whatever
                // that state is.
                if (missionContext.TryGetValue("state", out state) && !string.IsNullOrEmpty(state))
                {
                    switch (state)
                    {
                        case "claim":
                        case "hide":
                            SetDisplayedMission(missionName);
                            break;
                        case "complete":
                            SetDisplayedMission(missionName);
                            break;
                        default:
                            SetDisplayedMission(missionName);
                            break;
                    }

                    // Stop at the first hit so a later mission cannot override it.
                    return;
                }
            }

        }

        // Reached only when no mission has a state, so displayedMission is always "none" here and
        // the breadcrumb branch runs.
        if (displayedMission != "none")
        {
            SetDisplayedMission(displayedMission);
        }
        else if (mBreadcrumbController != null)
        {
            // Without a mission to point at, the badge is zeroed rather than left showing a stale
            // count.
            mBreadcrumbController.CurrentCount = 0; // In case no alternative was found breadcrumb needs to go off
        }  
    }

    protected void SetDisplayedMission(string missionName)
    {
        // Builds the full path as the controller context, a dot, then the mission name, e.g.
        // "base.missions" and "MIS_1" give "base.missions.MIS_1".
        gameObject.SetContext(StringUtil.EmptyStringBuilder
            .Append(mMissionController.FullContextStr)
            .Append(".")
            .Append(missionName)
            .ToString());
    }

}
