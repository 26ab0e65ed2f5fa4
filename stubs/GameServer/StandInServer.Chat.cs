// Part of the server stand-in (StandInServer.cs): the chat service behind the hydra task "chat".
// It keeps the chat channels ("aln_<id>", "map_<id>", "grp_<id>") and the players in each, and each
// player's chat language (the base line "lang,<language>"; "en_US" until one is given). To the
// sessions of a channel's players it sends, as hydra answers:
// - "chat,join,<channel>" / "chat,leave,<channel>" when the player joins or leaves it (JoinChannel,
//   LeaveChannel);
// - "chat,msg,<channel>,<msgid>@<id>,<tag>,<name>@0:<unix time>@<source language>@<target language>@<text>"
//   for a line said in it: by another player (Say, or the console's "say"), or by a client, whose
//   hydra chat task "<channel>,<text>" is said in the channel as that player. A listener whose chat
//   language differs from the line's and has a translation of it gets the translated line next,
//   with the same message id and the listener's language as its target.
using System;
using System.Collections.Generic;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		public const string CHAT_TASK = "chat";
		public const string DEFAULT_CHAT_LANGUAGE = "en_US";

		private readonly Dictionary<string, HashSet<string>> mChannels = new Dictionary<string, HashSet<string>>();
		private readonly Dictionary<string, string> mChatLanguages = new Dictionary<string, string>();
		private int mNextChatMessageId = 1;

		/// <summary>Puts the player into the channel and tells the player's sessions.</summary>
		public void JoinChannel(string playerId, string channel)
		{
			lock (mLock)
			{
				HashSet<string> players;
				if (!mChannels.TryGetValue(channel, out players))
				{
					players = mChannels[channel] = new HashSet<string>();
				}
				players.Add(playerId);
			}
			SendChat(playerId, "join," + channel);
		}

		public void LeaveChannel(string playerId, string channel)
		{
			lock (mLock)
			{
				HashSet<string> players;
				if (mChannels.TryGetValue(channel, out players))
				{
					players.Remove(playerId);
				}
			}
			SendChat(playerId, "leave," + channel);
		}

		/// <summary>
		/// Says the text in the channel as another player ("id,tag,name", the tag empty for none),
		/// in the language given; translations (language -> text) go to the listeners of those
		/// languages. Answers the message id.
		/// </summary>
		public string Say(string channel, string player, string text, string language = DEFAULT_CHAT_LANGUAGE, Dictionary<string, string> translations = null)
		{
			string msgId;
			List<string> players;
			lock (mLock)
			{
				msgId = "m" + mNextChatMessageId++;
				HashSet<string> members;
				players = mChannels.TryGetValue(channel, out members) ? new List<string>(members) : new List<string>();
			}
			string header = msgId + "@" + player + "@0:" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "@" + language + "@";
			foreach (string p in players)
			{
				SendChat(p, "msg," + channel + "," + header + "@" + text);
				string listenerLanguage = ChatLanguage(p);
				string translated;
				if (listenerLanguage != language && translations != null && translations.TryGetValue(listenerLanguage, out translated))
				{
					SendChat(p, "msg," + channel + "," + header + listenerLanguage + "@" + translated);
				}
			}
			return msgId;
		}

		/// <summary>A client's chat task "channel,text": said in the channel as that player.</summary>
		private void RelayChat(string playerId, string msg)
		{
			int comma = msg.IndexOf(',');
			if (comma < 0)
			{
				return;
			}
			string name;
			lock (mLock)
			{
				mBaseProperties[playerId].TryGetValue(playerId + ",name", out name);
			}
			// The kept property line is "s,<id>,name,<name>".
			name = name != null ? name.Substring(name.IndexOf(",name,") + 6) : "Player " + playerId;
			Say(msg.Substring(0, comma), playerId + ",," + name, msg.Substring(comma + 1), ChatLanguage(playerId));
		}

		private void SetChatLanguage(string playerId, string language)
		{
			lock (mLock)
			{
				mChatLanguages[playerId] = language;
			}
		}

		private string ChatLanguage(string playerId)
		{
			lock (mLock)
			{
				string language;
				return mChatLanguages.TryGetValue(playerId, out language) ? language : DEFAULT_CHAT_LANGUAGE;
			}
		}

		/// <summary>Sends a chat line as it is to the player's sessions (a test may send one the client refuses).</summary>
		public void SendChat(string playerId, string line)
		{
			foreach (Session s in Sessions())
			{
				if (s.PlayerId == playerId)
				{
					s.Send(ActionHandler.GP_SERVER, GPActions.HYDRA_RESPONSE, new GPHydraResponse { msg = CHAT_TASK + "," + line });
				}
			}
		}
	}
}
