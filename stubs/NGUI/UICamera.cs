// Stands in for NGUI's UICamera: mainCamera is the camera that draws the UI, set by whoever makes it.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera;

	/// <summary>The camera of the UI event being handled (the stand-in's host or tests set it).</summary>
	public static Camera currentCamera;

	/// <summary>The object that is also sent every UI event (OnPress, ...); the host or tests send them.</summary>
	public static GameObject genericEventHandler;

	public delegate void OnScreenResize();

	/// <summary>Told when the screen changes size.</summary>
	public static OnScreenResize onScreenResize;
}
