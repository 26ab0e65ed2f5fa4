/*
 * Unity component holding an inspector-editable, serialized list of named Vector3 positions.
 */
namespace Lib.Engine.Graphics.Components {
  public class DummyObjects: UnityEngine.MonoBehaviour {
    [System.Serializable]
    public struct Dummy {
      public string Name;
      public UnityEngine.Vector3 Position;
    }

    public System.Collections.Generic.List<Dummy> Dummies;
  }
}
