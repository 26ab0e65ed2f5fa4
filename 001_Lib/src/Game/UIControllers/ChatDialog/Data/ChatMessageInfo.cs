/*
 * Holds one chat or system message. One constructor builds system messages with a known player.
 * The other either stores non-chat text as given or parses a chat line whose '@'-separated header
 * carries the message id, player, attributes with timestamp, and source and target languages,
 * followed by the body. Chat bodies are sanitised for display and truncated to a character limit,
 * while UnsanitaryBody keeps the full text. Malformed chat lines give a null body and timestamp,
 * which IsValid reports.
 */
using System;

using Lib.Core.Utils;

namespace Game.UIControllers.ChatDialog.Data
{
    public struct ChatMessageInfo
    {   
        /// <summary>
        /// Timestamp used when the header has none.
        /// </summary>
        private const string ZERO_STR = "0"; 
        private const string AT_STR = "@";
        private ChatMessageType mMessageType;
        private ChatPlayerInfo mPlayer;
        private string mBody;
        private string mUnsanitaryBody;
        private ChatMessageAttribute mAttributes;
        private string mTimeStamp;
        private string mMsgId;
        private string mSourceLang;
        private string mTargetLang;
        
        /// <summary>
        /// For system messages that name a player; the assert rejects Chat, which needs the parsing
        /// constructor. The body is not sanitised here, only cut to maxCharacters, and
        /// UnsanitaryBody keeps the whole string.
        /// </summary>
        public ChatMessageInfo(ChatMessageType messageType, ChatPlayerInfo player, string str, int maxCharacters)
        {
            DebugUtils.Assert(messageType != ChatMessageType.Chat, "Invalid system message type: ", messageType);

            mMsgId = string.Empty;
            mSourceLang = string.Empty;
            mTargetLang = string.Empty;
            mMessageType = messageType;
            mPlayer = player;
            mBody = mUnsanitaryBody = str;
            mTimeStamp = string.Empty;
            mAttributes = ChatMessageAttribute.None;
            
            if(mBody != null && mBody.Length > maxCharacters)
            {
                mBody = mBody.Substring(0, maxCharacters);
            }
        }

        public ChatMessageInfo(ChatMessageType messageType, string str, int maxCharacters)
        {
            mMessageType = messageType;

            mMsgId = string.Empty;
            mSourceLang = string.Empty;
            mTargetLang = string.Empty;

            //if it's not a chat message we don't decode it.
            if (mMessageType != ChatMessageType.Chat)
            {
                // Non-chat text is kept as given, with no player, no sanitising and no truncation.
                mPlayer = default(ChatPlayerInfo);
                mBody = mUnsanitaryBody = str;

                mAttributes = ChatMessageAttribute.None;
                mTimeStamp = string.Empty;
            }
            else
            {
                // Splitting at every '@' means the body may itself contain '@', so the parts from
                // index 5 on are joined back with '@'. For "m1@u7@2:123@en@fr@hi@all", the id is
                // m1, the player comes from u7, the attributes from "2", the timestamp is 123, the
                // languages are en and fr, and the body is "hi@all".
                string[] split = str.Split('@');

                //header (@msgid@usrid:attrInts@timestamp@sourcelang@targetlang) body
                if (split != null && split.Length >= 6)
                {
                    mMsgId = split[0];
                    mSourceLang = split[3];
                    mTargetLang = split[4];
                    mPlayer = new ChatPlayerInfo(split[1]);

                    // The text before ':' is parsed as attribute names or values, and an empty
                    // remainder gives timestamp "0". With no ':', or one at the start, the message
                    // is taken as Private with timestamp "0".
                    int attribIdx = split[2].IndexOf(':');
                    if (attribIdx > 0)
                    {
                        mAttributes = (ChatMessageAttribute)Enum.Parse(typeof(ChatMessageAttribute), split[2].Substring(0, attribIdx));
                        if (split[2].Length > attribIdx + 1)
                        {
                            mTimeStamp = split[2].Substring(attribIdx + 1);
                        } else {
                            mTimeStamp = ZERO_STR;
                        }
                    }
                    else
                    {
                        mAttributes = ChatMessageAttribute.Private;
                        mTimeStamp = ZERO_STR;
                    }

                    mUnsanitaryBody = string.Join(AT_STR, split, 5, split.Length - 5);
                    mBody = StringUtil.SanitiseUserStringForDisplay(mUnsanitaryBody);
                }
                else
                {
                    // With fewer than six parts, the null body and timestamp make IsValid false.
                    mPlayer = default(ChatPlayerInfo);
                    mBody = null;
                    mUnsanitaryBody = null;
                    mAttributes = ChatMessageAttribute.None;
                    mTimeStamp = null;
                }

                // Truncates the sanitised body, so the limit counts displayed characters: a
                // 300-character body with a limit of 256 keeps the first 256.
                if(mBody != null && mBody.Length > maxCharacters)
                {
                    mBody = mBody.Substring(0, maxCharacters);
                }
            }
        }
        public string MessageId { get { return mMsgId; } }
        public string SourceLanguage { get { return mSourceLang; } }
        public string TargetLanguage { get { return mTargetLang; } }

        /// <summary>
        /// Chat and Macro also need a valid player and a timestamp; other types need only a body.
        /// </summary>
        public bool IsValid 
        {
            get 
            {
                if (mMessageType == ChatMessageType.Chat || mMessageType == ChatMessageType.Macro)
                {
                    return mPlayer.IsValid && mBody != null && mTimeStamp != null;
                }
                else
                {
                    return mBody != null;
                }
            }
        }

        public ChatMessageType MessageType { get { return mMessageType; } set { mMessageType = value; } }
        public ChatPlayerInfo Player { get { return mPlayer; } }
        public string Body { get { return mBody; } }
        public string UnsanitaryBody { get { return mUnsanitaryBody; } }
        public bool Private { get { return (mAttributes & ChatMessageAttribute.Private) != ChatMessageAttribute.None; } }
        public bool Announcement { get { return (mAttributes & ChatMessageAttribute.Announcement) != ChatMessageAttribute.None; } }
        public string TimeStamp { get { return mTimeStamp; } }

        /// <summary>
        /// Replaces the body: the raw text goes to UnsanitaryBody, and the sanitised text is
        /// truncated to maxCharacters, as in the parsing constructor.
        /// </summary>
        public void SetNewBody(string newBody, int maxCharacters)
        {
            mUnsanitaryBody = newBody;
            mBody = StringUtil.SanitiseUserStringForDisplay(mUnsanitaryBody);

            if (mBody != null && mBody.Length > maxCharacters)
            {
                mBody = mBody.Substring(0, maxCharacters);
            }
        }
    }
}
