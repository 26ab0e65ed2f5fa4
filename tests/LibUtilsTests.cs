/*
 * Checks colour and map helpers against fixed numbers: HSBColor conversion to and from Unity's
 * Color and its hue-aware Lerp, MetaUtils coordinate scaling and map id arithmetic, and the way
 * GfxLighting limits tint colours. The tests are independent, and float results are compared
 * within Eps.
 */
using Game.Utils;
using Lib.Engine.Graphics;
using UnityEngine;
using Xunit;

public class LibUtilsTests
{
	/// <summary>
	/// Conversions go through division, so results are compared within this tolerance rather than
	/// exactly.
	/// </summary>
	const float Eps = 1e-4f;

	[Fact]
	public void HSBColorConvertsToAndFromRGB()
	{
		// Pure green sits at 120 degrees, a third of a turn. Alpha passes through unchanged.
		HSBColor green = HSBColor.FromColor(new Color(0f, 1f, 0f, 0.5f));
		Assert.Equal(1f / 3f, green.h, Eps);
		Assert.Equal(1f, green.s, Eps);
		Assert.Equal(1f, green.b, Eps);
		Assert.Equal(0.5f, green.a, Eps);

		Color cyan = new HSBColor(0.5f, 1f, 1f).ToColor();
		Assert.Equal(new[] { 0f, 1f, 1f, 1f }, new[] { cyan.r, cyan.g, cyan.b, cyan.a });

		Color c = new Color(0.2f, 0.4f, 0.8f, 1f);
		Color back = HSBColor.ToColor(new HSBColor(c));
		Assert.Equal(c.r, back.r, Eps);
		Assert.Equal(c.g, back.g, Eps);
		Assert.Equal(c.b, back.b, Eps);
	}

	[Fact]
	public void HSBColorLerpTakesTheShortWayRoundTheHueCircle()
	{
		HSBColor red = new HSBColor(0f, 1f, 1f);
		// Blue at half brightness and zero alpha, so at t = 0.5 brightness averages to 0.75 and
		// alpha to 0.5.
		HSBColor blue = new HSBColor(240f / 360f, 1f, 0.5f, 0f);

		HSBColor mid = HSBColor.Lerp(red, blue, 0.5f);

		// 0 and 240 degrees meet at 300 (magenta), not at 120 (green).
		Assert.Equal(300f / 360f, mid.h, Eps);
		Assert.Equal(1f, mid.s, Eps);
		Assert.Equal(0.75f, mid.b, Eps);
		Assert.Equal(0.5f, mid.a, Eps);
	}

	[Fact]
	public void HSBColorLerpFromBlackKeepsTheOtherHue()
	{
		// The first colour has brightness 0, so the hue and saturation are expected from the
		// second. Brightness runs 0 + 0.25 × (1 − 0) = 0.25.
		HSBColor mid = HSBColor.Lerp(new HSBColor(0.9f, 0.2f, 0f), new HSBColor(0.3f, 1f, 1f), 0.25f);

		Assert.Equal(0.3f, mid.h, Eps);
		Assert.Equal(1f, mid.s, Eps);
		Assert.Equal(0.25f, mid.b, Eps);
	}

	[Fact]
	public void HSBColorWithHueBeyondOneTurnIsBlack()
	{
		// A hue of 1.2 lies past one full turn, and the expected result is black with alpha kept
		// at 1.
		Color c = new HSBColor(1.2f, 1f, 1f).ToColor();

		Assert.Equal(new[] { 0f, 0f, 0f, 1f }, new[] { c.r, c.g, c.b, c.a });
	}

	[Fact]
	public void MetaUtilsConvertsPlanetSectorAndUserCoordinates()
	{
		// On a 720×400 planet, x = 360 is halved to 180, and the inverse maps (180, 35) straight
		// back.
		Assert.Equal(new Vector2(180f, 35f), MetaUtils.PlanetToUserCoord(new Vector2(360f, 50f), 720f, 400f));
		Assert.Equal(new Vector2(360f, 50f), MetaUtils.UserToPlanetCoord(new Vector2(180f, 35f), 720f, 400f));
		// The sector round trip is not exact: x = 25 becomes 2, which maps back to 20.
		Assert.Equal(new Vector2(2f, 6f), MetaUtils.SectorToUserCoord(new Vector2(25f, 40f), 500f, 100f));
		Assert.Equal(new Vector2(20f, 40f), MetaUtils.UserToSectorCoord(new Vector2(2f, 6f), 500f, 100f));
	}

	[Fact]
	public void MetaUtilsClampsPlanetPositionsOutsideThePlanet()
	{
		// An x below 0 is expected to clamp to 0, and x = 900 to the 720 edge, which halves to
		// 360.
		Assert.Equal(new Vector2(0f, 0f), MetaUtils.PlanetToUserCoord(new Vector2(-10f, 500f), 720f, 400f));
		Assert.Equal(new Vector2(360f, 40f), MetaUtils.PlanetToUserCoord(new Vector2(900f, 0f), 720f, 400f));
	}

	[Fact]
	public void MetaUtilsMapIdsNameTheirSector()
	{
		// Ids group in hundreds: 300 is a sector map and 305 is not, 305 and 399 share a sector,
		// and 399 and 400 do not. The expected indexes follow the hundreds digit minus one, modulo
		// 3: 3→2, 7→0, 8→1, 9→2.
		Assert.True(MetaUtils.IsSectorMap(300));
		Assert.False(MetaUtils.IsSectorMap(305));
		Assert.True(MetaUtils.IsInSameSector(305, 399));
		Assert.False(MetaUtils.IsInSameSector(399, 400));
		Assert.Equal(300, MetaUtils.GetSectorMap(305));
		Assert.Equal(2, MetaUtils.GetSectorIndex(305));
		Assert.Equal(0, MetaUtils.GetSectorIndex(700));
		Assert.Equal(1, MetaUtils.GetSectorIndex(888));
		Assert.Equal(2, MetaUtils.GetSectorIndex(999));
	}

	[Fact]
	public void MetaUtilsTreatsMapIdsBelowOneHundredAsTheFirstSector()
	{
		// By the pattern above, hundreds digit 0 would give −1, but the expected index is 0.
		Assert.Equal(0, MetaUtils.GetSectorIndex(42));
	}

	[Fact]
	public void GfxLightingKeepsTintsBelowFullBrightness()
	{
		GfxLighting lighting = new GfxLighting();
		Assert.Equal(Color.grey, lighting.TintColorShadow);

		// Components at or above 1 are expected to come back as 0.99, while 0.5 and alpha 1 are
		// kept.
		lighting.TintColorHighlight = new Color(1f, 0.5f, 1.2f, 1f);

		Color c = lighting.TintColorHighlight;
		Assert.Equal(new[] { 0.99f, 0.5f, 0.99f, 1f }, new[] { c.r, c.g, c.b, c.a });
	}
}
