// Stands in for NGUI's layout pieces: UIRect (base of panels and widgets), UIPanel (a clipping
// area with a size, telling onChange when it changes), UITable, UIAnchor and UIStretch (which lay
// out on UpdateNow or Reposition; with no screen layout in this build they only count their updates),
// a rect's top anchor, NGUITools.AddChild (a copy of a prefab under a parent), NGUITools.SetActive,
// NGUITools.Destroy and the widget depths (CalculateNextDepth, AdjustDepth).
using UnityEngine;

public class UIRect : MonoBehaviour
{
	/// <summary>One side's anchor: relative to the target's side, plus absolute pixels.</summary>
	public class AnchorPoint
	{
		public float relative;
		public int absolute;

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = (int)System.Math.Round(absolute);
		}
	}

	public AnchorPoint topAnchor = new AnchorPoint();
	public int AnchorUpdates;

	public void UpdateAnchors() { AnchorUpdates++; }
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
	public void Reposition() { UpdateCount++; }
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

	public static void Destroy(Object obj)
	{
		Object.Destroy(obj);
	}

	/// <summary>One more than the highest depth of the widgets in the object and its children.</summary>
	public static int CalculateNextDepth(GameObject go)
	{
		int depth = -1;
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
		{
			depth = Mathf.Max(depth, w.depth);
		}
		return depth + 1;
	}

	/// <summary>Adds the adjustment to the depth of every widget in the object and its children.</summary>
	public static void AdjustDepth(GameObject go, int adjustment)
	{
		foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
		{
			w.depth += adjustment;
		}
	}
}
