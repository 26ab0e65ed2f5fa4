// Stands in for the Kochava install-attribution SDK's component: it holds its settings and, when
// enabled, reports nothing anywhere.
using UnityEngine;

public class Kochava : MonoBehaviour
{
	public string kochavaAppId;
	public bool debugMode;
}
