using System.Collections.Generic;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Engine.Event;
using Lib.Engine.GameData;
using UnityEngine;

namespace Lib.Core.Utils
{
	/// <summary>
	/// Reads the pointer each frame and hands its actions to the registered receivers, the latest
	/// registered first, until one takes it (the receiver holding the lock gets them alone):
	/// ACTION_DOWN on a press, ACTION_DRAG for each move while pressed, ACTION_RELEASE on release,
	/// and ACTION_BACK when the back key (Escape) is pressed.
	/// It keeps when the last input came, for the game's idle timeout.
	/// </summary>
	public class InputManager : Singleton<InputManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(InputManager));

		public const int ACTION_BACK = 8;
		public const int ACTION_DOWN = 60;
		public const int ACTION_RELEASE = 61;
		public const int ACTION_DRAG = 62;

		private readonly List<IEvent> mReceivers = new List<IEvent>();
		private IEvent mLocked;
		private bool mPressed;
		private bool mWasPressed;
		private int mAction = -1;
		private Vector2 mPosition;

		/// <summary>The real time (seconds since start) of the last input.</summary>
		public float LastInputTime { get; set; }

		/// <summary>Whole seconds since the last input.</summary>
		public int IdleTime
		{
			get { return (int)(TimeManager.GetRealTimeSinceStartup() - LastInputTime); }
		}

		/// <summary>The pointer in screen pixels (y = 0 at the bottom).</summary>
		public Vector2 AbsoluteCurrentPosition
		{
			get { return mPosition; }
		}

		public void Init()
		{
			mReceivers.Clear();
			mLocked = null;
			ClearInputBuffer();
			LastInputTime = TimeManager.GetRealTimeSinceStartup();
		}

		public void Register(IEvent receiver)
		{
			if (!mReceivers.Contains(receiver))
			{
				mReceivers.Add(receiver);
			}
		}

		public void Unregister(IEvent receiver)
		{
			mReceivers.Remove(receiver);
			if (mLocked == receiver)
			{
				mLocked = null;
			}
		}

		/// <summary>Gives all input to one receiver (null: to every one again); the one that held it is told.</summary>
		public void SetLocked(object receiver)
		{
			IEvent old = mLocked;
			mLocked = receiver as IEvent;
			if (old != null && old != mLocked)
			{
				old.OnLockRemoved();
			}
		}

		/// <summary>True while the action being handed on is the pointer's release.</summary>
		public bool IsReleaseAction()
		{
			return mAction == ACTION_RELEASE;
		}

		/// <summary>Forgets a press in progress, so the next frame starts from none.</summary>
		public void ClearInputBuffer()
		{
			mPressed = false;
			mWasPressed = false;
			mAction = -1;
		}

		/// <summary>NGUI's press on the generic event handler (the Game object).</summary>
		public void OnPress(bool isPressed)
		{
			mPressed = isPressed;
			LastInputTime = TimeManager.GetRealTimeSinceStartup();
		}

		/// <summary>Key input arrives through OnPress and the pointer here: nothing is read from GUI events.</summary>
		public void OnGUI()
		{
		}

		public void Update()
		{
			Vector2 position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			bool moved = position != mPosition;
			mPosition = position;
			if (moved || mPressed != mWasPressed)
			{
				LastInputTime = TimeManager.GetRealTimeSinceStartup();
			}

			if (mPressed && !mWasPressed)
			{
				Send(ACTION_DOWN);
			}
			else if (mPressed && moved)
			{
				Send(ACTION_DRAG);
			}
			else if (!mPressed && mWasPressed)
			{
				Send(ACTION_RELEASE);
			}
			mWasPressed = mPressed;

			if (Input.GetKeyDown(KeyCode.Escape))
			{
				LastInputTime = TimeManager.GetRealTimeSinceStartup();
				Send(ACTION_BACK);
			}

			if (mLocked != null)
			{
				mLocked.OnLockedUpdate();
			}
		}

		private void Send(int action)
		{
			mAction = action;
			if (mLocked != null)
			{
				mLocked.OnInputChanged(action);
			}
			else
			{
				IEvent[] receivers = mReceivers.ToArray();
				for (int i = receivers.Length - 1; i >= 0; i--)
				{
					if (receivers[i].OnInputChanged(action))
					{
						break;
					}
				}
			}
			mAction = -1;
		}

		/// <summary>The device's input is touch: written for the UI to show its hints.</summary>
		public void WriteControlSchemeContext()
		{
			Context.Root["platformInfo.controlScheme"] = "touch";
			log.Info("Control scheme: touch");
		}
	}
}
