// Stands in for NGUI's Localization: the language the UI's texts are shown in (it holds the choice;
// the game's own text lookup goes through the data store).
public class Localization
{
	private static readonly Localization sInstance = new Localization();

	public static Localization instance
	{
		get { return sInstance; }
	}

	public string currentLanguage { get; set; }
}
