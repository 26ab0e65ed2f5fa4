/*
 * Refreshes a hull stats panel, with a build button and a can-build container, from the hull
 * definition at "<path>.type". It refreshes when the context path changes, a binding updates, or
 * research or a blueprint completes. InitPanelVisuals shows the can-build container for buildable
 * hulls. For other hulls it runs DisplayPreReqs, unless a research or blueprint event has just set
 * mForceRefresh. DisplayPreReqs either rebuilds the prerequisite grid or shows a single research
 * or blueprint widget. Pressing the build button disables it and raises OnSelectShip until Reset
 * re-enables it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UIControllers.ShipFactory.Components;
using Game.Controllers.Base;
using Lib.Core.Utils;
using Lib.Engine.GameData;
using Lib.Engine.Components;
using Game.UIControllers.Common;
using Game.Entity;
using Game.UIControllers.Common.MultiStateButton;

public class SFHullSelectorStatsPanel : MonoBehaviour 
{
    public event Action OnSelectShip;
    public event Action OnBlueprintCompleted;	
    
    private enum PREREQ_TYPE
    { 
        None            = 0,
        Blueprint       = 1,
        Research        = 2,
        Module          = 3,
        _LastDoNotUse   = 4 
    };	
    
    [SerializeField] 
    private StatsList StatsList;
    
    [SerializeField] 
    private ContextPathComponent PathComponent;
    
    /// <summary>
    /// Shown only when the hull definition has "cb" equal to 1.
    /// </summary>
    [SerializeField] 
    private GameObject mCanBuildContainer;
    
    [SerializeField] 
    private GameObject mPreReqs;	
    
    [SerializeField] 
    private ResearchItem mResearch;
    
    [SerializeField] 
    private BuyBlueprint mBlueprint;
    
    [SerializeField] 
    private GameObject mPrereqItemPrefab;
    
    [SerializeField] 
    private GameObject mPrereqBlueprintItemPrefab;
    
    [SerializeField] 
    private UIGrid mPreReqGrid;

    
    [SerializeField]
    private ContextBindDispatchComponent mBindDispatchComp;

    [SerializeField]
    private MultiStateButton mBuildButton;

    private BlueprintController mCurBlueprintController;
    
    /// <summary>
    /// Set by research and blueprint events so that the next refresh hides the prerequisite section
    /// without evaluating it; InitPanelVisuals clears it.
    /// </summary>
    private bool mForceRefresh = false;
    
    private List<PrerequisiteItem> mPreReqList = new List<PrerequisiteItem>();
    private int mNextDepth = -1;
    
    private void Awake()
    {
        // Besides binding updates, this panel also refreshes directly when the context path itself
        // changes.
        PathComponent.OnContextChanged += OnContextPathChanged;         
        mBindDispatchComp.OnBindUpdate += OnBindUpdate;

        ResearchItem.OnResearchStarted += ResearchStarted;
        ResearchItem.OnResearchComplete += OnResComplete;
    }

    private void ResearchStarted()
    {
        mForceRefresh = true;
        OnContextPathChanged();
    }

    public void OnResComplete()
    {
        mForceRefresh = true;
        OnContextPathChanged();
    }

    public void OnBlueprintComplete(string type)
    {
        mForceRefresh = true;
        // The panel refreshes before OnBlueprintCompleted is raised, so listeners see updated
        // visuals.
        OnContextPathChanged();
        
        if(OnBlueprintCompleted != null)
        {
            OnBlueprintCompleted();
        }
    }

    private void OnDestroy()
    {
        PathComponent.OnContextChanged -= OnContextPathChanged;		 
        mBindDispatchComp.OnBindUpdate -= OnBindUpdate;

        ResearchItem.OnResearchStarted -= ResearchStarted;
        ResearchItem.OnResearchComplete -= OnResComplete;
        DeregisterBlueprintControllerEvent();
    }

    private void OnBindUpdate(Context context)
    {
        OnContextPathChanged();
    }

    private void OnContextPathChanged()
    {
        // Everything reads from the hull definition itself; unlike the handheld panel, there is no
        // BLU_/RES_ lookup.
        Context newContext = Context.Root.Get(PathComponent.FullContextPath + ".type");

        StatsList.InitStatsList(PathComponent.FullContextPath + ".type");

        mCanBuildContainer.SetActive(false);
        mPreReqs.SetActive(false);
        mResearch.gameObject.SetActive(false);
        mBlueprint.gameObject.SetActive(false);
        
        InitPanelVisuals(newContext);
        // Deregistering first keeps handlers from stacking across refreshes; only blueprint
        // completion is subscribed here.
        DeregisterBlueprintControllerEvent();
        RegisterBlueprintControllerEvent(newContext);
    }

    private void RegisterBlueprintControllerEvent(Context context)
    {
        string itemType;

        if (context.TryGetValue("type", out itemType) && !string.IsNullOrEmpty(itemType))
        {
            mCurBlueprintController = RootView.Inst.BaseControl.GetBlueprint("BLU_" + itemType);
        }        

        if (mCurBlueprintController != null)
        {
            mCurBlueprintController.OnBlueprintComplete += OnBlueprintComplete;        
        }        
    }

    private void DeregisterBlueprintControllerEvent()
    {
        if (mCurBlueprintController != null)
        {
            mCurBlueprintController.OnBlueprintComplete -= OnBlueprintComplete;        
        }        
    }

    private void InitPanelVisuals(Context context)
    {
       int value = 0;
       context.TryGetValue("cb", out value);

       // When the hull is buildable, or an event has just forced a refresh, prerequisites are
       // skipped and stay hidden.
       if(value == 1 || mForceRefresh)
       {
           mPreReqs.SetActive(false);
       }
       else
       {
           string pReques, typeName;
           if (context.TryGetValue("dependsOn", out pReques) && !string.IsNullOrEmpty(pReques)
                && context.TryGetValue("type", out typeName) && !string.IsNullOrEmpty(typeName))
            {
                DisplayPreReqs(pReques, typeName);
            }
       }
        
        
        // This check is independent of the branch above, so a buildable hull always gets the
        // can-build container.
        if((value == 1))
        {
            mCanBuildContainer.SetActive(true);
        }
       
        // Clearing the flag here means each research or blueprint event suppresses prerequisites
        // for exactly one refresh.
        mForceRefresh = false;
    }

    /// <summary>
    /// Fills parallel row-context and detail-kind lists from the comma-separated dependsOn names,
    /// so index i in both lists describes the same row.
    /// </summary>
    private void DisplayPreReqs(string pReques, string typeName)
    {
        string[] preReqNames = pReques.Split(',');

        List<string> preReqList = new List<string>(preReqNames);

        bool forceOpenPreReqSection = false;
        bool findTechnology = false;

        List<string> currentPrereqNames = new List<string>();
        List<string> detailsContextNames = new List<string>();

        PREREQ_TYPE _kind = PREREQ_TYPE.None;

        string remainingPreReqType = string.Empty;

        string itemType = string.Empty;

        // The bound is re-read on each pass so that dependencies appended by the technology branch
        // are visited in this loop.
        for (int i = 0; i < preReqList.Count; ++i)
        {
            Context preReq = Context.Root.Get(preReqList[i]);

            if (preReq != null)
            {
                string filter;
                // A missing filter key is treated as an empty filter.
                preReq.TryGetValue("filter", out filter);
                filter = filter ?? string.Empty;

                if (filter.Contains("Blueprint"))
                {
                    // The live controller is found by the hull's name and, when present, supplies
                    // the piece counts in place of the prerequisite's own values.
                    BlueprintController curBP = RootView.Inst.BaseControl.GetBlueprint("BLU_" + typeName);

                    int pieces;
                    int curPieces;

                    if (curBP != null)
                    {
                        preReq = curBP.CurrentContext;

                        preReq.TryGetValue("type.pieces", out pieces);
                        preReq.TryGetValue("curPieces", out curPieces);
                        preReq.TryGetValue("type.type", out itemType);
                    }
                    else
                    {
                        preReq.TryGetValue("pieces", out pieces);
                        preReq.TryGetValue("cur", out curPieces);
                        preReq.TryGetValue("type", out itemType);
                    }

                    // There is no break here, so scanning continues after an incomplete blueprint;
                    // itemType keeps the value from the last blueprint prerequisite read.
                    if (curPieces < pieces)
                    {
                        _kind = PREREQ_TYPE.Blueprint;

                        remainingPreReqType = StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString();
                    }

                    currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(curBP != null ? curBP.FullContextStr : preReqList[i]).ToString());
                    detailsContextNames.Add("completedItem");
                }
                else if (filter.Contains("Technology"))
                {
                    int value;
                    preReq.TryGetValue("cb", out value);
                    // The _kind check lets a blueprint found earlier keep priority over research.
                    if (_kind == PREREQ_TYPE.None && value == 1)
                    {
                        _kind = PREREQ_TYPE.Research;
                        remainingPreReqType = StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString();

                        detailsContextNames.Add("researchItem");
                        currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString());
                    }
                    else if (!findTechnology)
                    {
                        string preReqStr;

                        // If the first non-qualifying technology has dependencies, they are queued
                        // and the full list is always forced open.
                        if (preReq.TryGetValue("dependsOn", out preReqStr) && !string.IsNullOrEmpty(preReqStr))
                        {
                            string[] nameArr = preReqStr.Split(',');

                            for (int j = 0; j < nameArr.Length; ++j)
                            {
                                preReqList.Add(nameArr[j]);
                            }

                            forceOpenPreReqSection = true;
                        }

                        findTechnology = true;
                    }
                    else
                    {
                        // Later technologies are listed but do not change the research target.
                        detailsContextNames.Add("researchItem");
                        currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString());
                    }
                }
                else
                {
                    int curModule;
                    preReq.TryGetValue("cur", out curModule);

                    // An unbuilt module (cur below 1) forces the full list open for any hull.
                    if (!forceOpenPreReqSection && curModule < 1)
                    {
                        forceOpenPreReqSection = true;
                    }

                    currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString());
                    detailsContextNames.Add(string.Empty);
                }
            }
        }

        // The full list takes priority over the single research or blueprint widget.
        if(forceOpenPreReqSection)
        {
            ClearPreReqsList();

            for(int i = 0; i < currentPrereqNames.Count; ++i)
            { 
                AddPreRequisite(currentPrereqNames[i], detailsContextNames[i]);
            }

            mPreReqs.gameObject.SetActive(true);
        }
        else if(_kind != PREREQ_TYPE.None && !string.IsNullOrEmpty(remainingPreReqType))
        {
            if(_kind == PREREQ_TYPE.Research)
            {
                mResearch.Init(remainingPreReqType);
                mResearch.gameObject.SetActive(true);
            }
            else
            {
                mBlueprint.Init(remainingPreReqType, itemType);
                mBlueprint.gameObject.SetActive(true);
            }
        }

        // Lays out the grid at once rather than waiting for its own update.
        mPreReqGrid.UpdateNow();
    }    

    private void ClearPreReqsList()
    {
        if(mPreReqList.Count > 0)
        {
            // Iterating backwards keeps each Remove from shifting entries that are still to be
            // visited.
            for(int i = mPreReqList.Count - 1; i >= 0; --i)
            {
                PrerequisiteItem theItem = mPreReqList[i];
                mPreReqList.Remove(theItem);

                NGUITools.Destroy(theItem.gameObject);
            }
        }
    }

    private void AddPreRequisite(string context, string detailsContext)
    {
        GameObject itemPrefab;

        // "completedItem" rows use the blueprint prefab and receive their own context as the
        // details context as well.
        if(detailsContext == "completedItem")
        {
            itemPrefab = mPrereqBlueprintItemPrefab;
            detailsContext = context;
        }
        else
        {
            itemPrefab = mPrereqItemPrefab;
        }

        // The depth is measured once against this panel, so every row shares it.
        if(mNextDepth == -1)
        {
            mNextDepth = NGUITools.CalculateNextDepth(base.gameObject);
        }

        GameObject newObj = NGUITools.AddChild(mPreReqGrid.gameObject, itemPrefab);
        NGUITools.AdjustDepth(newObj, mNextDepth);

        PrerequisiteItem newPreReqItem;

        newPreReqItem = newObj.GetComponent<PrerequisiteItem>();

        if(newPreReqItem != null)
        {
            newPreReqItem.Init(context, detailsContext);

            if(mPreReqList == null)
            {
                mPreReqList = new List<PrerequisiteItem>();
            }

            mPreReqList.Add(newPreReqItem);
        }
    }

    /// <summary>
    /// Resets the enabled state of buttons 
    /// </summary>
    public void Reset()
    {
        if (mBuildButton != null)
            mBuildButton.ButtonEnabled = true;
    }

    /// <summary>
    /// Disabling the build button blocks repeat presses until Reset re-enables it; the button is
    /// optional, so both methods check it for null.
    /// </summary>
    public void OnSelectShipPressed()
    {
        if (mBuildButton != null)
            mBuildButton.ButtonEnabled = false;
            
        if(OnSelectShip != null)
        {
            OnSelectShip();
        }
    }
}
