// Stands in for NGUI's layout pieces: UIRect (base of panels and widgets), UIPanel (a clipping
// area with a size, telling onChange when it changes), UITable, UIAnchor and UIStretch (which lay
// out on UpdateNow; with no screen layout in this build they only count their updates),
// NGUITools.AddChild (a copy of a prefab under a parent) and NGUITools.SetActive.
using UnityEngine;

public class UIRect : MonoBehaviour
{
}

public class UIPanel : UIRect
{
	public delegate void OnChangeDelegate();

	public OnChangeDelegate onChange;
	public float width = 100f;
	public float height = 100f;
	public Vector4 baseClipRegion;

	public Vector2 GetViewSize() { return new Vector2(width, height); }
}

public class UITable : MonoBehaviour
{
	public int UpdateCount;
	public void UpdateNow() { UpdateCount++; }
}

public class UIAnchor : MonoBehaviour
{
	public int UpdateCount;
	public void UpdateNow() { UpdateCount++; }
}

public class UIStretch : MonoBehaviour
{
	public int UpdateCount;
	public void UpdateNow() { UpdateCount++; }
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		go.transform.SetParent(parent.transform);
		go.transform.localPosition = Vector3.zero;
		return go;
	}
}
