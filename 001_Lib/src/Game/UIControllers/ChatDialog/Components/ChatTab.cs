/*
 * Keeps one chat channel's message history and its unread alert. Messages go into a circular
 * buffer sized by maxMessages. AddMessage, and AddSystemMessage for SystemPlayerLine messages,
 * fade the alert sprite in when the tab is not active. OnActivate marks the tab active and fades
 * the alert out, and OnDeactivate lets new messages raise the alert again. Joining a channel
 * clears the history, while leaving clears it only for private channels.
 */
using System.Collections.Generic;
using Game.UIControllers.ChatDialog.Data;
using Lib.Core;
using Lib.Core.Logging;

using UnityEngine;

namespace Game.UIControllers.ChatDialog.Components
{
    public class ChatTab : TaldevexObject
    {
        #region Properties
        private static Logger log = Log.GetLoggerForClass(typeof(ChatTab));

        /// <summary>
        /// mShowingIcon stops a fade-in from restarting while the alert is already shown, and
        /// mActive suppresses the alert while the tab is displayed.
        /// </summary>
        private bool mActive = false;
        private bool mShowingIcon = false;

        private ChatUIController mController;
        private ChatChannelType mChannel;

        private Lib.Core.Data.CircularBuffer<ChatMessageInfo> mMessages;
        private ChatChannelInfo mChannelInfo;

        private UISprite mAlertSprite;
        private float mFadeTime = 0;
        #endregion

        /// <summary>
        /// The alert sprite starts fully transparent; fadeTime is the duration of each fade tween.
        /// </summary>
        public ChatTab(ChatUIController controller, ChatChannelType channel, UISprite alertSprite, float fadeTime, int maxMessages)
        {
            mController = controller;
            mChannel = channel;

            mMessages = new Lib.Core.Data.CircularBuffer<ChatMessageInfo>(maxMessages);

            mAlertSprite = alertSprite;
            mFadeTime = fadeTime;
         
            if (mAlertSprite != null)
            {
                mAlertSprite.alpha = 0;
            }
        }

        public IEnumerable<ChatMessageInfo> Messages { get { return mMessages; } }
        public ChatChannelType Channel { get { return mChannel; } }
        public ChatChannelInfo ChannelInfo { get { return mChannelInfo; } }
        public ChatUIController Controller { get { return mController; } }

        public void OnJoinChannel(ChatChannelInfo info)
        {
            mChannelInfo = info;
            mMessages.Clear();
        }
        /// <summary>
        /// Private history is dropped on leaving; other channels keep their messages after
        /// ChannelInfo is reset.
        /// </summary>
        public void OnLeaveChannel(ChatChannelInfo info)
        {
            mChannelInfo = default(ChatChannelInfo);

            if (mChannel == ChatChannelType.Private)
            {
                mMessages.Clear();
            }
        }

        private void EnableAlertSprite()
        {
            
            if (mAlertSprite != null && !mShowingIcon && !mActive)
            {
                mShowingIcon = true;

                TweenAlpha.Begin(mAlertSprite.gameObject, mFadeTime, 1);
            }
        }

        public void AddMessage(ChatMessageInfo msg)
        {
            mMessages.Add(msg);
				
            EnableAlertSprite();
        }

        /// <summary>
        /// System messages are stored like any other, but only SystemPlayerLine messages raise the
        /// alert.
        /// </summary>
        public void AddSystemMessage(ChatMessageInfo msg)
        {
            mMessages.Add(msg);

            if (msg.MessageType == ChatMessageType.SystemPlayerLine)
            {
                EnableAlertSprite();
            }
        }

        public void OnActivate()
        {
            log.Info("Activating tab: " , mChannel);
            mActive = true;
            if (mAlertSprite != null && mShowingIcon)
            {
                mShowingIcon = false;

                TweenAlpha.Begin(mAlertSprite.gameObject, mFadeTime, 0);
            }

        }

        public void OnDeactivate()
        {
            log.Info("Deactivating tab: ", mChannel);
            mActive = false;            
        }

        public void Clear()
        {
            mMessages.Clear();
        }
    }
}
