// Stands in for NGUI's UIScrollView and UIDragScrollView: a scroll view, and the part of a row that
// drags the scroll view it names. Nothing scrolls.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
