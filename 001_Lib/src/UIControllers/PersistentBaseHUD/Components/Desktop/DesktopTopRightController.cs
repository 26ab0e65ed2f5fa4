/*
 * Runs the desktop HUD's top-right panel. It shows the exit-combat button only in combat views,
 * shows the construction queue container outside them, and keeps the fullscreen button state in
 * step with the screen. Init subscribes to the base controller's construction start and stop
 * events, and OnDestroy removes those handlers. Each of these events re-runs UpdateQueueTimer,
 * which binds the timer to the base's shortest queue path. It also slides the queue panel in or
 * out with a tween, but only when visibility actually changes.
 */
using Game.Controllers;
using Game.Controllers.Base;
using Game.Entity;
using Game.UIControllers;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.PersistentBaseHUD.Components;
using Lib.Core;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Components;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.Graphics;
using UnityEngine;

namespace UIControllers.PersistentBaseHUD.Components.Desktop
{
    public class DesktopTopRightController : BaseHUDComponent
    {
        [SerializeField]
        private MultiStateButton ExitCombatButton;

        [SerializeField]
        private MultiStateButton FullScreenButton;

        [SerializeField]
        private GameObject QueueContainer;

        [SerializeField]
        private ContextPathComponent mQueueTimer;

        [SerializeField]
        private TweenPosition QueueTween;
        /// <summary>
        /// Holds the visibility last applied through QueueTween, so that PlayForward and
        /// PlayReverse run only on a change, not on every update.
        /// </summary>
        private bool mQueueVisible;

        public override void Init()
        {
            // Queue Timer
            if (mQueueTimer != null)
            {
                // Handlers are attached only if a timer is assigned and a base controller exists
                // when Init runs; a base controller created later is not subscribed here.
                if (RootView.Inst.BaseControl != null)
                {
                    RootView.Inst.BaseControl.OnModuleStartConstruction += HandleOnStartConstruction;
                    RootView.Inst.BaseControl.OnModuleStopConstruction += HandleOnStopConstruction;
                }

                UpdateQueueTimer();
            }

            // Forces every breadcrumb counter under this panel to rebind fully when the panel
            // initialises.
            UIControllers.Breadcrumb.BreadcrumbCounterController[] lController = this.GetComponentsInChildren<UIControllers.Breadcrumb.BreadcrumbCounterController>();
            if (lController != null)
            {
                for (int i = 0; i < lController.Length; i++)
                {
                    lController[i].ForceFullRebind();
                }
            }
        }

        public override void OnDestroy()
        {
            // RootView.Inst is checked for null because the root view may already be gone when
            // this component is destroyed.
            BaseController lBase = RootView.Inst != null ? RootView.Inst.BaseControl : null;
            if (lBase != null)
            {
                lBase.OnModuleStartConstruction -= HandleOnStartConstruction;
                lBase.OnModuleStopConstruction -= HandleOnStopConstruction;
            }

            base.OnDestroy();
        }

        public override void RefreshFullscreenButtonState()
        {
            base.RefreshFullscreenButtonState();

            if (FullScreenButton != null)
            {
                // Fullscreen shows the "normal" state and windowed shows "active".
                FullScreenButton.SetState(Screen.fullScreen ? "normal" : "active");
            }
        }

        private void HandleOnStartConstruction(ModuleController module, Game.Controllers.Base.ModuleStates.ProgressState state, string queue)
        {
            UpdateQueueTimer();
        }

        private void HandleOnStopConstruction(ModuleController module, string queue)
        {
            UpdateQueueTimer();
        }

        public override void OnViewSwitch(RootView.ViewType viewType)
        {
            switch (viewType)
            {
                case RootView.ViewType.Combat:
                case RootView.ViewType.BaseCombat:
                case RootView.ViewType.CombatReplay:
                    {
                        NGUITools.SetActive(ExitCombatButton.gameObject, true);

                        // Hide the queues from the UI
                        if(this.QueueContainer != null)
                        {
                            NGUITools.SetActive(this.QueueContainer.gameObject, false);
                        }
                    }
                    break;
                case RootView.ViewType.Base:
                case RootView.ViewType.Planet:
                case RootView.ViewType.Sector:
                    {
                        NGUITools.SetActive(ExitCombatButton.gameObject, false);

                        if(this.QueueContainer != null)
                        {
                            // UpdateQueueTimer returns early in combat views, so construction
                            // events during combat leave the timer stale; it is refreshed here on
                            // return.
                            NGUITools.SetActive(this.QueueContainer.gameObject, true);

                            // If we're this far, update the timers
                            this.UpdateQueueTimer();
                        }
                    }
                    break;
            }
        }

        public void OnExitCombatPress()
        {
            RootView.Inst.RequestPreviousView();
        }

        public void OnFullScreenButtonPress()
        {
            // Toggling is allowed when leaving fullscreen at any time, or when entering it only
            // while the application has focus.
            if (Screen.fullScreen || Game.Game.Inst.ApplicationHasFocus)
            {
                Gfx.Inst.ToggleFullScreen();
                RefreshFullscreenButtonState();
            }
        }

        public void OnQueueButtonPress()
        {
            GameEventManager.Inst.SpawnPlayerSettings(string.Empty);
        }

        public void OnBookmarkButtonPress()
        {
            RootView.Inst.SpawnBookmarksDialog();
        }

        public void OnMissonsButtionPress()
        {
            GameEventManager.Inst.SpawnMissionsDialog(string.Empty);
        }

        public void OnAllianceButtonPress()
        {
            GameEventManager.Inst.SpawnAllianceDialog(null);
        }

        private void UpdateQueueTimer()
        {
            // Does nothing if either the timer or the tween is not assigned.
            if (mQueueTimer == null || this.QueueTween == null)
            {
                return;
            }

            // Early out of this section if we aren't in a base or planet
            if (RootView.Inst.CurrentViewType != RootView.ViewType.Base && 
               RootView.Inst.CurrentViewType != RootView.ViewType.Planet &&
                RootView.Inst.CurrentViewType != RootView.ViewType.Sector)
            {
                return;
            }

            // Without a base controller there is no queue to show, so the panel is tweened out if
            // it was visible and the timer is hidden.
            if (RootView.Inst.BaseControl == null)
            {
                if (this.mQueueVisible)
                {
                    this.QueueTween.PlayReverse();
                }

                this.mQueueVisible = false;
                NGUITools.SetActive(mQueueTimer.gameObject, false);
                return;
            }
            
            string lShortestPath = RootView.Inst.BaseControl.GetShortestQueue();
            // A null or empty path means the base has no active queue, and it is handled the same
            // way as having no base.
            if (string.IsNullOrEmpty(lShortestPath))
            {
                if(this.mQueueVisible)
                {
                    this.QueueTween.PlayReverse();
                }

                this.mQueueVisible = false;
                NGUITools.SetActive(mQueueTimer.gameObject, false);
            }
            else
            {
                if(!this.mQueueVisible)
                {
                    this.QueueTween.PlayForward();
                }

                this.mQueueVisible = true;
                NGUITools.SetActive(mQueueTimer.gameObject, true);
                // Points the timer's context path at the shortest queue, so that it displays that
                // queue's data.
                mQueueTimer.Path = lShortestPath;
            }
        }
    }
}
