using UnityEngine;
using Xunit;

// Runs frames on the engine stand-in, which is shared by the whole run.
[Collection("Engine")]
public class LibEngineTests
{
	[Fact]
	public void DelayedEnableHidesItsObjectsThenShowsThemAfterItsFrames()
	{
		GameObject a = new GameObject("a");
		GameObject b = new GameObject("b");
		GameObject host = new GameObject("host");
		DelayedEnable delayed = host.AddComponent<DelayedEnable>();
		delayed.NumFrames = 3;
		delayed.Objects = new[] { a, null, b };

		Engine.RunFrame(0.02f);
		Assert.False(a.activeSelf);
		Assert.False(b.activeSelf);

		Engine.RunFrame(0.02f);
		Engine.RunFrame(0.02f);
		Assert.False(a.activeSelf);

		// With NumFrames 3, the objects stay hidden through frames one to three and show on the
		// fourth.
		Engine.RunFrame(0.02f);
		Assert.True(a.activeSelf);
		Assert.True(b.activeSelf);
		Assert.Null(host.GetComponent<DelayedEnable>());
	}

	[Fact]
	public void DelayedEnableWithNegativeFramesShowsItsObjectsAtOnce()
	{
		GameObject a = new GameObject("a");
		a.SetActive(false);
		GameObject host = new GameObject("host");
		DelayedEnable delayed = host.AddComponent<DelayedEnable>();
		delayed.NumFrames = -1;
		delayed.Objects = new[] { a };

		Engine.RunFrame(0.02f);

		Assert.True(a.activeSelf);
		Assert.Null(host.GetComponent<DelayedEnable>());
	}
}
