namespace Game
{
	/// <summary>
	/// An object that the tutorial scripts can point at by a tag.
	/// </summary>
	public interface ITutorialTag
	{
		string TutorialTag { get; }
	}
}
