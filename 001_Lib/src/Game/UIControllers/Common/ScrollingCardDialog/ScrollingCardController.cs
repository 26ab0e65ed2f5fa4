namespace Game.UIControllers.Common.ScrollingCardDialog
{
  using System;
  using Controllers;
  using UnityEngine;

  /// <summary>
  /// One card of a scrolling card dialog, made for a data store path (InstanceString) or an object
  /// (ObjectController). FadeIn fades the card's widget in from nothing after a delay and then tells
  /// OnCardFadedIn; OnCardClicked tells OnCardSelected.
  /// </summary>
  public class ScrollingCardController : MonoBehaviour
  {
    public const float FADE_DURATION = 0.2f;

    protected string mCardId;
    protected ScrollingCardDialogController mParentDialogController;

    public event Action<ScrollingCardController> OnCardFadedIn;
    public event Action<ScrollingCardController> OnCardSelected;

    public string InstanceString { get; set; }
    public ObjectController ObjectController { get; set; }
    public int LoadingCardIndex { get; set; }
    public bool IsLoading { get; set; }

    public virtual void Init( int index, string contextPath )
    {
      mCardId = contextPath;
    }

    public virtual void Init( int index, ObjectController controller )
    {
      ObjectController = controller;
      mCardId = controller.FullContextStr;
    }

    public void SetParentController( ScrollingCardDialogController parent )
    {
      mParentDialogController = parent;
    }

    public void FadeIn( float delay )
    {
      UIWidget widget = GetComponent<UIWidget>();
      if ( widget != null )
      {
        widget.alpha = 0.0f;
      }
      TweenAlpha tween = TweenAlpha.Begin( gameObject, FADE_DURATION, 1.0f );
      tween.from = 0.0f;
      tween.delay = delay;
      tween.onFinished.Clear();
      tween.onFinished.Add( new EventDelegate( OnFadeFinished ) );
      tween.PlayForward();
    }

    public void OnCardClicked()
    {
      if ( OnCardSelected != null )
      {
        OnCardSelected( this );
      }
    }

    private void OnFadeFinished()
    {
      if ( OnCardFadedIn != null )
      {
        OnCardFadedIn( this );
      }
    }

    protected virtual void OnDestroy()
    {
    }
  }
}
