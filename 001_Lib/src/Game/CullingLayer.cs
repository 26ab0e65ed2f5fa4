namespace Game
{
	/// <summary>
	/// The engine layers that the game view's viewports draw on.
	/// </summary>
	public enum CullingLayer
	{
		GfxBuilding = 9,
		GfxShip = 10,
		GfxFx = 11,
	}
}
