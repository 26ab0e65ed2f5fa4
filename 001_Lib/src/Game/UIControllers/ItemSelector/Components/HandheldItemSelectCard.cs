/*
 * Fills one item-selector card for a handheld item category from the Context data tree: a title
 * that compares this item's level with the best tier found, a stat line and icon picked from the
 * item's equip slot restriction, an optional description and a quick-equip button. Init sets the
 * card id, derives CategoryName from it, then scans the category's tiers from 5 down to 1 through
 * GetHighestLevelItem to find the comparison item. Each piece of text is built by filling
 * Context.Scratch slots s0 to s3 just before the Process call that reads them. Init hooks the stat
 * list's initialised event and OnDestroy unhooks it; when a description is shown, that handler
 * clears the stat rows. Pressing quick equip raises OnQuickEquipEvent with this card.
 */
#region Using Directives

using System;
using Game.UIControllers.Common;
using Game.UIControllers.Common.InstancedItems;
using Game.UIControllers.Common.NGUI;
using Game.UIControllers.Common.ScrollingCardDialog;
using Lib.Core;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.GameData;
using UnityEngine;

#endregion

namespace Game.UIControllers.ItemSelector.Components
{
    public class HandheldItemSelectCard : ScrollingCardController
    {
        /// <summary>
        /// Tier count per category; tier ids run _01 to _05, and both loops count down so the
        /// highest tier is checked first.
        /// </summary>
        private const Int32 MAX_NUM_ITEMS = 5;

        [SerializeField]
        private UILabel mDescription;
        [SerializeField]
        private StatsList mStatList;

        [SerializeField]
        private UILabel mTitleLabel;
        [SerializeField]
        private UISprite mItemRangeIcon;
        [SerializeField]
        private ContextStringSplitComponent mItemRangeStat;

        [SerializeField]
        private SimpleButton m_QuickEquipButton;
        [SerializeField]
        private SimpleButton m_TokenQuickEquipButton;
        [SerializeField]
        private GameObject m_QuickEquipContainer;
        [SerializeField]
        private TokenCounter m_TokenCounter;

        private String mType;
        private String mCategoryName = String.Empty;
        /// <summary>
        /// Set in Init and read later by HandleOnStatListInitted, so the stat list's event must
        /// fire after Init for the right result.
        /// </summary>
        private Boolean mHasDescription = false;

        /// <summary>
        /// Cached category stem of the card id; Init resets the cache so a reused card recomputes
        /// it for its new path.
        /// </summary>
        public String CategoryName
        {
            get
            {
                if (String.IsNullOrEmpty(mCategoryName))
                {
                    // Example: "objects.GUN_03" becomes "GUN_03", then dropping the last three
                    // characters gives "GUN". The remainder must be at least three characters long
                    // or Substring throws.
                    mCategoryName = mCardId.Replace("objects.", String.Empty);
                    mCategoryName = mCategoryName.Substring(0, mCategoryName.Length - 3);
                }

                return mCategoryName;
            }
        }

        public event Action<ScrollingCardController> OnQuickEquipEvent;

        #region Interface Methods

        /// <summary>
        /// Unhooks the handler that Init added so the stat list no longer calls back into a
        /// destroyed card.
        /// </summary>
        protected override void OnDestroy()
        {
            mStatList.OnStatsListInitted -= HandleOnStatListInitted;
            base.OnDestroy();
        }

        public override void Init(Int32 index, String contextPath)
        {
            base.Init(index, contextPath);
            // mCardId must be set before anything reads CategoryName, GetHighestLevelItem or
            // InitTokenCount, since all of them build paths from it.
            mCardId = contextPath;
            mCategoryName = String.Empty;

            Context itemContext = Context.Root.Get(contextPath);
            Context objectsContext = Context.Root.Get("objects");
            if (mTitleLabel != null)
            {
                // Compares this card's level with the best tier's level. For example, level 2
                // against best 4 fills s2 = "2" and s3 = "4" for the coloured format. A best level
                // of 0 or an equal level uses the plain name-and-level string.
                Int32 level = Context.Root.Get(mCardId).GetValueOrElse("level", 0);
                Int32 highestLevel = Context.Root.Get(GetHighestLevelItem()).GetValueOrElse("level", 0);
                if (highestLevel > 0 && level != highestLevel)
                {
                    Context.Scratch["s0"] = itemContext.GetValueOrElse("name", String.Empty);
                    Context.Scratch["s1"] = itemContext.GetValueOrElse("rarityType.color", String.Empty);
                    Context.Scratch["s2"] = level.ToString();
                    Context.Scratch["s3"] = highestLevel.ToString();
                    mTitleLabel.text = Context.Scratch.Process("[/s.item_selector_level_colour]");
                }
                else
                {
                    mTitleLabel.text = itemContext.Process("[/s.unity_common_name_level]");
                }
            }
            if(mItemRangeIcon != null)
            {
                // Maps the slot restriction to an icon suffix, so AM gives "ui_icons_stat_health".
                // For SP or a missing restriction the sprite is left unchanged.
                String spriteName = GetSpriteNameFromSlotPath(contextPath);
                if (!String.IsNullOrEmpty(spriteName))
                {
                    mItemRangeIcon.spriteName = "ui_icons_stat_" + spriteName;
                }
            }
            if(mItemRangeStat != null)
            {
                // The key is both the stat field read from the item and the suffix of the string
                // key. An empty key (SP or no restriction) hides the stat row, which
                // HandleOnStatListInitted later checks.
                String spriteName = GetKeyFromSlotPath(contextPath);
                if (String.IsNullOrEmpty(spriteName))
                {
                    mItemRangeStat.gameObject.SetActive(false);
                }
                else
                {
                    // Here level and highestLevel are stat values rather than levels. For example,
                    // dps 120 against a best of 150 puts the item's value in s0 and "150" in s1
                    // for "item_selector_dps".
                    Int32 level = Context.Root.Get(mCardId).GetValueOrElse(spriteName, 0);
                    Int32 highestLevel = Context.Root.Get(GetHighestLevelItem()).GetValueOrElse(spriteName, 0);
                    if (highestLevel > 0 && level != highestLevel)
                    {
                        Context.Scratch["s0"] = itemContext.GetValueOrElse(spriteName, String.Empty);
                        Context.Scratch["s1"] = highestLevel.ToString();
                        mItemRangeStat.SetText(Context.Scratch.Process("[/s.item_selector_" + spriteName + "]"));
                    }
                    else
                    {
                        Context.Scratch["s0"] = itemContext.GetValueOrElse(spriteName, String.Empty);
                        mItemRangeStat.SetText(Context.Scratch.Process("[/s.item_selector_oneitem_" + spriteName + "]"));
                    }
                }
            }
            if(m_QuickEquipButton != null && m_TokenQuickEquipButton != null)
            {
                // Passing true counts only tiers that are owned or hold a token, so the button
                // offers the best tier that can actually be equipped. Level 0 hides the whole
                // quick-equip container.
                String highestItem = GetHighestLevelItem(true);
                Int32 level = Context.Root.Get(highestItem).GetValueOrElse("level", 0);

                if(level > 0)
                {
                    ShowQuickEquip(true);
                    Context.Scratch["s0"] = level.ToString();

                    // A nonzero token count on that tier shows the token button in place of the
                    // plain one; the branches keep exactly one of the two active.
                    Boolean hasToken = (Context.Root.GetValueOrElse(highestItem + ".consumableContext.displayCount", 0) != 0);
                    if(hasToken)
                    {
                        m_TokenQuickEquipButton.Button.SetText(Context.Scratch.Process("[/s.item_selector_quick_equip:U]"));
                        m_TokenQuickEquipButton.gameObject.SetActive(true);
                        m_QuickEquipButton.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_QuickEquipButton.Button.SetText(Context.Scratch.Process("[/s.item_selector_quick_equip:U]"));
                        m_QuickEquipButton.gameObject.SetActive(true);
                        m_TokenQuickEquipButton.gameObject.SetActive(false);
                    }
                }
                else
                {
                    ShowQuickEquip(false);
                }
            }

            if (mDescription != null && mStatList != null)
            {
                String card;
                // The description string key is the item's commonStats value plus ".row1". It is
                // shown only if the raw dialog.stats entry contains "Description". Without
                // commonStats, mHasDescription keeps its previous value.
                if (itemContext.TryGetValue("commonStats", out card))
                {
                    card = card + ".row1";
                    mDescription.text = objectsContext.Process("[/dialog.stats." + card + "]");
                    String value;
                    Context statsCtx = Context.Root.Get("dialog.stats");
                    if (statsCtx.TryGetValue(card, out value))
                    {
                        mHasDescription = value.Contains("Description");
                        mDescription.gameObject.SetActive(mHasDescription);
                    }
                    else
                    {
                        mHasDescription = false;
                        mDescription.gameObject.SetActive(false);
                    }
                }

                // Removing the handler before adding it keeps a single subscription when Init runs
                // more than once on the same card.
                mStatList.OnStatsListInitted -= HandleOnStatListInitted;
                mStatList.OnStatsListInitted += HandleOnStatListInitted;
            }

            InitTokenCount();

        }

        /// <summary>
        /// Does nothing if no container is assigned.
        /// </summary>
        public void ShowQuickEquip(Boolean visible)
        {
            if(m_QuickEquipContainer != null)
            {
                NGUITools.SetActive(m_QuickEquipContainer, visible);
            }
        }

        public void OnQuickEquip()
        {
            if(OnQuickEquipEvent != null)
            {
                OnQuickEquipEvent(this);
            }
        }

        #endregion

        /// <summary>
        /// Runs when the stat list finishes building; with a description present, the stat rows are
        /// cleared so the description takes their place.
        /// </summary>
        void HandleOnStatListInitted()
        {
            if (mHasDescription)
            {
                mStatList.ClearItems();
                if (!mItemRangeStat.gameObject.activeSelf)
                {
                    // it's a little hacky to do this here but we need to move the description up one line
                    mDescription.topAnchor.Set(1f, 0f);
                    mDescription.UpdateAnchors();
                }
            }
        }

        /// <summary>
        /// Blueprint cards are recognised by "BLU" anywhere in the card id, and this switches
        /// GetHighestLevelItem to blueprint paths.
        /// </summary>
        private Boolean IsBlueprint()
        {
            return mCardId.Contains("BLU");
        }

        /// <summary>
        /// SP or no restriction gives an empty key, AM gives "armor_health", HI gives
        /// "shield_health", and any other value falls back to "dps".
        /// </summary>
        private String GetKeyFromSlotPath(String path)
        {
            Context cont = Context.Root.Get(path);
            String availableSlot = cont.GetValueOrElse("equipSlotRestriction", String.Empty);
            if (availableSlot == "SP" || availableSlot == String.Empty)
            {
                return String.Empty;
            }
            if (availableSlot == "AM")
            {
                return "armor_health";
            }
            if (availableSlot == "HI")
            {
                return "shield_health";
            }
            return "dps";
        }

        /// <summary>
        /// Same slot mapping as GetKeyFromSlotPath but with icon names: "health", "shield" or
        /// "dps".
        /// </summary>
        private String GetSpriteNameFromSlotPath(String path)
        {
            Context cont = Context.Root.Get(path);
            String availableSlot = cont.GetValueOrElse("equipSlotRestriction", String.Empty);
            if (availableSlot == "SP" || availableSlot == String.Empty)
            {
                return String.Empty;
            }
            if(availableSlot == "AM")
            {
                return "health";
            }
            if(availableSlot == "HI")
            {
                return "shield";
            }
            return "dps";
        }

        private void InitTokenCount()
        {
            for (Int32 i = MAX_NUM_ITEMS; i > 0; i--)
            {
                // Example: category "GUN" registers
                // "objects.GUN_05.consumableContext.displayCount" first and "objects.GUN_01..."
                // last.
                m_TokenCounter.AddContextPath("objects." + CategoryName + "_0" + i.ToString() + ".consumableContext.displayCount");
            }
        }

        /// <summary>
        /// Returns "objects.&lt;category&gt;_0&lt;tier&gt;" for the first tier from 5 down that
        /// qualifies, without the BLU_ or RES_ prefix, or an empty string if none does.
        /// </summary>
        private String GetHighestLevelItem(Boolean availableToEquip = false)
        {
            for (Int32 i = MAX_NUM_ITEMS; i > 0; i--)
            {
                if (IsBlueprint())
                {
                    String itemPath = "objects.BLU_" + CategoryName + "_0" + i.ToString();
                    Context blueprint = Context.Root.Get(itemPath);
                    if (blueprint != null)
                    {
                        Int32 have = blueprint.GetValueOrElse("cur", 0);
                        Int32 canBuildItem = blueprint.GetValueOrElse("completedItem.cb", 0);
                        Boolean hasConsumableToken = (blueprint.GetValueOrElse("completedItem.consumableContext.displayCount", 0) != 0);

                        // If the parent is not a HandheldItemSelectorDialog, the cast gives null
                        // and only the second and third clauses can match.
                        HandheldItemSelectorDialog parentDialog = mParentDialogController as HandheldItemSelectorDialog;
                        // Since && binds tighter than ||, a tier matches if the parent dialog
                        // lists the blueprint when not equipping, or if it is owned and buildable
                        // when equipping, or if it holds a token in either mode.
                        if(parentDialog != null && !availableToEquip && parentDialog.BlueprintExists("BLU_" + CategoryName + "_0" + i.ToString())
                            || (availableToEquip && have == 1 && canBuildItem == 1 || hasConsumableToken))
                        {
                            return "objects." + CategoryName + "_0" + i.ToString();
                        }
                    }
                }
                else // check the actual resource
                {
                    String itemPath = "objects.RES_" + CategoryName + "_0" + i.ToString();
                    Context resource = Context.Root.Get(itemPath);
                    if (resource != null)
                    {
                        Int32 haveBlu = resource.GetValueOrElse("cb", 0);                   // true if we have the blueprint
                        Int32 have = resource.GetValueOrElse("cur", 0);                     // true if we have the item developed
                        Boolean hasConsumableToken = (resource.GetValueOrElse("researchItem.consumableContext.displayCount", 0) != 0);

                        // When equipping, only a developed item counts; otherwise a blueprint or a
                        // developed item is enough. A consumable token qualifies the tier in both
                        // modes.
                        if (availableToEquip && have == 1 || (!availableToEquip && (haveBlu == 1 || have == 1) || hasConsumableToken))
                        {
                            return "objects." + CategoryName + "_0" + i.ToString();
                        }
                    }
                }
            }
            return String.Empty;
        }
    }
}
