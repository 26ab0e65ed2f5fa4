// Stands in for NGUI's UIWidget and UILabel: a widget holds its colour (alpha is the colour's), its
// depth and its size, centred on its position; a label its text, laid out on one line of characters one unit
// wide from the label's left edge. Nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	private Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int width = 100;
	public int height = 100;
	public int depth;

	/// <summary>Bottom-left, top-left, top-right and bottom-right corners in world space.</summary>
	public Vector3[] worldCorners
	{
		get
		{
			Vector3 p = transform.position;
			float w = width * 0.5f, h = height * 0.5f;
			return new Vector3[] { new Vector3(p.x - w, p.y - h, p.z), new Vector3(p.x - w, p.y + h, p.z),
				new Vector3(p.x + w, p.y + h, p.z), new Vector3(p.x + w, p.y - h, p.z) };
		}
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

	/// <summary>The text as laid out for drawing: the stand-in neither wraps nor cuts it.</summary>
	public string processedText
	{
		get { return mText; }
	}

	/// <summary>The index in processedText of the character at a world point, -1 for none.</summary>
	public int GetCharacterIndex(Vector3 worldPos)
	{
		Vector3 p = transform.position;
		if (Mathf.Abs(worldPos.y - p.y) > height * 0.5f)
		{
			return -1;
		}
		int index = (int)System.Math.Floor(worldPos.x - (p.x - width * 0.5f));
		return index >= 0 && index < mText.Length ? index : -1;
	}
}
