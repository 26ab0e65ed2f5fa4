/*
 * Holds alliance details in public fields and copies them into a string-keyed Context for display.
 * AllianceInfoFull combines the basic and extra parts and writes both into one context. Each class
 * also has a static method that writes default values for the same keys, so a context can be
 * filled before any alliance data exists.
 */
using System;
using Lib.Engine.GameData;

namespace Game.Controllers
{
    public class AllianceInfoBasic
    {
        public string mName;
        public string mTag;
        public bool mPublic;
        public int mMembers;
        public int mMedals;
        public int mRank;
        public string mLanguage;

        public AllianceInfoBasic(string name, string tag, bool pub, int members, int medals, int rank, string language)
        {
            mName = name;
            mTag = tag;
            mPublic = pub;
            mMembers = members;
            mMedals = medals;
            mRank = rank;
            mLanguage = language;
        }

        /// <summary>
        /// Writes every key that WriteToContext writes, including "lang", so a later real write
        /// replaces all the defaults. "public" defaults to 1.
        /// </summary>
        public static void WriteDefaultsToContext(Context context)
        {
			context["name"] = string.Empty;
            context["tag"] = string.Empty;
            context["public"] = 1;
            context["members"] = 0;
            context["medals"] = 0;
            context["rank"] = 0;
            context["language"] = string.Empty;
            context["lang"] = string.Empty;
        }

        public void WriteToContext(Context context)
        {
			context["name"] = mName;
            context["tag"] = mTag;
            // The flag is stored as 1 or 0, not as a bool.
            context["public"] = mPublic ? 1 : 0;
            context["members"] = mMembers;
            context["medals"] = mMedals;
            context["rank"] = mRank;
            context["language"] = mLanguage;

            // Find the index of the language in the list and look up display
            int langIndex = Array.IndexOf(Config.LanguageList, mLanguage);
            // The code picks a display name by its position in the parallel locale arrays, so
            // "fr_FR" is index 1 and gives "Français". An unlisted or null code gets the bracketed
            // unavailable key instead.
            if (langIndex != -1)
            {
                context["lang"] = Config.LanguageDisplay[langIndex];
            }
            else
            {
                context["lang"] = "[/s.unavailable]";
            }
        }
    }

    public class AllianceInfoExtra
    {
        public string mDescription;

        public AllianceInfoExtra(string description)
        {
            mDescription = description;
        }

        public static void WriteDefaultsToContext(Context context)
        {
            context["description"] = string.Empty;
        }

        public void WriteToContext(Context context)
        {
			context["description"] = mDescription;
        }
    }

    public class AllianceInfoFull
    {
        public AllianceInfoBasic mBasic;
        public AllianceInfoExtra mExtra;

        public AllianceInfoFull(string name, string tag, bool pub, int members, int medals, int rank, string language, string description)
        {
            mBasic = new AllianceInfoBasic(name, tag, pub, members, medals, rank, language);
            mExtra = new AllianceInfoExtra(description);
        }

        public static void WriteDefaultsToContext(Context context)
        {
            // The two parts write different keys, so the order of the calls does not change the
            // result.
            AllianceInfoBasic.WriteDefaultsToContext(context);
            AllianceInfoExtra.WriteDefaultsToContext(context);
        }

        public void WriteToContext(Context context)
        {
            mBasic.WriteToContext(context);
            mExtra.WriteToContext(context);
        }
    }
}
