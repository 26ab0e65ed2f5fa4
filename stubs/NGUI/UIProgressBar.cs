// Stands in for NGUI's UIProgressBar and UIScrollBar: a bar that holds its value (0 to 1). Nothing
// is drawn.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

public class UIScrollBar : UIProgressBar
{
}
