/*
 * Stores a context list of floats, supplies the per-entry conversions the generic list base needs
 * for float, int and string reads, and serializes the values after the base's own fields.
 */
namespace Lib.Engine.GameData {
  public sealed class ContextStaticFloatList: ContextStaticTypedList<float> {
    public ContextStaticFloatList() : base() { }
    public ContextStaticFloatList(string n, string prefix = "", int indexStart = 0) : base(n, prefix, indexStart) { }
    public ContextStaticFloatList(int initialSize, string n, string prefix = "", int indexStart = 0) : base(initialSize, n, prefix, indexStart) { }

    protected override bool TryGetKeyAsFloat(int idx, out float value) {
      value = mData[idx];
      return true;
    }

    protected override bool TryGetKeyAsInt(int idx, out int value) {
      // The cast truncates toward zero, so 2.7 reads as 2 and -2.7 as -2.
      value = (int) mData[idx];
      return true;
    }

    protected override bool TryGetKeyAsString(int idx, out string value) {
      value = mData[idx].ToString();
      return true;
    }

    public override void Serialize(Lib.Core.Data.ISerializer serializer) {
      base.Serialize(serializer);
      mData = serializer.SerializeBasicList(mData);
    }
  }
}
