namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// Descriptor of a view: where its camera's zoom levels are set.
	/// </summary>
	public class ViewDescr : DisplayDescr
	{
		public string ZoomLevelSettingsPath;
	}
}
