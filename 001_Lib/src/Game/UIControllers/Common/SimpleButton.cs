/*
 * Holds a context path, a label and a multi-state button on one object; SetEnabled passes the flag
 * straight to the button's ButtonEnabled.
 */
namespace Game.UIControllers.Common
{
  using UnityEngine;
  using global::Game.UIControllers.Common.MultiStateButton;


  public class SimpleButton : MonoBehaviour
  {
    public Lib.Engine.Components.ContextPathComponent             PathComponent;
    public Lib.Engine.Components.ContextLabelComponent            LabelComponent;
    public global::Game.UIControllers.Common.MultiStateButton.MultiStateButton Button;

    public void SetEnabled( bool e ) { Button.ButtonEnabled = e; }
  }


}
