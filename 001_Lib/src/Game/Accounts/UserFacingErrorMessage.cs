using System.Collections.Generic;
using Lib.Core.Logging;
using Lib.Core.Utils;
using Lib.Engine.Event;
using UnityEngine;

namespace Game.Accounts
{
	/// <summary>
	/// The full-screen error shown before the game's own dialogs exist (no internet, maintenance,
	/// failed login): one message, by its text key, with its buttons. A button runs its callback;
	/// the back button quits the game when AutoQuitOnBackButton is set, or runs the first button's
	/// callback when BackButtonToTriggerDialogButtonCallback is set. RemoveMessage clears it all.
	/// While a message shows, it takes the back key from InputManager.
	/// </summary>
	public class UserFacingErrorMessage : Singleton<UserFacingErrorMessage>, IEvent
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(UserFacingErrorMessage));

		private readonly List<KeyValuePair<string, EventDelegate>> mButtons = new List<KeyValuePair<string, EventDelegate>>();

		/// <summary>The text key of the message shown, null when none is.</summary>
		public string Message { get; private set; }

		/// <summary>The text keys of the buttons shown, in order.</summary>
		public IList<KeyValuePair<string, EventDelegate>> Buttons
		{
			get { return mButtons; }
		}

		public bool AutoQuitOnBackButton { get; set; }
		public bool BackButtonToTriggerDialogButtonCallback { get; set; }

		public void ShowMessage(string textKey)
		{
			log.Info("ShowMessage: ", textKey);
			Message = textKey;
			InputManager.Inst.Register(this);
		}

		public void ShowButton(string textKey, EventDelegate onPressed)
		{
			log.Info("ShowButton: ", textKey);
			mButtons.Add(new KeyValuePair<string, EventDelegate>(textKey, onPressed));
		}

		public void RemoveMessage()
		{
			InputManager.Inst.Unregister(this);
			Message = null;
			mButtons.Clear();
			AutoQuitOnBackButton = false;
			BackButtonToTriggerDialogButtonCallback = false;
		}

		/// <summary>The player pressed the button with this text key.</summary>
		public void PressButton(string textKey)
		{
			foreach (KeyValuePair<string, EventDelegate> button in mButtons.ToArray())
			{
				if (button.Key == textKey)
				{
					button.Value.Execute();
					return;
				}
			}
		}

		/// <summary>The player pressed the device's back button while the message shows.</summary>
		public void PressBack()
		{
			if (Message == null)
			{
				return;
			}
			if (AutoQuitOnBackButton)
			{
				Application.Quit();
			}
			else if (BackButtonToTriggerDialogButtonCallback && mButtons.Count > 0)
			{
				mButtons[0].Value.Execute();
			}
		}

		bool IEvent.OnInputChanged(int action)
		{
			if (action != InputManager.ACTION_BACK || Message == null)
			{
				return false;
			}
			PressBack();
			return true;
		}

		void IEvent.OnNGUIPress(Collider collider) {}
		void IEvent.OnNGUIEnd() {}
		bool IEvent.OnResize() { return false; }
		bool IEvent.OnDelay() { return false; }
		bool IEvent.OnEnter() { return false; }
		bool IEvent.OnLeave() { return false; }
		void IEvent.OnLockedUpdate() {}
		bool IEvent.OnLockRemoved() { return false; }
		void IEvent.OnDown() {}
		void IEvent.OnMove() {}
		void IEvent.OnUp() {}
	}
}
