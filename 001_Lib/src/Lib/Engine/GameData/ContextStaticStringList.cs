/*
 * Stores a context list of strings. String reads return the entry as stored, while number reads
 * parse it and report failure when it isn't a number. The list is serialized after the base's
 * fields.
 */
namespace Lib.Engine.GameData {
  public sealed class ContextStaticStringList: ContextStaticTypedList<string> {
    public ContextStaticStringList() : base() { }
    public ContextStaticStringList(string n, string prefix = "", int indexStart = 0) : base(n, prefix, indexStart) { }
    public ContextStaticStringList(int initialSize, string n, string prefix = "", int indexStart = 0) : base(initialSize, n, prefix, indexStart) { }

    protected override bool TryGetKeyAsFloat(int idx, out float value) {
      return float.TryParse(mData[idx], out value);
    }

    protected override bool TryGetKeyAsInt(int idx, out int value) {
      // A decimal text such as "3.5" fails here, giving false and 0.
      return int.TryParse(mData[idx], out value);
    }

    protected override bool TryGetKeyAsString(int idx, out string value) {
      value =	mData[idx];
      return true;
    }

    public override void Serialize(Lib.Core.Data.ISerializer serializer) {
      base.Serialize(serializer);
      mData = serializer.SerializeBasicList(mData);
    }
  }
}
