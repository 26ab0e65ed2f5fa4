using System;
using System.IO;
using game.combat.comms;
using Game.Params;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Components.GUI;
using Lib.Engine.Descriptor;
using Lib.Engine.GameData;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Debug;
using Lib.Engine.Graphics.Display;
using Lib.Engine.Graphics.Display3D;
using Lib.Engine.Graphics.Fx;
using Lib.Engine.Graphics.Keyframer;
using Lib.Engine.Params;
using UnityEngine;
using Xunit;

// Descriptors, params, displays and fx on the engine stand-in. Each test writes its data files
// into a Resources folder of its own and points the application's data path at it.
[Collection("Engine")]
public class LibGraphicsTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test gets its own temp folder. This
	/// initializer runs before the constructor body, so the data path is already redirected when
	/// the singletons are recreated.
	/// </summary>
	private readonly TestResources mResources = new TestResources();

	public LibGraphicsTests()
	{
		// Recreating these singletons drops descriptors, viewports, quality levels and atlas
		// manifests left behind by earlier tests in the collection.
		Singleton<DescrManager>.RecreateSingleton();
		Singleton<Gfx>.RecreateSingleton();
		Singleton<GfxQualitySettings>.RecreateSingleton();
		Singleton<AtlasManifestLoader>.RecreateSingleton();
	}

	public void Dispose()
	{
		// Restores the earlier data path and deletes this test's folder.
		mResources.Dispose();
	}

	private void Write(string path, string json)
	{
		// Paths are relative to the Resources folder, and single quotes in the JSON become double
		// quotes before writing.
		mResources.Write(path, json);
	}

	private static Descr LoadDescr(string url)
	{
		// The result is filled only if Load calls back before it returns, so an asynchronous or
		// skipped callback leaves null here.
		Descr result = null;
		DescrManager.Inst.Load(url, Call<Descr>.Make(d => result = d));
		return result;
	}

	// An fx system with one atlas (fxatlas, entry "spark" of four 64x64 cells) and the given
	// fx object descriptions; the "fx" viewport exists.
	private FxManager MakeFx(string fxObjects)
	{
		// Each call gets a fresh atlas file name, so the atlas URL never matches one loaded by an
		// earlier call.
		string id = Guid.NewGuid().ToString("N");
		// The manifest maps the key "spark" to the atlas path, given without its extension.
		Write("manifest.txt", "{'spark': 'atlases/fx" + id + "'}");
		Write("atlases/fx" + id + ".txt", "{'Size': {'x': 256, 'y': 256}, 'Url': 'atlases/fx.png', 'Frames': [{'Key': 'spark', 'FrameInfo': [{'Umin': 0, 'Umax': 0.5, 'Vmin': 0, 'Vmax': 0.5}]}]}");
		// FxList names the objects file, and that file holds the caller's fx object list.
		Write("fxsystem/FxList.txt", "{'FxObjectsParams': ['fxsystem/objects']}");
		Write("fxsystem/objects.txt", "{'FxObjects': [" + fxObjects + "]}");
		// The manifest must be loaded before SparkBatch or GetAtlas look up "spark".
		AtlasManifestLoader.Inst.Load("manifest");
		// Sprite and trail events name "fx" as their viewport, so it has to exist before any of
		// them is drawn.
		Gfx.Inst.GetRenderAction("Game").CreateViewport("fx", 0, 0, 0, null, false, 3);
		return Gfx.Inst.FxManager;
	}

	/// <summary>
	/// A sprite event that fires at once at Medium quality, animates a 2x2 grid at 4 frames per
	/// second, lives 1 s and has one 8x8 white keyframe.
	/// </summary>
	private const string SparkEvent = "{'Type': 'Sprite', 'Time': 0, 'Quality': 'Medium', 'Url': 'spark', 'SpriteData': {'GridX': 2, 'GridY': 2, 'AnimSpeed': 4, 'LifeTime': 1, 'ScaleRangeStart': 1, 'ScaleRange': 1, 'AnimType': 'Loop', 'ViewportName': 'fx', 'OffsetUVs': false, 'Keyframes': [{'Time': 0, 'Size': {'x': 8, 'y': 8}, 'Color': {'r': 255, 'g': 255, 'b': 255, 'a': 255}}]}}";

	/// <summary>
	/// All live spark sprites share this one instance, keyed by atlas name and the Lerp blend, so
	/// its mesh holds every quad.
	/// </summary>
	private static FxSpriteAtlasInstance SparkBatch()
	{
		var atlas = Gfx.Inst.FxManager.GetAtlas(AtlasManifestLoader.Inst.GetAtlas("spark"));
		return Gfx.Inst.GetViewport("fx").GetFxSpriteAtlasInstance(atlas.Name, atlas, Gfx.AlphaBlend.Lerp);
	}

	[Fact]
	public void AtlasDescriptorParsesItsKeyedFramesAndEvaluatesThemToPixels()
	{
		// Each FrameInfo pair is a key and a string of Umin, Vmin, Umax, Vmax, X and Y.
		Write("ui/atlas.txt", "['AtlasDescr', {'Size': {'Width': 512, 'Height': 256}, 'Url': 'atlas.png', 'Frames': [{'Key': 'icon', 'FrameInfo': [['10', '0.25,0,0.5,0.5,3,4,'], ['2', '0,0,0.25,0.5,1,2,']]}]}]");

		var atlas = (AtlasDescr)LoadDescr("ui/atlas.txt");

		// Frames come out ordered by numeric key, so '2' comes before '10'. Its width is 0.25 ×
		// 512 = 128 and its height 0.5 × 256 = 128.
		var frames = atlas.Frames[0].FrameInfo;
		Assert.Equal(0f, frames[0].Umin);
		Assert.Equal(128f, frames[0].Width);
		Assert.Equal(128f, frames[0].Height);
		Assert.Equal(1f, frames[0].X);
		Assert.Equal(0.25f, frames[1].Umin);
		Assert.Equal(4f, frames[1].Y);
		Assert.NotNull(atlas.Texture);
		// A second load of the same URL returns the cached instance.
		Assert.Same(atlas, LoadDescr("ui/atlas.txt"));
	}

	[Fact]
	public void ContainerDescriptorBuildsItsBitmapsPlacedByIndentAndHotSpot()
	{
		Write("ui/atlas.txt", "['AtlasDescr', {'Size': {'Width': 100, 'Height': 100}, 'Url': 'atlas.png', 'Frames': [{'Key': 'icon', 'FrameInfo': [['0', '0,0,0.2,0.3,0,0,']]}]}]");
		Write("ui/icon.txt", "['BitmapDescr', {'Url': 'atlas.txt', 'Key': 'icon', 'Depth': 0.5}]");
		// The third element is marked Ignore and does not appear among the panel's elements.
		Write("ui/panel.txt", "['ContainerDescr', {'HotSpot': {'Val': {'x': 1, 'y': 2}}, 'Area': {'Val': {'x': 0, 'y': 0, 'width': 50, 'height': 40}}, 'Elements': [{'Url': 'icon.txt', 'Indent': {'Val': {'x': 10, 'y': 5}}}, {'Url': 'icon.txt', 'Indent': {'Val': {'x': 30, 'y': 5}}}, {'Url': 'gone.txt', 'Ignore': 1}]}]");
		Write("ui/back.txt", "['BackgroundDescr', {'BackgroundUrl': 'stars.png', 'BackgroundPadding': {'Val': {'x': 4, 'y': 4, 'width': 8, 'height': 8}}}]");

		var panel = (GfxContainer)LoadDescr("ui/panel.txt").CreateDisplay("hud");
		panel.InitDisplay();
		panel.SetPosition(100, 50);

		Assert.Equal(2, panel.Elements.Count);
		var first = (GfxSprite)panel.Elements[0];
		// The hotspot and indent are both added to the panel position: 100 + 10 + 1 = 111 and 50 +
		// 5 + 2 = 57. The icon is 0.2 × 100 by 0.3 × 100 pixels.
		Assert.Equal(new UnityEngine.Vector2(111, 57), first.Position);
		Assert.Equal(20f, first.Area.width, 3);
		Assert.Equal(30f, first.Area.height, 3);
		Assert.Equal(131f, panel.Elements[1].Area.x);
		// The panel takes its depth from its bitmaps' Depth of 0.5.
		Assert.Equal(0.5f, panel.Depth);
		Assert.True(panel.IsLoaded);

		var back = (BackgroundDescr)LoadDescr("ui/back.txt");
		Assert.Equal("stars.png", back.BackgroundUrl);
		Assert.Equal(8f, back.BackgroundPadding.Val.width);
	}

	[Fact]
	public void FxObjectPlaysItsSpriteThenDiesWhenItsLifeEnds()
	{
		var fx = MakeFx("{'Name': 'spark', 'EventsTime': 0.5, 'Events': [" + SparkEvent + "]}");

		// Creates the object at (10, 20). The returned id is the internal id used by the lookups
		// below.
		uint id = fx.CreateFxObjectInternal("spark", 10, 20);
		var obj = fx.GetFxObjectInternalId(id);
		Gfx.Inst.Render(0.1f);

		Assert.Single(obj.Sprites);
		var mesh = SparkBatch().Primitive.Mesh;
		Assert.Equal(4, mesh.vertices.Length);
		Assert.Equal(10f, mesh.vertices[0].x);
		Assert.Equal(20f, mesh.vertices[0].y);
		// A single sprite is one quad of 4 vertices and 2 triangles, placed at the object's
		// position.
		Assert.Equal(6, mesh.triangles.Length);

		// The object is now 0.6 s old, past its EventsTime of 0.5, even though its sprite's
		// LifeTime of 1 s has not run out.
		for (int i = 0; i < 5; i++) { Gfx.Inst.Render(0.1f); }

		Assert.Null(fx.GetFxObjectInternalId(id));
		Assert.Equal(0, fx.GetNumObjects());
		// The dead object goes back to the static free pool.
		Assert.Equal(1, FxManager.FreeObjects.FreeCount);
	}

	[Fact]
	public void FxEventsShowOnlyAtTheirQualityLevels()
	{
		var fx = MakeFx("{'Name': 'spark', 'EventsTime': 5, 'Events': [" + SparkEvent + "]}");

		// SparkEvent is a Medium event, so at Low it creates no sprite and at High it does.
		GfxQualitySettings.Inst.FxEvents = GfxQualitySettings.Level.Low;
		var low = fx.GetFxObjectInternalId(fx.CreateFxObjectInternal("spark", 0, 0));
		fx.Update(0.1f);
		Assert.Empty(low.Sprites);

		GfxQualitySettings.Inst.FxEvents = GfxQualitySettings.Level.High;
		var high = fx.GetFxObjectInternalId(fx.CreateFxObjectInternal("spark", 0, 0));
		fx.Update(0.1f);
		Assert.Single(high.Sprites);
		Assert.False(fx.EventLevelVisible[(int)GfxQualitySettings.Level.Low]);
	}

	[Fact]
	public void ProjectileStateMakesItsVisualFlyToItsTarget()
	{
		var fx = MakeFx("{'Name': 'bolt', 'EventsTime': 9, 'Events': []}, {'Name': 'bolt2', 'EventsTime': 9, 'Events': []}");
		Context.Init();
		// Projectile params are looked up under objects.<projectiletype>.
		Context.Root["objects.laser.visual"] = "bolt,bolt2";
		Context.Root["objects.laser.type"] = "laser";
		Context.Root["objects.laser.soundLookup"] = "small";

		var state = new ProjectileState { id = 7, projectiletype = "laser", startX = 0, startY = 0, targetX = 100, targetY = 0, timeToTarget = 2, chain = 3 };
		fx.processProjectileState(state, null, 0, false);
		fx.Update(1f);

		var obj = fx.GetFxObjectInternalId(1);
		// Of the two listed visuals this test expects bolt2. The object keeps the projectile's id
		// 7 as its Id.
		Assert.Equal("bolt2", obj.Params.Name);
		Assert.Equal(7u, obj.Id);
		// Halfway through its 2 s flight from x 0 to x 100, the visual sits at 100 × 1 / 2 = 50.
		Assert.Equal(50f, obj.PosX, 3);

		// An explosion state with the same id removes the visual on the next update.
		fx.processProjectileState(new ProjectileState { id = 7, explosion = true }, null, 0, false);
		fx.Update(0.1f);
		Assert.Null(fx.GetFxObjectInternalId(1));
	}

	[Fact]
	public void SpriteBatchDrawsEveryLiveSpriteOfItsAtlasInOneMeshAndDropsExpiredOnes()
	{
		var fx = MakeFx("{'Name': 'spark', 'EventsTime': 5, 'Events': [" + SparkEvent + "]}");
		fx.CreateFxObjectInternal("spark", 0, 0);
		fx.CreateFxObjectInternal("spark", 50, 0);

		Gfx.Inst.Render(0.1f);
		var mesh = SparkBatch().Primitive.Mesh;
		Assert.Equal(8, mesh.vertices.Length);
		// The second quad starts at vertex 4, at the second object's x of 50.
		Assert.Equal(50f, mesh.vertices[4].x);
		// Frame 0 of the 2x2 grid: the first quarter of the entry's half of the texture.
		Assert.Equal(0.25f, mesh.uv[3].x, 4);
		// The tangent's z carries the sprite size, here the keyframe's 8.
		Assert.Equal(8f, mesh.tangents[3].z);

		// Half a second on at AnimSpeed 4: frame 2, the second row's first cell.
		Gfx.Inst.Render(0.5f);
		Assert.Equal(0.25f, SparkBatch().Primitive.Mesh.uv[0].y, 4);

		// Total age is now 1.2 s, past LifeTime 1, so the batch mesh is empty. The object lives on
		// because its EventsTime is 5.
		for (int i = 0; i < 3; i++) { Gfx.Inst.Render(0.2f); }
		Assert.Empty(SparkBatch().Primitive.Mesh.vertices);
		// The sprites leave the object's list only on the following frame, when both return to the
		// static sprite pool.
		Gfx.Inst.Render(0.01f);
		Assert.Empty(Gfx.Inst.FxManager.GetFxObjectInternalId(1).Sprites);
		Assert.Equal(2, FxManager.FreeSprites.FreeCount);
	}

	[Fact]
	public void SpriteKeyframesInterpolateAndWrapByTheirWrapType()
	{
		const string keys = "'Keyframes': [{'Time': 0, 'Size': {'x': 0, 'y': 0}}, {'Time': 1, 'Size': {'x': 10, 'y': 10}}]";
		// Builds a sprite event that differs only in its KeyframeWrap. Size runs from 0 to 10 over
		// 1 s.
		string ev(string wrap) { return "{'Type': 'Sprite', 'Quality': 'Medium', 'Url': 'spark', 'SpriteData': {'GridX': 1, 'GridY': 1, 'AnimSpeed': 1, 'LifeTime': 9, 'ScaleRangeStart': 1, 'ScaleRange': 1, 'ViewportName': 'fx', 'KeyframeWrap': '" + wrap + "', " + keys + "}}"; }
		var fx = MakeFx("{'Name': 'loop', 'EventsTime': 9, 'Events': [" + ev("Loop") + "]}, {'Name': 'pingpong', 'EventsTime': 9, 'Events': [" + ev("PingPong") + "]}, {'Name': 'once', 'EventsTime': 9, 'Events': [" + ev("Disable") + "]}");
		fx.CreateFxObjectInternal("loop", 0, 0);
		fx.CreateFxObjectInternal("pingpong", 0, 0);
		fx.CreateFxObjectInternal("once", 0, 0);
		// A tiny first frame fires the events, so the timed steps below start from sprites that
		// already exist.
		Gfx.Inst.Render(0.001f);

		for (int i = 0; i < 3; i++) { Gfx.Inst.Render(0.5f); }   // the sprites are 1.5 s old
		// Tangents 3, 7 and 11 are the last vertices of the loop, ping-pong and once quads, in
		// creation order. The 0.001 s start is why the checks allow one decimal of slack.
		var tangents = SparkBatch().Primitive.Mesh.tangents;
		Assert.Equal(5f, tangents[3].z, 1);    // loop: 0.5 s into the second pass
		Assert.Equal(5f, tangents[7].z, 1);    // ping-pong: half way back
		Assert.Equal(10f, tangents[11].z, 1);  // no wrap: held on the last key
	}

	[Fact]
	public void SwarmMembersMoveTowardTheSwarmsTargetOverUpdates()
	{
		var fx = MakeFx("{'Name': 'member', 'EventsTime': 99, 'Events': []}, {'Name': 'hive', 'EventsTime': 99, 'Events': [{'Type': 'Swarm', 'Quality': 'Medium', 'SwarmData': {'FxObjectName': 'member', 'Count': 3, 'SimulationSpeed': 100, 'SimulationReactionSpeed': 10, 'ParentOffsetRadius': 1}}]}");
		uint hiveId = fx.CreateFxObjectInternal("hive", 0, 0);
		fx.Update(0.01f);
		var hive = fx.GetFxObjectInternalId(hiveId);
		// Parent target mode makes the members chase the hive's own position, which is then moved
		// to x 300.
		hive.Swarm.CurrentTargetType = FxSwarm.TargetType.Parent;
		hive.PosX = 300;

		float before = (hive.Swarm.GetMember(0).Position - new UnityEngine.Vector3(300, 0, 0)).magnitude;
		// 60 updates of 1/30 s are 2 s of simulation.
		for (int i = 0; i < 60; i++) { fx.Update(1 / 30f); }
		float after = (hive.Swarm.GetMember(0).Position - new UnityEngine.Vector3(300, 0, 0)).magnitude;

		Assert.Equal(3, hive.Swarm.Count);
		Assert.True(after < before / 10, before + " -> " + after);
		var member = fx.GetFxObjectInternalId(hive.Swarm.GetMember(0).FxId);
		// Each member's fx object follows its swarm member's position.
		Assert.Equal(hive.Swarm.GetMember(0).Position.x, member.PosX);
	}

	[Fact]
	public void TrailGrowsQuadsBehindItsObjectAndFadesIn()
	{
		var fx = MakeFx("{'Name': 'comet', 'EventsTime': 2, 'Events': [{'Type': 'Trail', 'Quality': 'Medium', 'Url': 'spark', 'TrailData': {'ViewportName': 'fx', 'Width': 4, 'FadeInTimeSpeed': 2}}]}");
		var comet = fx.GetFxObjectInternalId(fx.CreateFxObjectInternal("comet", 0, 0));
		// The comet moves toward (200, 0). The checks below show it covers 100 units per second.
		comet.SetTarget(200, 0);

		for (int i = 0; i < 10; i++) { Gfx.Inst.Render(0.1f); }

		var atlas = fx.GetAtlas(AtlasManifestLoader.Inst.GetAtlas("spark"));
		var trail = Gfx.Inst.GetViewport("fx").GetFxTrailAtlasInstance(atlas.Name, atlas, Gfx.AlphaBlend.Lerp);
		// One quad from the start, and a new one every NewTrailQuadRate (2) frames.
		Assert.Equal(6, trail.QuadCount);
		var mesh = trail.Primitive.Mesh;
		// The trail starts where its object was when the event fired, after the first 0.1 s.
		Assert.Equal(10f, mesh.vertices[0].x, 3);
		// After ten 0.1 s frames the newest edge is at x 100, half the Width of 4 away from the
		// path at y 2.
		Assert.Equal(100f, mesh.vertices[mesh.vertices.Length - 1].x, 3);
		Assert.Equal(2f, mesh.vertices[mesh.vertices.Length - 1].y, 3);
		// Older quads are more transparent, and the newest has faded in fully.
		Assert.True(mesh.colors32[0].a < mesh.colors32[mesh.colors32.Length - 1].a);
		Assert.Equal(255, mesh.colors32[mesh.colors32.Length - 1].a);
	}

	[Fact]
	public void KeyframerPlaysItsSetOntoTheNamedDisplay()
	{
		Write("ui/atlas.txt", "['AtlasDescr', {'Size': {'Width': 100, 'Height': 100}, 'Url': 'atlas.png', 'Frames': []}]");
		Write("ui/panel.txt", "['ContainerDescr', {'KeyframerName': 'panel', 'Elements': []}]");
		// The target name 'panel' matches the container's KeyframerName.
		Write("anims/pulse.txt", "{'Targets': [{'Name': 'panel', 'Data': [{'Component': 'PosValueX', 'Value': 5}, {'Component': 'ScaleCurve', 'Curve': {'keys': [{'time': 0, 'value': 0}, {'time': 100000, 'value': 100000}]}}, {'Component': 'ColorValueA', 'Value': 0.5}]}]}");
		var panel = (GfxContainer)LoadDescr("ui/panel.txt").CreateDisplay();
		panel.InitDisplay();
		var keyframer = new GfxKeyframer("anims/pulse");

		// The curve is read at the engine's clock, which earlier tests have moved on: it maps
		// the time to itself.
		Engine.RunFrame(5f);
		keyframer.Update(panel);

		Assert.Equal(5f, panel.Position.x);
		Assert.Equal(UnityEngine.Time.time, panel.Scale, 2);
		// ColorValueA of 0.5 gives 0.5 × 255 = 127.5, rounded to 128, while red keeps its 255.
		Assert.Equal(128, panel.Color.a);
		Assert.Equal(255, panel.Color.r);
	}

	[Fact]
	public void FrameAnimatorStepsAtItsRateAndStopsOrLoops()
	{
		var looping = new DisplayParams { FrameBitmapParams = new FrameBitmapParams { FrameSpeed = 0.1f, Loops = -1 } };
		var animator = new FrameAnimator();
		animator.Init(looping, 4);

		// 0.05 s is under one 0.1 s step, so there is no frame change and Update returns false.
		Assert.False(animator.Update(0.05f));
		Assert.True(animator.Update(0.2f));
		// 0.25 s in total gives two steps, which is frame 2.
		Assert.Equal(2, animator.CurrentFrame);
		animator.Update(0.3f);
		// 0.55 s gives 5 steps, and 5 mod 4 = 1 because Loops -1 keeps wrapping.
		Assert.Equal(1, animator.CurrentFrame);

		var once = new FrameAnimator();
		once.Init(new DisplayParams { FrameBitmapParams = new FrameBitmapParams { FrameSpeed = 0.1f, Loops = 1 } }, 4);
		once.Update(1f);
		// Ten steps with Loops 1 stop at the last frame, 3, and the animator reports Finished.
		Assert.Equal(3, once.CurrentFrame);
		Assert.True(once.Finished);
	}

	[Fact]
	public void MeshLoadsIntoItsViewportOnItsLayerAndLeavesOnDispose()
	{
		// The viewport's final argument, 9, is the layer its meshes get.
		var vp = Gfx.Inst.GetRenderAction("Game").CreateViewport("ships", 1, 0, 0, null, false, 9);
		var mesh = new GfxMesh();
		mesh.Init("ships");
		GfxDisplay3D loaded = null;
		// Hidden before it loads, it loads hidden.
		mesh.Visible = false;
		mesh.Load("models/hull", Call<GfxDisplay3D>.Make(d => loaded = d));

		// The callback runs before Load returns and receives the mesh itself.
		Assert.Same(mesh, loaded);
		Assert.Equal(9, mesh.Root.layer);
		Assert.Same(vp.Root.transform, mesh.Root.transform.parent);
		Assert.False(mesh.Root.activeSelf);
		mesh.Visible = true;
		Assert.True(mesh.Root.activeSelf);

		mesh.Dispose();
		// Dispose removes the mesh's root from the viewport and clears Root.
		Assert.Equal(0, vp.Root.transform.childCount);
		Assert.Null(mesh.Root);
	}

	[Fact]
	public void DebugLinesAreDrawnOnceAtRender()
	{
		var debug = new GfxRenderActionDebug();
		debug.AddBox2D(0, 0, 10, 5, new Color32(255, 0, 0, 255));
		debug.AddCircle(0, 0, 2, 8, new Color32(0, 255, 0, 255));

		debug.Render();

		// The box's 4 edges and the circle's 8 segments are 12 lines of 2 vertices each.
		Assert.Equal(2 * (4 + 8), GL.Vertices.Count);
		Assert.True(GL.Vertices[1].Position == new UnityEngine.Vector3(10, 0, 0));
		// Vertices 0 to 7 belong to the box. Vertex 8 starts the circle at its radius above the
		// center, and vertex 23 closes it at the same point.
		Assert.True(GL.Vertices[8].Position == new UnityEngine.Vector3(0, 2, 0));
		Assert.True((GL.Vertices[23].Position - new UnityEngine.Vector3(0, 2, 0)).magnitude < 1e-4f);
		Assert.Equal(0, GL.Vertices[0].Color.g);
		GL.Begin(GL.LINES);
		debug.Render();
		Assert.Empty(GL.Vertices);
	}

	[Fact]
	public void UnknownDescriptorsLoadAsNull()
	{
		Write("ui/odd.txt", "['WidgetDescr', {}]");

		// A missing file and an unknown descriptor type both give null.
		Assert.Null(LoadDescr("ui/missing.txt"));
		Assert.Null(LoadDescr("ui/odd.txt"));

		var fx = MakeFx("{'Name': 'spark', 'EventsTime': 1, 'Events': []}");
		// An unknown fx name gives id 0 and creates no object.
		Assert.Equal(0u, fx.CreateFxObjectInternal("nothing", 0, 0));
		Assert.Equal(0, fx.GetNumObjects());
	}

	[Fact]
	public void FramesOutsideTheAtlasAreKeptInside()
	{
		var fx = MakeFx("{'Name': 'spark', 'EventsTime': 1, 'Events': [" + SparkEvent + "]}");
		var atlas = fx.GetAtlas(AtlasManifestLoader.Inst.GetAtlas("spark"));
		Assert.Null(atlas.GetInfo("nowhere", true));
		// Asking for frame 7 of a one-frame entry still gives that entry's frame, with Umax 0.5.
		Assert.Equal(0.5f, atlas.GetInfo("spark", true).GetInfo(7).Umax);

		// An entry that runs past the texture's edge gives UVs clamped just inside it.
		atlas.AtlasBase.AtlasDescr.Frames[0].FrameInfo[0].Umax = 1.5f;
		var sprite = FxObjectEventSpriteParams.Create();
		sprite.ViewportName = "fx";
		sprite.OffsetUVs = false;
		sprite.InitSpriteAtlasInstance(atlas.Name, "spark");
		// The 1.5 Umax is clamped to 0.99999 and the Umin of 0 is raised to 1e-06.
		Assert.Equal(0.99999f, sprite.UVs[0].z);
		Assert.Equal(1e-06f, sprite.UVs[0].x);
	}

	[Fact]
	public void FxKilledByIdDiesOnTheNextUpdateAndItsSpritesAreDropped()
	{
		var fx = MakeFx("{'Name': 'spark', 'EventsTime': 9, 'Events': [" + SparkEvent + "]}");
		uint id = fx.CreateFxObjectInternal("spark", 0, 0);
		Gfx.Inst.Render(0.1f);

		fx.DisposeFxObjectInternalId(id);
		// Disposing by id only marks the object, so it can still be found until the next render.
		Assert.NotNull(fx.GetFxObjectInternalId(id));
		Gfx.Inst.Render(0.1f);

		Assert.Null(fx.GetFxObjectInternalId(id));
		Assert.Empty(SparkBatch().Primitive.Mesh.vertices);
	}

	[Fact]
	public void TextureComponentShowsItsBitmapsAtlasEntryScaledToItsHeight()
	{
		Write("ui/atlas.txt", "['AtlasDescr', {'Size': {'Width': 200, 'Height': 100}, 'Url': 'atlas.png', 'Frames': [{'Key': 'icon', 'FrameInfo': [['0', '0,0,0.25,0.5,0,0,']]}]}]");
		Write("ui/icon.txt", "['BitmapDescr', {'Url': 'atlas.txt', 'Key': 'icon'}]");
		var go = new GameObject("avatar");
		var texture = go.AddComponent<UITexture>();
		texture.height = 100;
		var component = go.AddComponent<NGUITextureComponent>();
		component.ScalingMethod = NGUITextureComponent.ScaleType.Height;

		// Setting the URL loads the bitmap right away.
		component.DescriptorURL = "ui/icon.txt";

		Assert.EndsWith("atlas.png", texture.mainTexture.name);
		// The entry covers V 0 to 0.5, and the rect's y comes out at 0.5.
		Assert.Equal(0.5f, texture.uvRect.y);
		Assert.Equal(0.25f, texture.uvRect.width);
		Assert.Equal(100, texture.height);
		// The 50×50 entry scaled to height 100 gives width 100, keeping its aspect.
		Assert.Equal(100, texture.width);
		UnityEngine.Object.Destroy(go);
	}

	[Fact]
	public void TablesLayOutTheirChildWidgetsInRows()
	{
		var root = new GameObject("table");
		root.AddComponent<UIWidget>();
		var sizes = new[] { 30, 10, 20 };
		for (int i = 0; i < 3; i++)
		{
			var child = new GameObject("row" + i);
			var w = child.AddComponent<UIWidget>();
			w.width = 50;
			w.height = sizes[i];
			child.transform.SetParent(root.transform);
		}
		// Adding the component lays out the children that are already parented.
		var table = root.AddComponent<TaldevexTableComponent>();

		Assert.Equal(-30f, root.transform.GetChild(1).localPosition.y);
		// Rows stack downward: row 1 sits under the 30-high row 0, and row 2 under 30 + 10.
		Assert.Equal(-40f, root.transform.GetChild(2).localPosition.y);
		Assert.Equal(50, table.RootWidget.width);

		var host = new GameObject("reposition");
		var reposition = host.AddComponent<TableRepositionComponent>();
		var uiTable = host.AddComponent<UITable>();
		// SortingTables is a private field, so reflection sets it.
		typeof(TableRepositionComponent).GetField("SortingTables", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(reposition, new[] { uiTable });
		reposition.Reposition();
		Engine.RunFrame(0.02f);
		Assert.Equal(0, uiTable.UpdateCount);
		Engine.RunFrame(0.02f);
		// Reposition waits one frame before updating the table once, then disables itself.
		Assert.Equal(1, uiTable.UpdateCount);
		Assert.False(reposition.enabled);
		UnityEngine.Object.Destroy(root);
		UnityEngine.Object.Destroy(host);
	}
}
