// Interim: Game/Game.cs (the class Game.Game) comes into the build with issue 13. Until then this
// file holds the few members of it that the built code calls (Inst, LoadingScreen,
// OnCommsDisconnection, PreviousDisconnectionReasons, ApplicationHasFocus), with the same names and
// meaning. When Game.cs comes in, this file leaves the build.
using System;
using System.Collections.Generic;
using Lib.Core.Logging;
using UnityEngine;

namespace Game
{
	public class Game : MonoBehaviour
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(Game));
		private static Game mInst;

		private readonly List<string> mPreviousDisconnectionReasons = new List<string>();
		private bool mApplicationHasFocus = true;

		public LoadingScreen LoadingScreen;

		public static Game Inst
		{
			get { return mInst; }
		}

		public bool ApplicationHasFocus
		{
			get { return mApplicationHasFocus; }
		}

		public List<string> PreviousDisconnectionReasons
		{
			get { return mPreviousDisconnectionReasons; }
		}

		void Awake()
		{
			mInst = this;
		}

		/// <summary>
		/// May be called from the socket threads.
		/// </summary>
		public void OnCommsDisconnection(string message, string messType)
		{
			log.Info("OnCommsDisconnect: ", message, " (", messType, ")");
			lock (mPreviousDisconnectionReasons)
			{
				mPreviousDisconnectionReasons.Add(DateTime.Now.ToString("[HH:mm:ss.fff] ") + " Reason: " + message);
			}
		}
	}
}
