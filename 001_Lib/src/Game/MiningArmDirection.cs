namespace Game
{
	/// <summary>
	/// The side of a mining module that an arm reaches out of; None for no arm.
	/// </summary>
	public enum MiningArmDirection
	{
		LeftBottom,
		LeftTop,
		RightBottom,
		RightTop,
		None,
	}
}
