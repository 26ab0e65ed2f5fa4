// Stands in for NGUI's UIGrid: a grid that lays out its children on UpdateNow; with no screen
// layout in this build it only counts its updates.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public int UpdateCount;
	public void UpdateNow() { UpdateCount++; }
}
