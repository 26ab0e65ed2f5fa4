// Stands in for NGUI's UITexture: a widget that shows a texture, or the uvRect part of it.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
}
