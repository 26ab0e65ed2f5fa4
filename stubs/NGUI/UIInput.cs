// Stands in for NGUI's UIInput and UITextList: an input box holds its value, its default text, its
// read-only flag and its character validator; a text list holds nothing the code reads yet. Nothing
// is drawn.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public delegate char OnValidate(string text, int charIndex, char addedChar);

	private string mValue = string.Empty;

	public string defaultText = string.Empty;
	public bool readOnly;
	public OnValidate onValidate;

	public string value
	{
		get { return mValue; }
		set { mValue = value; }
	}
}

public class UITextList : MonoBehaviour
{
}
