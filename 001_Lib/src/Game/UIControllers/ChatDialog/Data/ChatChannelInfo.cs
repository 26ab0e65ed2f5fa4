/*
 * Parses a chat channel id of the form category_id into a channel type, category and id. Only the
 * grp, aln and map categories are recognised. A map id must be a number of at least 100, and
 * MetaUtils.IsSectorMap classes it as Sector or Planet. Any other input leaves the fields null and
 * the type None, so IsValid is false.
 */
using System;

using Game.Utils;

namespace Game.UIControllers.ChatDialog.Data
{
    public struct ChatChannelInfo
    {
        //channel Id's are in the form cat_id
        //i.e. grp_123345 = group 123345 
                 
        private ChatChannelType mChannelType;
        private string mChId;
        private string mCategory;
        private string mId;
        
        public ChatChannelInfo(string str)
        {
            mChannelType = ChatChannelType.None;
            mChId = null;
            mCategory = null;
            mId = null;
           
            // Splits at the first underscore, so "aln_a_b" gives category aln and id "a_b". The
            // test idx > 0 rejects strings with no underscore or with one at the start.
            int idx = str.IndexOf('_');
            if (idx > 0 && idx < str.Length)
            {
                string cat = str.Substring(0, idx);

                switch (cat)
                {
                    // For example, "grp_123345" gives Group with category grp and id 123345; the
                    // id is not checked to be numeric.
                    case "grp":
                    {
                        mChannelType = ChatChannelType.Group;
                        mChId = str;
                        mCategory = cat;
                        mId = str.Substring(idx + 1);
                        break;
                    }
                    case "map":
                    {
                        string mapIdStr = str.Substring(idx + 1);
                        int mapId;
                        // A map id that fails to parse or is below 100, such as "map_42", leaves
                        // the info invalid.
                        if (Int32.TryParse(mapIdStr, out mapId))
                        {
                            //bad GetMetaMapById because we want to display some chat maps that don't exist yet.
                            if (mapId >= 100)
                            {
                                mChId = str;
                                mCategory = cat;
                                mId = str.Substring(idx + 1);
                                if (MetaUtils.IsSectorMap(mapId))
                                {
                                    mChannelType = ChatChannelType.Sector;
                                }
                                else
                                {
                                    mChannelType = ChatChannelType.Planet;
                                }
                            }
                        }

                        break;
                    }
                    case "aln":
                    {
                        mChannelType = ChatChannelType.Alliance;
                        mChId = str;
                        mCategory = cat;
                        mId = str.Substring(idx + 1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Valid only when a known category was parsed and accepted.
        /// </summary>
        public bool IsValid { get { return mChannelType != ChatChannelType.None && !string.IsNullOrEmpty(mChId) && mCategory != null; } }

        public ChatChannelType Channel { get { return mChannelType; } }
        public string ChId { get { return mChId; } }
        public string Category { get { return mCategory; } }
        public string Id { get { return mId; } }
    }
}
