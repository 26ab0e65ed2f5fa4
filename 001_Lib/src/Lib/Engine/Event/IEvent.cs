using UnityEngine;

namespace Lib.Engine.Event
{
	/// <summary>
	/// A receiver of the input that InputManager hands on: OnInputChanged gets each input action
	/// (true when it took it); the rest are told of NGUI presses, the input lock and the pointer.
	/// </summary>
	public interface IEvent
	{
		bool OnInputChanged(int action);
		void OnNGUIPress(Collider collider);
		void OnNGUIEnd();
		bool OnResize();
		bool OnDelay();
		bool OnEnter();
		bool OnLeave();
		void OnLockedUpdate();
		bool OnLockRemoved();
		void OnDown();
		void OnMove();
		void OnUp();
	}
}
