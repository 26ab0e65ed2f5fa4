namespace Game.Descriptor.Framework
{
	/// <summary>
	/// The texts of a release note in one language: title, body, image link and video code.
	/// </summary>
	public class FrameworkLocalisationObject
	{
		public string popupTitle;
		public string body;
		public string imageLink;
		public string youtubeCode;
	}
}
