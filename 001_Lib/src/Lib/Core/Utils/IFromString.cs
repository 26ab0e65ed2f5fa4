namespace Lib.Core.Utils
{
	/// <summary>
	/// A value that can be read from its one-line text form (see FromStringOfConverter).
	/// </summary>
	public interface IFromString
	{
		void FromString(string str);
	}
}
