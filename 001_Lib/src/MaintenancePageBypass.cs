/*
 * Watches pointer input until the pointer has passed within mRange of the points (0, height),
 * (width, height), (width, 0) and (0, 0), in that order; then it unregisters, runs the stored
 * callback and destroys itself. Init must run first, because it registers the handler and builds
 * the points. A release resets progress, and action 8 quits the game.
 */
using UnityEngine;
using Lib.Core.Utils;
using Lib.Core.Logging;
using Lib.Engine.Entity;
using Lib.Engine.Params;
using Lib.Engine.Event;

public class MaintenancePageBypass : MonoBehaviour, IKeyboardEvent {
	Game.Game.SimpleDelayedCallback mCallback = null;
	Vector2[] mPoints = null;
	float mRange = 1f;
	int mProgressIndex = -1;

	bool IEvent.OnInputChanged(int action) {
		if (IsGoBackCommand(action)) {
			Game.Game.Inst.GameQuit();
			return true;
		}
		if (action == 62) {
			// The next target is mPoints[mProgressIndex + 1]; after the fourth point the index
			// reaches 3, which is Length - 1, and Dispose fires.
			if (Vector2.Distance(InputManager.Inst.AbsoluteCurrentPosition, mPoints[mProgressIndex + 1]) < mRange) {
				mProgressIndex++;
				if (mProgressIndex >= mPoints.Length - 1) {
					Dispose();
				}
			}
			return true;
		}
		else if (InputManager.Inst.IsReleaseAction()) {
			mProgressIndex = -1;
			return true;
		}
		return false;
	}
	void IEvent.OnNGUIPress(Collider collider) {

	}
	void IEvent.OnNGUIEnd() {
	}
	bool IEvent.OnResize() {
		return false;
	}
	bool IEvent.OnDelay() {
		return false;
	}
	bool IEvent.OnEnter() {
		return false;
	}
	bool IEvent.OnLeave() {
		return false;
	}
	void IEvent.OnLockedUpdate() {
	}
	bool IEvent.OnLockRemoved() {
		return false;
	}
	void IEvent.OnDown() {
	}
	void IEvent.OnMove() {
	}
	void IEvent.OnUp() {
	}

	public void Init(Game.Game.SimpleDelayedCallback callback) {
		mCallback = callback;
		InputManager.Inst.Register(this);
		// The radius is one inch in pixels, and never below 50.
		mRange = Screen.dpi > 50 ? Screen.dpi : 50;
		mPoints = new Vector2[] {
			new Vector2(0, Screen.height), new Vector2(Screen.width, Screen.height),
			new Vector2(Screen.width, 0), new Vector2(0, 0)
		};
	}
	void Dispose() {
		InputManager.Inst.Unregister(this);
		mCallback();
		GameObject.Destroy(this);
	}
	void OnDestroy() {
		InputManager.Inst.Unregister(this);
	}
	bool IsGoBackCommand(int action) {
		return action == 8;
	}
	#region KeyboardInput
	public bool OnKeyDown(KeyboardEvent k) {
		return false;
	}
	public bool OnKeyUp(KeyboardEvent k) {
		return false;
	}
	#endregion
}
