// Stands in for NGUI's UIInput and UITextList: an input box holds its value; a text list holds
// nothing the code reads yet. Nothing is drawn.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	private string mValue = string.Empty;

	public string value
	{
		get { return mValue; }
		set { mValue = value; }
	}
}

public class UITextList : MonoBehaviour
{
}
