namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// Base of the descriptors of interface screens and panels.
	/// </summary>
	public class InterfaceDescr : DisplayDescr
	{
	}
}
