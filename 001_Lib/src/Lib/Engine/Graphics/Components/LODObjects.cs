/*
 * Unity component holding an inspector-editable, serialized list of texture property names paired
 * with URL strings.
 */
namespace Lib.Engine.Graphics.Components {
  public class LODObjects: UnityEngine.MonoBehaviour {
    [System.Serializable]
    public struct TextureProperty
    {
      public string Name;
      public string Url;
    }

    public System.Collections.Generic.List<TextureProperty> TextureProperties;
  }
}
