/*
 * Refreshes a handheld hull stats panel from the game context tree whenever a binding update, a
 * research start or completion, or a blueprint completion or piece-count change fires. Every
 * trigger goes through OnContextPathChanged. It reloads the stats for "<path>.type", hides all
 * prerequisite widgets, and lets InitPanelVisuals decide whether DisplayPreReqs should run.
 * DisplayPreReqs then shows one of three things: the full prerequisite list, a single research
 * item, or a blueprint purchase widget. Each refresh also unsubscribes from the previous blueprint
 * controller and subscribes to the one for the current hull.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UIControllers.ShipFactory.Components;
using Game.UIControllers.ResearchDialogV2.Components.Handheld;
using Game.Controllers.Base;
using Lib.Core.Utils;
using Lib.Engine.GameData;
using Lib.Engine.Components;
using Game.UIControllers.Common;
using Game.Entity;

public class HandheldSFHullSelectorStatsPanel : MonoBehaviour 
{
    /// <summary>
    /// Records which single follow-up widget DisplayPreReqs shows when the full prerequisite list
    /// stays closed: Blueprint selects the purchase widget, Research selects the research item.
    /// </summary>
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
    
    [SerializeField] 
    private GameObject mPreReqs;    
    
    [SerializeField] 
    private HandheldResearchItem mResearch;
    
    [SerializeField] 
    private BuyBlueprint mBlueprint;
    
    [SerializeField] 
    private GameObject mPrereqItemPrefab;
    
    [SerializeField] 
    private GameObject mPrereqBlueprintItemPrefab;
    
    [SerializeField] 
    private UITable mPreReqTable;
     
    /// <summary>
    /// Inspector switch that lets prerequisites be evaluated for hulls that are neither blueprints
    /// nor flagged with "cb", and lets an unresearched technology open the full list.
    /// </summary>
    [SerializeField] 
    private bool mShowPreReq = false;
    
    
    [SerializeField]
    private ContextBindDispatchComponent mBindDispatchComp;  

    /// <summary>
    /// The controller whose events are currently subscribed; it is replaced on each refresh and
    /// unsubscribed in OnDestroy.
    /// </summary>
    private BlueprintController mCurBlueprintController;
    
    /// <summary>
    /// Prerequisite rows currently instantiated under mPreReqTable, kept so the next forced rebuild
    /// can destroy them.
    /// </summary>
    private List<PrerequisiteItem> mPreReqList = new List<PrerequisiteItem>();
    /// <summary>
    /// -1 means no draw depth has been computed yet; AddPreRequisite computes it once and reuses it
    /// for every later row.
    /// </summary>
    private int mNextDepth = -1;
    
    public event Action OnBlueprintCompleted;

    private void Awake()
    {
        // Each handler below ends in OnContextPathChanged, so the panel is always rebuilt whole
        // rather than patched.
        mBindDispatchComp.OnBindUpdate += OnBindUpdate;

        ResearchItem.OnResearchStarted += HandleOnResearchStarted;
        ResearchItem.OnResearchComplete += HandleOnResearchCompleted;        
    }    

    private void OnDestroy()
    {        
        mBindDispatchComp.OnBindUpdate -= OnBindUpdate;

        // The static research events and the blueprint controller can outlive this panel, so each
        // subscription is removed here.
        ResearchItem.OnResearchStarted -= HandleOnResearchStarted;
        ResearchItem.OnResearchComplete -= HandleOnResearchCompleted;
        DeregisterBlueprintControllerEvent();
    }   
    
    private void HandleOnResearchStarted()
    {
        OnContextPathChanged();
    }

    public void HandleOnResearchCompleted()
    {        
        OnContextPathChanged();
    }
    
    public void HandleOnBlueprintDataChanged(string type, int count)
    {
        OnContextPathChanged();
    }
    
    public void HandleOnBlueprintCompleted(string type)
    {
        // The panel refreshes first, so listeners of OnBlueprintCompleted see it already updated.
        OnContextPathChanged();
        if (OnBlueprintCompleted != null)
        {
            OnBlueprintCompleted();
        }
    }

    private void OnBindUpdate(Context context)
    {
        OnContextPathChanged();
    }

    private void OnContextPathChanged()
    {
        // Example: a FullContextPath of "ship.hull" gives "ship.hull.type", whose own "type" key
        // holds the hull name read below.
        string contextPath = StringUtil.EmptyStringBuilder.Append(PathComponent.FullContextPath).Append(".type").ToString();
        Context hullContext = Context.Root.Get(contextPath);

        string blueprintContPath = string.Empty;
        string moduleName;
                
        // The hull name picks "objects.BLU_<name>" for blueprint hulls and "objects.RES_<name>"
        // otherwise; InitPanelVisuals reads that context's "cb" flag.
        if (hullContext.TryGetValue("type", out moduleName) && !string.IsNullOrEmpty(moduleName))
        {
            if (IsBlueprint())
            {
                blueprintContPath = StringUtil.EmptyStringBuilder.Append("objects.BLU_").Append(moduleName).ToString();
            }
            else
            {
                blueprintContPath = StringUtil.EmptyStringBuilder.Append("objects.RES_").Append(moduleName).ToString();
            }
        }        

        Context blueprintContext = Context.Root.Get(blueprintContPath);

        StatsList.InitStatsList(contextPath);

        // All three widgets start hidden, so after the refresh at most the one chosen by
        // DisplayPreReqs is visible.
        mPreReqs.SetActive(false);
        mResearch.gameObject.SetActive(false);
        mBlueprint.gameObject.SetActive(false);

        InitPanelVisuals(blueprintContext);

        // Unsubscribing before subscribing keeps handlers from stacking on the same controller,
        // since this runs on every binding update.
        DeregisterBlueprintControllerEvent();
        RegisterBlueprintControllerEvent(hullContext);
    }

    private void RegisterBlueprintControllerEvent(Context context)
    {
        string hullName;

        if (context.TryGetValue("type", out hullName) && !string.IsNullOrEmpty(hullName))
        {
            // The controller key is "BLU_" plus the hull name. When no name is found, the field
            // keeps the previous controller, and that controller is subscribed again.
            mCurBlueprintController = RootView.Inst.BaseControl.GetBlueprint("BLU_" + hullName);
        }        

        if (mCurBlueprintController != null)
        {
            mCurBlueprintController.OnBlueprintComplete += HandleOnBlueprintCompleted;        
            mCurBlueprintController.OnNumberOfPiecesChanged += HandleOnBlueprintDataChanged;
        }        
    }    

    private void DeregisterBlueprintControllerEvent()
    {
        if (mCurBlueprintController != null)
        {
            mCurBlueprintController.OnBlueprintComplete -= HandleOnBlueprintCompleted;        
            mCurBlueprintController.OnNumberOfPiecesChanged -= HandleOnBlueprintDataChanged;
        }        
    }    

    private void InitPanelVisuals(Context context)
    {
        int value;

        // Prerequisites are evaluated in three cases: the hull is a blueprint, the BLU_/RES_
        // context passed in has "cb" equal to 1, or mShowPreReq is set. The dependsOn list itself
        // comes from the hull definition, not from that context.
        if (IsBlueprint() || ((context.TryGetValue("cb", out value) && value == 1) || mShowPreReq))
        {
            string contextPath = StringUtil.EmptyStringBuilder.Append(PathComponent.FullContextPath).Append(".type").ToString();
            Context hullContext = Context.Root.Get(contextPath);

            if (hullContext.TryGetValue("dependsOn", out string pReques) && !string.IsNullOrEmpty(pReques)
                && hullContext.TryGetValue("type", out string typeName) && !string.IsNullOrEmpty(typeName))
            {
                DisplayPreReqs(pReques, typeName);
            }
        }
    }

    /// <summary>
    /// Walks the comma-separated dependsOn names and fills two parallel lists, row contexts and
    /// their detail kinds, so index i in both describes the same row. Names are split without
    /// trimming and are used as root context paths.
    /// </summary>
    private void DisplayPreReqs(string pReques, string typeName)
    {
        string[] preReqNames = pReques.Split(',');
        List<string> preReqList = new List<string>(preReqNames);
        
        bool forceOpenPreReqSection = false;
        bool findTechnology = false;

        List<string> currentPrereqNames = new List<string>();
        List<string> detailsContextNames = new List<string>();

        PREREQ_TYPE eKind = PREREQ_TYPE.None;

        string remainingPreReqType = string.Empty;

        string itemType = string.Empty;

        // The bound is re-read on each pass because the technology branch appends its own
        // dependencies to preReqList, and this same loop visits them.
        for (int i = 0; i < preReqList.Count; ++i)
        {
            Context preReq = Context.Root.Get(preReqList[i]);

            if (preReq != null)
            {
                preReq.TryGetValue("filter", out string filter);
                filter = filter ?? string.Empty;

                // A missing filter key counts as an empty filter.
                if (filter.Contains("Blueprint"))
                {
                    // The controller is looked up by the hull's name, not the prerequisite's. When
                    // it exists, its live counts replace the static prerequisite values.
                    BlueprintController curBP = RootView.Inst.BaseControl.GetBlueprint("BLU_" + typeName);

                    int pieces;
                    int curPieces;

                    if (curBP != null)
                    {
                        preReq = curBP.CurrentContext;

                        // If any of the three values is missing, the blueprint counts as 0 of 0
                        // pieces and is treated as complete.
                        if (
                            !preReq.TryGetValue("type.pieces", out pieces) ||
                            !preReq.TryGetValue("curPieces", out curPieces) ||
                            !preReq.TryGetValue("type.type", out itemType))
                        {
                            pieces = 0;
                            curPieces = 0;
                            itemType = string.Empty;
                        }
                    }
                    else
                    {
                        if (
                            !preReq.TryGetValue("pieces", out pieces) ||
                            !preReq.TryGetValue("cur", out curPieces) ||
                            !preReq.TryGetValue("type", out itemType)
                        )
                        {
                            pieces = 0;
                            curPieces = 0;
                            itemType = string.Empty;
                        }
                    }

                    // The row is added before the completeness check, so an incomplete blueprint
                    // still appears if the section is forced open.
                    currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(curBP != null ? curBP.FullContextStr : preReqList[i]).ToString());
                    detailsContextNames.Add("completedItem");

                    // Example: with pieces 5 and curPieces 3 the blueprint is incomplete and the
                    // loop stops, so later prerequisites are neither listed nor expanded.
                    if (curPieces < pieces)
                    {
                        eKind = PREREQ_TYPE.Blueprint;

                        remainingPreReqType = StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString();
                        break;
                    }                    
                }
                else if (filter.Contains("Technology"))
                {
                    preReq.TryGetValue("cb", out int value);
                    // A technology becomes the research widget's target only if it is buildable
                    // and no widget kind has been chosen yet.
                    if (eKind == PREREQ_TYPE.None && value == 1)
                    {
                        eKind = PREREQ_TYPE.Research;
                        
                        remainingPreReqType = StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString();

                        detailsContextNames.Add("researchItem");
                        currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString());
                    }                    
                    else if (!findTechnology)
                    {
                        // The first technology that does not qualify is not listed itself. Instead
                        // its own dependsOn names are queued, and findTechnology blocks any
                        // further expansion.
                        if (preReq.TryGetValue("dependsOn", out string preReqStr) && !string.IsNullOrEmpty(preReqStr))
                        {
                            string[] nameArr = preReqStr.Split(',');

                            for (int j = 0; j < nameArr.Length; ++j)
                            {
                                preReqList.Add(nameArr[j]);
                            }

                            if (IsBlueprint() || (mShowPreReq && preReq.TryGetValue("cur", out int curTech) && curTech < 1))
                            {
                                forceOpenPreReqSection = true;
                            }                            
                        }

                        findTechnology = true;
                    }
                    else
                    {
                        // Later technologies are listed and overwrite remainingPreReqType but
                        // leave eKind unchanged.
                        detailsContextNames.Add("researchItem");
                        currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString());
                        remainingPreReqType = StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString();
                    }
                }
                else
                {
                    // Any other filter is treated as a module row; an unbuilt module (cur below 1)
                    // forces the full list open only for blueprint hulls.
                    if (preReq.TryGetValue("cur", out int curModule) && !forceOpenPreReqSection && curModule < 1 && IsBlueprint())
                    {
                        forceOpenPreReqSection = true;
                    }

                    currentPrereqNames.Add(StringUtil.EmptyStringBuilder.Append("/").Append(preReqList[i]).ToString());
                    detailsContextNames.Add(string.Empty);
                }
            }
        }

        // The full list takes priority. Otherwise a widget is shown only when both a kind and a
        // target were recorded.
        if (forceOpenPreReqSection)
        {
            ClearPreReqsList();

            for (int i = 0; i < currentPrereqNames.Count; ++i)
            {
                AddPreRequisite(currentPrereqNames[i], detailsContextNames[i]);
            }

            mPreReqs.gameObject.SetActive(true);
        }
        else if (eKind != PREREQ_TYPE.None && !string.IsNullOrEmpty(remainingPreReqType))
        {
            if (eKind == PREREQ_TYPE.Research)
            {
                mResearch.gameObject.SetActive(true);
                mResearch.Init(remainingPreReqType);
            }
            else
            {
                // itemType comes from the blueprint prerequisite at which the loop broke.
                mBlueprint.Init(remainingPreReqType, itemType);
                mBlueprint.gameObject.SetActive(true);
            }
        }

        // This runs on every call, whether or not rows were rebuilt.
        mPreReqTable.Reposition();
    }    

    private void ClearPreReqsList()
    {
        if (mPreReqList.Count > 0)
        {
            // Iterating from the end means each Remove does not shift entries that are still to be
            // visited.
            for (int i = mPreReqList.Count - 1; i >= 0; --i)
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
        if (detailsContext == "completedItem")
        {
            itemPrefab = mPrereqBlueprintItemPrefab;
            detailsContext = context;
        }
        else
        {
            itemPrefab = mPrereqItemPrefab;
        }

        if (mNextDepth == -1)
        {
            mNextDepth = NGUITools.CalculateNextDepth(base.gameObject);
        }

        GameObject newObj = NGUITools.AddChild(mPreReqTable.gameObject, itemPrefab);
        NGUITools.AdjustDepth(newObj, mNextDepth);

        PrerequisiteItem newPreReqItem;

        newPreReqItem = newObj.GetComponent<PrerequisiteItem>();

        if (newPreReqItem != null)
        {
            newPreReqItem.Init(context, detailsContext);

            if (mPreReqList == null)
            {
                mPreReqList = new List<PrerequisiteItem>();
            }

            mPreReqList.Add(newPreReqItem);
        }
    }

    private bool IsBlueprint()
    {
        // Reads "type.type" directly under FullContextPath. A value containing "BLU" marks a
        // blueprint hull, and a missing value means it is not one.
        Context newContext = Context.Root.Get(PathComponent.FullContextPath);
        string typeInfo;

        if (newContext.TryGetValue("type.type", out typeInfo))
        {
            return typeInfo.Contains("BLU");
        }

        return false;
    }
}
