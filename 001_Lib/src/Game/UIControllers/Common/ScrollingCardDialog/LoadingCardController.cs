namespace Game.UIControllers.Common.ScrollingCardDialog
{
  using System;
  using UnityEngine;

  /// <summary>
  /// The stand-in card shown while a real card waits to be made: once it is within its panel's
  /// view it asks for its card (OnLoadReady) once, until the dialog clears LoadRequested again.
  /// </summary>
  public class LoadingCardController : ScrollingCardController
  {
    public event Action<LoadingCardController> OnLoadReady;

    public bool LoadRequested { get; set; }

    private void Update()
    {
      if ( IsLoading && !LoadRequested && IsVisibleInPanel() )
      {
        LoadRequested = true;
        if ( OnLoadReady != null )
        {
          OnLoadReady( this );
        }
      }
    }

    /// <summary>
    /// Whether the card overlaps the view of the nearest panel above it (centred on the panel).
    /// </summary>
    public bool IsVisibleInPanel()
    {
      UIPanel panel = null;
      for ( Transform t = transform.parent; t != null && panel == null; t = t.parent )
      {
        panel = t.GetComponent<UIPanel>();
      }
      if ( panel == null )
      {
        return true;
      }
      UIWidget widget = GetComponent<UIWidget>();
      float halfWidth = widget != null ? widget.width * 0.5f : 0.0f;
      float offset = transform.position.x - panel.transform.position.x;
      return Mathf.Abs( offset ) <= panel.GetViewSize().x * 0.5f + halfWidth;
    }
  }
}
