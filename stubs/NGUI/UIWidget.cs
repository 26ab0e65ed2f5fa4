// Stands in for NGUI's UIWidget and UILabel: a widget holds its colour, a label its text. Nothing
// is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	private Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}
}

public class UILabel : UIWidget
{
	private string mText = string.Empty;

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}
}
