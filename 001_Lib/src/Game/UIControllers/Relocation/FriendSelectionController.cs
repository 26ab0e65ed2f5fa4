/*
 * Builds a relocation dialog that lists friends or allies from a shared context and writes the
 * chosen one back into that context. Init must run first: it fetches the context, splits the
 * comma-separated id list and asynchronously loads one item prefab per id, flagging the id that
 * matches the current target. Each load callback clones the prefab, registers the item and
 * refreshes scroll and table layout. Selecting an item copies that friend's details into the
 * target keys and enables confirm, while cancel sets the target id to "-1". Close destroys every
 * item and sets the list to null.
 */
using System.Collections.Generic;
using Game.UIControllers.Common.MultiStateButton;
using Lib.Core.Data;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.Relocation
{
    public class FriendSelectionController : DialogController
    {
        private const string FRIEND_PATH = "UIAssets/Prefabs/Relocation/Reloc_FriendItem.prefab";
        private const string CONTEXT_STR = "/dialog.relocate";

        public UILabel mFriendSelectionInstruction;
        public MultiStateButton mCancelButton;
        public MultiStateButton mConfirmButton;
        public GameObject mFriendContainer;
        public UIScrollView mScrollView;

        [SerializeField]
        UITable mTable;

        private List<FriendItem> mFriends = new List<FriendItem>();

        private Context mContext;

        public FriendSelectionController()
        {
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        public void Init()
        {
            // Every later read and write goes through this context, so CreateFriends and the click
            // handlers depend on Init having run.
            mContext = Context.Root.Get(CONTEXT_STR);
            CreateFriends();
        }

        private void CreateFriends()
        {
            bool isCurrentFriendIdIncluded = false;

            string friendIds = string.Empty;
            mContext.TryGetValue("friendIds", out friendIds);

            string currentFriendId = string.Empty;
            mContext.TryGetValue("target.id", out currentFriendId);

            // Split of an empty string yields one empty element, so "" gives [""] and takes the
            // no-friends branch below, while "a,b" gives two loads.
            string[] ids = friendIds.Split(',');
            string mode;
            // Only the text shown depends on this mode; the loading of items is the same either
            // way.
            bool isAllianceRelocate = mContext.TryGetValue("mode", out mode) && mode == "alliance";
            if (ids.Length > 0 && ids[0] != string.Empty)
            {
                for(int i=0; i<ids.Length; i++)
                {
                    // Loads complete later through OnFriendItemLoaded, carrying the id and whether
                    // it equals the stored target id.
                    DataManager.Inst.Load <string, bool> (FRIEND_PATH, OnFriendItemLoaded, ids[i], currentFriendId == ids[i]);
                    if (currentFriendId == ids[i])
                    {
                        isCurrentFriendIdIncluded = true;
                    }
                }
                mFriendSelectionInstruction.text =
                    Context.Root.Process(isAllianceRelocate ? "[/s.relocation_instructions_ally]" : "[/s.relocation_instructions]");
            }
            else
            {
                mFriendSelectionInstruction.text = Context.Root.Process(isAllianceRelocate ? "[/s.relocation_noallies]" : "[/s.relocation_nofriends]");
            }
            // Confirm starts enabled only when the existing target is among the listed ids;
            // otherwise a click must enable it.
            mConfirmButton.ButtonEnabled = isCurrentFriendIdIncluded;
        }

        private void OnFriendItemLoaded(object obj, string id, bool sel)
        {
            // A non-GameObject result adds no item, but the layout refresh below still runs.
            if (obj is GameObject)
            {
                GameObject origin = obj as GameObject;
                GameObject cloned = NGUITools.AddChild(mFriendContainer.gameObject, origin);

                FriendItem controller = cloned.GetComponent <FriendItem>();
                if (mScrollView != null)
                {
                    controller.mScroller.scrollView = mScrollView;
                }
                controller.Init(this, id, sel);
                // Raises the clone's widget depths to the next free depth under this dialog so
                // items draw above it.
                NGUITools.AdjustDepth(controller.gameObject, NGUITools.CalculateNextDepth(base.gameObject));
                mFriends.Add(controller);
            }

            if (mScrollView != null)
            {
                mScrollView.UpdateScrollbars(true);
            }

            if (mTable != null)
            {
                mTable.UpdateNow();
            }
        }

        public void OnConfirmClick()
        {
            Close();
        }

        public void OnCancelSelectionClick()
        {
            // Only the id is overwritten; the other target keys keep the values from any earlier
            // click.
            mContext["target.id"] = "-1";
            Close();
        }

        public override void Close()
        {
            if (mFriends != null)
            {
                // Each item is removed from the list before its object is destroyed, so the list
                // empties even when an object is already gone.
                while (mFriends.Count > 0)
                {
                    FriendItem controller = mFriends[0];
                    mFriends.RemoveAt(0);

                    if (controller.gameObject != null)
                    {
                        NGUITools.Destroy(controller.gameObject);
                    }

                    controller = null;
                }
                mFriends.Clear();
                mFriends = null;
            }

            base.Close();
        }

        public void UpdateChildDepth(int depth)
        {
            // Every item gets the same depth value.
            for (int i = 0; i < mFriends.Count; i++)
            {
                NGUITools.AdjustDepth(mFriends[i].gameObject, depth);
            }
        }

        public void UpdateSelection(FriendItem item)
        {
            // Clearing every item first leaves at most one visually selected, given distinct ids.
            for(int i=0; i<mFriends.Count; i++)
            {
                mFriends[i].ClearState();
            }

            OnFriendItemClick(item.Id);
        }

        public void OnFriendItemClick(string id)
        {
            // The loop matches by id, so duplicate ids repeat the same writes.
            for(int i=0; i<mFriends.Count; i++)
            {
                if(mFriends[i].Id == id)
                {
                    // Friend details live under "friendsList." plus the id, for example
                    // "friendsList.42".
                    Context info = mContext.Get("friendsList." + id);
                    string location = string.Empty;
                    string name = string.Empty;
                    string level = string.Empty;
                    info.TryGetValue("location", out location);
                    info.TryGetValue("name", out name);
                    info.TryGetValue("level", out level);

                    mContext["target.id"] = id;
                    mContext["target.location"] = location;
                    mContext["target.name"] = name;
                    mContext["target.level"] = level;

                    mConfirmButton.ButtonEnabled = true;
                }
            }
        }
    }
}
