/*
 * Stores a context list of ints, answers float, int and string reads of an entry by widening or
 * formatting the stored int, and serializes the values after the base's prefix and start index.
 */
namespace Lib.Engine.GameData {
  public sealed class ContextStaticIntList: ContextStaticTypedList<int> {
    public ContextStaticIntList() : base() { }
    public ContextStaticIntList(string n, string prefix = "", int indexStart = 0) : base(n, prefix, indexStart) { }
    public ContextStaticIntList(int initialSize, string n, string prefix = "", int indexStart = 0) : base(initialSize, n, prefix, indexStart) { }

    protected override bool TryGetKeyAsFloat(int idx, out float value) {
      // Implicit widening to float; ints beyond 2^24 in magnitude may lose precision.
      value = mData[idx];
      return true;
    }

    protected override bool TryGetKeyAsInt(int idx, out int value) {
      value = mData[idx];
      return true;
    }

    protected override bool TryGetKeyAsString(int idx, out string value) {
      value =	mData[idx].ToString();
      return true;
    }

    public override void Serialize(Lib.Core.Data.ISerializer serializer) {
      base.Serialize(serializer);
      mData = serializer.SerializeBasicList(mData);
    }
  }
}
