/*
 * Drives one mission tab in a missions dialog: Init binds it to the dialog, an id and a context
 * path, and clicks are passed back to the dialog by that id. Visibility runs through one alpha
 * tween; Awake hides the item and hooks the tween's finish, so setting Remove fades it out and
 * raises OnRemoved once that reverse play ends.
 */
using Game;

using Game.UIControllers.Common.MultiStateButton;

using System;

using UnityEngine;

public class MissionHHItemController : MonoBehaviour
{
    private MissionsDialogHH mController;

    [SerializeField]private Lib.Engine.Components.ContextPathComponent mContextPath;
    [SerializeField]private MultiStateButton mButton;
    [SerializeField]private TweenAlpha mTweenAlpha;
    [SerializeField]private UIWidget mTweenContainer;

    [SerializeField]private GameObject mSheenObject;
    [SerializeField]private TweenAlpha mSheenTween;

    public event Action<MissionHHItemController> OnRemoved;

    /// <summary>
    /// Only read in OnTweenFinished; a fade-out ends in OnRemoved only while this is true, so a
    /// plain FadeOut leaves the item in place.
    /// </summary>
    private bool mRemove;

    private string mId = string.Empty;

    private bool mClickable = true;

    public bool Remove
    {
        set
        {
            // Fades out with no delay; OnTweenFinished then sees the flag and raises OnRemoved.
            mRemove = value;
            FadeOut(0f);
        }
    }

    public bool Sheen
    {
        set
        {
            // Only true does anything; setting false leaves a running sheen as it is.
            if (value)
            {
                mSheenObject.SetActive(true);
                FadeIn(0.5f);
                mSheenTween.ResetToBeginning();
                mSheenTween.enabled = true;
            }
        }
    }

    public string Id
    {
        get { return mId; }
    }

    // Use this for initialization
    private void Awake()
    {
        mSheenObject.SetActive(false);
        mSheenTween.enabled = false;
        SetUpFade();
    }

    private void OnDestroy()
    {
        if (mTweenAlpha != null)
        {
            mTweenAlpha.onFinished.Clear();
        }
    }

    public void Init(MissionsDialogHH controller, string context, string id, bool isClickable)
    {
        mController = controller;
        mId = id;
        ContextPath = context;
        mClickable = isClickable;
    }

    public void OnClick()
    {
        // Non-clickable items ignore clicks, so the dialog never gets their id.
        if (mClickable) mController.OnTabWithIdClick(mId);
    }

    public string ContextPath
    {
        get
        {
            return mContextPath.Path;
        }
        set
        {
            mContextPath.Path = value;
        }
    }

    public void SetSelected(bool selected)
    {
        mButton.Selected = selected;
        if (selected)
        {
            mButton.SetState("selected");
        }
        else
        {
            mButton.SetState("normal");
        }
    }

    public void FadeIn(float delay)
    {
        if (mTweenAlpha != null)
        {
            mTweenAlpha.delay = delay;
            mTweenAlpha.PlayForward();
        }
    }

    public void FadeOut(float delay)
    {
        if (mTweenAlpha != null)
        {
            mTweenAlpha.delay = delay;
            mTweenAlpha.PlayReverse();
        }
    }

    public void SetUpFade()
    {
        if (mTweenContainer != null)
        {
            mTweenContainer.alpha = 0f;
        }
        if (mTweenAlpha != null)
        {
            mTweenAlpha.ResetToBeginning();
            // The callback is bound by method name, so renaming OnTweenFinished breaks it;
            // OnDestroy clears this list again.
            mTweenAlpha.onFinished.Add(new EventDelegate(this, "OnTweenFinished"));
        }
    }

    private void OnTweenFinished()
    {
        // The direction check ignores finished fade-ins, so only a completed reverse play removes
        // the item.
        if (mRemove && mTweenAlpha != null && mTweenAlpha.direction == AnimationOrTween.Direction.Reverse)
        {
            if (OnRemoved != null)
            {
                OnRemoved(this);
            }
        }
    }
}
