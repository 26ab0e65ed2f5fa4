/*
 * Hides a set of GameObjects when the component starts and shows them again after a counted number
 * of frames, then removes itself. Start and Update do nothing in the editor unless RunInEditor is
 * set, so there the objects are left as they are.
 */
using UnityEngine;

public class DelayedEnable : MonoBehaviour
{
    /// <summary>
    /// Frames to wait before activating. A negative value activates straight from Start. With 3,
    /// Update sees 3, 2, 1 and then 0, so the objects appear on the fourth Update.
    /// </summary>
    public int NumFrames = 3;
    public int NumFramesWeb;
    public int NumFramesEditor;


    public GameObject[] Objects;

    [SerializeField]
    public bool RunInEditor = false;

    private void Start()
    {
        if (!Application.isEditor || RunInEditor)
        {
            if (NumFrames < 0)
            {
                ActivateObjects();
            }
            else
            {
                foreach (GameObject go in Objects)
                {
                    if (go != null)
                    {
                        // this object may be destroyed
                        // before this Start() triggers, so you
                        // can't depend on the object being available
                        try
                        {
                            go.SetActive(false);
                        }
                        catch { }
                    }
                }
            }
        }
    }

    private void ActivateObjects()
    {
        foreach (GameObject go in Objects)
        {
            if (go != null)
            {
                // see comment above
                try
                {
                    go.SetActive(true);
                }
                catch { }
            }
        }
        // Removing the component stops Update from counting further, so activation happens only
        // once.
        Destroy(this);
    }

    private void Update()
    {
        if (!Application.isEditor || RunInEditor)
        {
            // Post-decrement: the test matches on the Update where the count was 0 before this
            // call.
            if (NumFrames-- == 0)
            {
                ActivateObjects();
            }
        }
    }
}
