/*
 * Checks components bound to Context values through ContextPathComponent paths: the typewriter
 * label, the text input, the colour-range widget, and how a binding follows changes of value and
 * path. Each test resets the store with Context.Init, builds an object bound under a path, adds
 * the component and runs frames with Engine.RunFrame. After the first frame, a value written to
 * Context.Root reaches the bound component at once, with no further frame, as the colour and input
 * tests assert straight after each write.
 */
using System.Collections.Generic;
using System.Reflection;
using Lib.Engine.Components;
using Lib.Engine.Components.Graphics;
using Lib.Engine.GameData;
using UnityEngine;
using Xunit;

// The context-bound components, run on the engine stand-in, which is shared by the whole run.
[Collection("Engine")]
public class LibContextComponentTests
{
	// Sets a private inspector field, as the editor does for a prefab.
	private static void SetSerialized(object component, string field, object value)
	{
		// Only non-public instance fields are searched, so a public or inherited private field
		// would not be found here.
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	private static GameObject MakeObjectUnder(string path, GameObject parent = null)
	{
		GameObject go = new GameObject("bound");
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		// The path is relative. With a parent, it adds to the parent's path: "players" then "1"
		// binds the child to players.1.
		go.AddComponent<ContextPathComponent>().Path = path;
		return go;
	}

	[Fact]
	public void TheTypewriterTypesItsBoundMessageOverFramesKeepingColourTagsWhole()
	{
		Context.Init();
		// Brackets that must reach the label go through Process HTML-encoded.
		Context.Root["dialog.msg"] = "Hi &#91;ff0000&#93;red&#91;-&#93; ok";
		GameObject go = MakeObjectUnder("dialog");
		UILabel label = go.AddComponent<UILabel>();
		ContextTypewriterEffect typewriter = go.AddComponent<ContextTypewriterEffect>();
		SetSerialized(typewriter, "SourceText", "[msg]");
		bool completed = false;
		typewriter.OnTypingCompleted += () => completed = true;

		var shown = new List<string>();
		// Each frame is 0.5 s. A space is shown together with the character after it, and a colour
		// tag appears whole with its closing "[-]" as soon as its first letter is typed. So the
		// visible text "Hi red ok" fills the 8 shown steps, starting from "".
		for (int frame = 0; frame < 8; ++frame)
		{
			Engine.RunFrame(0.5f);
			shown.Add(label.text);
		}
		Assert.True(typewriter.IsTyping);
		// The ninth frame finishes the typing and raises OnTypingCompleted.
		Engine.RunFrame(0.5f);

		Assert.Equal(new[] { "", "H", "Hi", "Hi [ff0000]r[-]", "Hi [ff0000]re[-]", "Hi [ff0000]red[-]",
			"Hi [ff0000]red[-] o", "Hi [ff0000]red[-] ok" }, shown);
		Assert.False(typewriter.IsTyping);
		Assert.True(completed);
		Object.Destroy(go);
	}

	[Fact]
	public void ANewMessageStopsTheTypingUnderWayAndTypesFromTheStart()
	{
		Context.Init();
		Context.Root["dialog.msg"] = "abcdef";
		GameObject go = MakeObjectUnder("dialog");
		UILabel label = go.AddComponent<UILabel>();
		ContextTypewriterEffect typewriter = go.AddComponent<ContextTypewriterEffect>();
		SetSerialized(typewriter, "SourceText", "[msg]");
		Engine.RunFrame(0.5f);
		Engine.RunFrame(0.5f);
		Assert.Equal("a", label.text);

		Context.Root["dialog.msg"] = "xy";
		// The label was already empty at the moment the value changed, before any frame ran, so
		// typing restarts from nothing and stops at "xy".
		var shown = new List<string> { label.text };
		for (int frame = 0; frame < 4; ++frame)
		{
			Engine.RunFrame(0.5f);
			shown.Add(label.text);
		}

		Assert.Equal(new[] { "", "x", "xy", "xy", "xy" }, shown);
		Assert.False(typewriter.IsTyping);
		Object.Destroy(go);
	}

	[Fact]
	public void TheInputComponentShowsItsProcessedSourceText()
	{
		Context.Init();
		Context.Root["player.name"] = "Ada";
		GameObject go = MakeObjectUnder("player");
		UIInput input = go.AddComponent<UIInput>();
		ContextUIInputComponent component = go.AddComponent<ContextUIInputComponent>();

		// The text is processed against the bound path "player", so [name] reads player.name.
		component.SetText("Captain [name]");

		Assert.Equal("Captain Ada", input.value);
		Object.Destroy(go);
	}

	[Fact]
	public void TheWidgetTakesTheColourOfTheRangeThatHoldsItsBoundValue()
	{
		Context.Init();
		Context.Root["ship.hp"] = 0.2f;
		GameObject go = MakeObjectUnder("ship");
		UIWidget widget = go.AddComponent<UIWidget>();
		ContextWidgitColorRangeComponent component = go.AddComponent<ContextWidgitColorRangeComponent>();
		component.SourceText = "[hp]";
		component.Ranges = new[]
		{
			new RangeColor { Min = 0f, Max = 0.25f, Result = Color.red },
			new RangeColor { Min = 0.25f, Max = 1f, Result = Color.green },
		};

		// One frame is needed to bind. From then on, each write to ship.hp changes the colour
		// straight away.
		Engine.RunFrame(0.02f);
		Assert.Equal(Color.red, widget.color);

		Context.Root["ship.hp"] = 0.8f;
		// 0.2 falls in the first range, so red; 0.8 falls in the second, so green.
		Assert.Equal(Color.green, widget.color);

		// Outside every range, or not a number: the component's default colour.
		Context.Root["ship.hp"] = 3f;
		Assert.Equal(Color.white, widget.color);
		Context.Root["ship.hp"] = "n/a";
		Assert.Equal(Color.white, widget.color);
		Object.Destroy(go);
	}

	[Fact]
	public void ABoundComponentFollowsItsValueAndItsPathUntilDestroyed()
	{
		Context.Init();
		Context.Root["players.1.name"] = "Ada";
		Context.Root["crew.1.name"] = "Bob";
		Context.Root["crew.2.name"] = "Cy";
		GameObject parent = MakeObjectUnder("players");
		GameObject go = MakeObjectUnder("1", parent);
		UIInput input = go.AddComponent<UIInput>();
		ContextUIInputComponent component = go.AddComponent<ContextUIInputComponent>();
		component.SetText("[name]");
		Engine.RunFrame(0.02f);

		Context.Root["players.1.name"] = "Ada II";
		Assert.Equal("Ada II", input.value);

		// A new path, on the parent or on the object, moves the bind.
		parent.GetComponent<ContextPathComponent>().Path = "crew";
		Assert.Equal("Bob", input.value);
		go.GetComponent<ContextPathComponent>().Path = "2";
		Assert.Equal("Cy", input.value);
		Context.Root["players.1.name"] = "Ada III";
		Context.Root["crew.1.name"] = "Bob II";
		// Writes to the old paths no longer reach the input.
		Assert.Equal("Cy", input.value);

		Object.Destroy(component);
		Context.Root["crew.2.name"] = "Cy II";
		// A destroyed component stops following its value. Destroying the parent also removes the
		// child object.
		Assert.Equal("Cy", input.value);
		Object.Destroy(parent);
	}
}
