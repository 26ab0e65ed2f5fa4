/*
 * Wraps a server connection for game-side handlers. The constructor subscribes to the
 * GameServiceProvider's connection and authentication events, and Dispose removes those
 * subscriptions. Subclasses pass raw server text to OnResponse, which splits it into lines and
 * hands each non-empty line to the overridable Dispatch. Any authentication response, successful
 * or not, leads to Dispatch("*"). GetAsTokens splits comma-separated fields and can swap
 * string-table keys for text, using a cache that lasts as long as the object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.belvora.net.proto;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Comms;
using Game.Comms;

namespace Game.Comms
{
	public class GameGatewayConnection : Disposable
	{
		private const string ON_RESPONSE_REMOVE = "\r";

		protected GameServiceProvider mGatewayProvider;
		/// <summary>
		/// Maps a string-table key to its text. GetAsTokens creates it on first use and fills it
		/// from tokens of the form text~key, so earlier packets must define a key before later ones
		/// can reference it.
		/// </summary>
		private Dictionary<string, string> mMessageIdToString;
		/// <summary>
		/// Counts cache misses so that only the first miss is reported remotely.
		/// </summary>
		private int mMissingKeyCount = 0;

		public GameGatewayConnection(GameServiceProvider gatewayComms)
		{
			mGatewayProvider = gatewayComms;
			mGatewayProvider.OnConnectionChanged += OnConnectionChanged;
			mGatewayProvider.OnAuthenticated += OnAuthenticated;
		}

		#region Logging

		private static Logger log = Log.GetLoggerForClass(typeof(GameGatewayConnection));

		protected StringBuilder NewString
		{
			get
			{
				StringBuilder s = StringUtil.SharedStringBuilder;
				// Empties the builder from StringUtil.SharedStringBuilder before returning it, so
				// each caller starts with a blank buffer.
				s.Length = 0;
				return s;
			}
		}
		#endregion

		public override void Dispose()
		{
			// The provider is set to null after unsubscribing, so a second Dispose reaches the
			// warning branch instead of unsubscribing again.
			if (mGatewayProvider != null)
			{
				mGatewayProvider.OnConnectionChanged -= OnConnectionChanged;
				mGatewayProvider.OnAuthenticated -= OnAuthenticated;
				mGatewayProvider = null;
			}
			else
			{
				log.Warn("Gateway is null. Disposed more than once?\n", Environment.StackTrace);
			}

			base.Dispose();
		}

		public virtual bool Ready
		{
			// This is false after Dispose, because the provider reference is null by then.
			get { return mGatewayProvider != null && mGatewayProvider.IsConnected && mGatewayProvider.IsAuthenticated; }
		}

		public virtual bool Connected
		{
			get { return mGatewayProvider != null && mGatewayProvider.IsConnected; }
		}

		protected void OnResponse(string packet)
		{
			if (IsDisposed)
			{
				return;
			}

			OnResponse(packet, -1);
		}

		protected void OnResponse(string packet, int mapId)
		{
			if (IsDisposed)
			{
				return;
			}
			// Carriage returns are stripped, then the text is split on newlines. For example,
			// "a\r\nb\n" becomes ["a","b",""], so only "a" and "b" are dispatched, each with the
			// given mapId.
			string[] lines = packet.Replace(ON_RESPONSE_REMOVE, string.Empty).Split('\n');
			int numEntries = lines.Length;
			for (int i = 0; i < numEntries; i++)
			{
				var line = lines[i];
				if (line.Length > 0)
				{
					Dispatch(line, mapId);
				}
			}
		}

		protected virtual void Dispatch(string msg, int mapId = -1)
		{
			//No-op;
		}

		#region Events

		protected virtual void OnConnectionChanged(bool connected)
		{
			//No-op;
		}

		protected virtual void OnAuthenticated(AuthenticationResponse response)
		{
			// "*" is dispatched with the default mapId of -1.
			Dispatch("*");
		}
		#endregion
		#region Helpers
		protected string[] GetAsTokens(string s, bool useStringTable = false)
		{
			string[] tokens = s.Split(',');

			// Tokens are always split on commas; key expansion runs only when asked for and only
			// if a tilde appears somewhere in the string.
			if (useStringTable && s.Length > 0 && s.IndexOf('~') > -1) // if contains StringTable chars
			{
				if (mMessageIdToString == null)
				{
					mMessageIdToString = new Dictionary<string, string>();
				}

				int tokensLength = tokens.Length;
				for (int i = 0; i < tokensLength; ++i) // go through tokens, replacing StringTable keys with actual string
				{
					string token = tokens[i];
					int idx = token.IndexOf('~');
					// A leading tilde marks a lookup, so "~7" becomes whatever text was last
					// cached under key "7".
					if (idx == 0) // is a key
					{
						string rawToken = token.Substring(1);
						// On a miss, TryGetValue writes null into tokens[i], so the caller gets a
						// null field.
						bool found = mMessageIdToString.TryGetValue(rawToken, out tokens[i]);

						if (!found && (++mMissingKeyCount == 1))
						{
							// Post remote error once without spamming 
							log.Remote("ERROR.GameGatewayConnection.stringTable", "String table key found but no value in: ", s);
						}
					}
					else if (idx > 0) // is a string to parse for cache
					{
						string[] stringKeys = token.Split('~');

						// Only a token with exactly one tilde is cached: "Gold~7" stores key "7" →
						// "Gold" and becomes "Gold". A token such as "a~b~c" is left unchanged. A
						// later definition for the same key overwrites the earlier one.
						if (stringKeys.Length == 2)
						{
							mMessageIdToString[stringKeys[1]] = stringKeys[0];
							tokens[i] = stringKeys[0];
						}
					}
				}
			}

			return tokens;
		}

		#endregion
	}
}
