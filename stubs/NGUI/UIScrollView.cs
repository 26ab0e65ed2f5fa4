// Stands in for NGUI's UIScrollView and UIDragScrollView: a scroll view, and the part of a row that
// drags the scroll view it names. Nothing scrolls: the view holds its horizontal bar (whose value is
// the scroll position, 0 on ResetPosition) and tells its drag listeners.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public UIProgressBar horizontalScrollBar;

	public void ResetPosition()
	{
		if (horizontalScrollBar != null)
		{
			horizontalScrollBar.value = 0f;
		}
	}

	public void UpdateScrollbars(bool recalculateBounds)
	{
	}
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
