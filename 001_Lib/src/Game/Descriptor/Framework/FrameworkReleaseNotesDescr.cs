using System.Collections.Generic;

namespace Game.Descriptor.Framework
{
	/// <summary>
	/// One page of the release notes ("What's New") as the framework sends it: an error code, the
	/// note (with its texts per language) and the ids of the pages either side (0 for none).
	/// </summary>
	public class FrameworkReleaseNotesDescr
	{
		public int error;
		public ReleaseNotes releaseNotes;
		public Paging paging = new Paging();

		/// <summary>
		/// The note's texts in the language, or null when it has none in it.
		/// </summary>
		public FrameworkLocalisationObject GetLocalisedReleaseNotes(string language)
		{
			FrameworkLocalisationObject localised = null;
			if (releaseNotes != null && releaseNotes.localisation != null && language != null)
			{
				releaseNotes.localisation.TryGetValue(language, out localised);
			}
			return localised;
		}

		public class ReleaseNotes : FrameworkLocalisationObject
		{
			public int noteId;
			public string popupDate;
			public Dictionary<string, FrameworkLocalisationObject> localisation;
		}

		public class Paging
		{
			public int nextId;
			public int previousId;
		}
	}
}
