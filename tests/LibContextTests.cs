/*
 * Checks the Context data store: its own self test, missing keys and template processing, clearing
 * a subtree, redirects, named expressions, parsing of consumable and black-market records,
 * alliance info written into a context, and how ScriptIDRoot names itself in the registry. Each
 * test calls Context.Init first, so values written by earlier tests are gone. Keys are dotted
 * paths under Context.Root.
 */
using System;
using System.Collections.Generic;
using Game;
using Game.Controllers;
using Game.Test;
using Lib.Core.Utils;
using Lib.Engine.GameData;
using Lib.Engine.Script;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LibContextTests
{
	[Fact]
	public void TheStoresOwnSelfTestPasses()
	{
		// Values of each kind by key and path, redirects, inherits, binds, lists and the static
		// typed lists. TestContext.Test is compiled in where UNITY_EDITOR is defined, as here.
		TestContext.Test();
	}

	[Fact]
	public void MissingKeysReadAsMissingAndTemplatesFallBackToTheirDefault()
	{
		Context.Init();
		Context.Root["player.name"] = "Ada";
		Context.Root["player.level"] = 3;
		Context player = Context.Root.Get("player");

		int level;
		string name;
		Assert.True(player.TryGetValue("level", out level));
		Assert.Equal(3, level);
		Assert.False(player.TryGetValue("rank", out name));
		Assert.Null(Context.Root["player.rank"]);
		// Exists gives null when a step in the middle of the path is missing.
		Assert.Null(Context.Root.Exists("player.missing.deeper"));

		// "[rank:n/a]" falls back to the text after the colon, ":U" upper-cases the value, a
		// missing value with no default becomes one space ("a[rank]b" gives "a b"), and a leading
		// "/" reads from the root rather than from player.
		Assert.Equal("Hi Ada, rank n/a", player.Process("Hi [name], rank [rank:n/a]"));
		Assert.Equal("Hi ADA", player.Process("Hi [name:U]"));
		Assert.Equal("a b", player.Process("a[rank]b"));
		Assert.Equal("Ada is 3", Context.Root.Process("[/player.name] is [player.level]"));
	}

	[Fact]
	public void ClearingAKeyRemovesItsWholeSubtree()
	{
		Context.Init();
		Context.Root["base.modules.0.hp"] = 5;
		Context.Root["base.name"] = "home";

		// Clearing base.modules takes away everything under it but leaves its sibling base.name.
		Context.Root.ClearData("base.modules");

		Assert.Null(Context.Root.Exists("base.modules"));
		Assert.Null(Context.Root["base.modules.0.hp"]);
		Assert.Equal("home", Context.Root["base.name"]);
	}

	[Fact]
	public void ARedirectToAMissingPathReadsNothingUntilThePathIsWritten()
	{
		Context.Init();
		Context.Root["ship.type"] = ">/objects.FRIGATE";

		Assert.Null(Context.Root["ship.type.speed"]);
		Context.Root["objects.FRIGATE.speed"] = 7;
		// The redirect is followed when the value is read, so a target written later is found
		// without writing the redirect again.
		Assert.Equal(7, Context.Root["ship.type.speed"]);
	}

	[Fact]
	public void ExpressionsAreFoundByNameAndAnUnknownNameIsAlwaysFalse()
	{
		var manager = new ExpressionManager();
		manager.Register("hasShips", c => c.GetRawValue("ships") != null);
		Context.Init();
		Context.Root["ships"] = 2;

		Assert.True(manager.Lookup("hasShips")(Context.Root));
		// Lookup of an unregistered name still returns a callable delegate, which gives false.
		Assert.False(manager.Lookup("unknown")(Context.Root));
	}

	[Fact]
	public void AConsumableRecordDerivesItsLinksAndCategoryFromItsFields()
	{
		Context.Init();
		var consumable = (ConsumableObjectContext)Context.Root.Get("objects.REPAIR", () => new ConsumableObjectContext("REPAIR"));
		consumable["product"] = "REPAIR_KIT";
		consumable["part1"] = "HULL_PLATE:3";
		consumable["filter"] = "Ships";
		consumable["type"] = "CON_MOD_REPAIR";
		Context.Root["objects.REPAIR_KIT.cost"] = 40;
		Context.Root["static.consumable.stack"] = 10;

		// CustomParse turns the product name into a redirect stored under productType, so
		// objects.REPAIR.productType.cost reads 40 from REPAIR_KIT. For "HULL_PLATE:3", only the
		// name before the colon forms part1Type.
		consumable.CustomParse(new Dictionary<string, object>(), null);

		Assert.Equal(">!/objects.REPAIR_KIT", consumable.GetRawValue("productType"));
		Assert.Equal(40, Context.Root["objects.REPAIR.productType.cost"]);
		Assert.Equal(">!/objects.HULL_PLATE", consumable.GetRawValue("part1Type"));
		Assert.Equal("ModuleItem", consumable["category"]);
		// consumableInstance.stack reads the shared value written at static.consumable.stack.
		Assert.Equal(10, consumable["consumableInstance.stack"]);
		Assert.Equal("consumable-object", consumable.ObjectType);
	}

	[Fact]
	public void ABlackMarketPackBuildsItsItemListFromNumberedFields()
	{
		Context.Init();
		var pack = (BlackMarketPackContext)Context.Root.Get("objects.PACK", () => new BlackMarketPackContext("PACK"));
		pack["type"] = "PACK";
		var data = new Dictionary<string, object> { { "item1", "HULL_A,2" }, { "itemNum1", "3" }, { "item2", "GEM" }, { "itemNum2", 5 } };

		// Numbered fields item1 and item2 become list entries 0 and 1. The item text is kept
		// whole, but the type link uses only the name before the comma, and a count given as the
		// string "3" is stored as the int 3.
		pack.CustomParse(data, null);
		// A second parse with a modifier overwrites the entries by index.
		var modifiers = new Dictionary<string, Func<object, object>> { { "5", old => 6 } };
		pack.CustomParse(data, modifiers);

		// The second parse left the key list at "0" and "1", with nothing added, while the
		// modifier registered under "5" changed items.1.num from 5 to 6.
		Assert.Equal(new[] { "0", "1" }, new List<string>(pack.Get("items").Keys).ToArray());
		Assert.Equal("HULL_A,2", pack["items.0.item"]);
		Assert.Equal(">!/objects.HULL_A", pack.Get("items.0").GetRawValue("type"));
		Assert.Equal(3, pack["items.0.num"]);
		Assert.Equal(6, pack["items.1.num"]);
		Assert.IsType<BlackMarketItemContext>(pack.Get("items.1"));
	}

	[Fact]
	public void AllianceInfoWritesItsFieldsAndTheLanguagesDisplayName()
	{
		Context.Init();
		Context alliance = Context.Root.Get("alliance");

		new AllianceInfoFull("Wolves", "WLF", true, 12, 300, 4, "de_DE", "We hunt").WriteToContext(alliance);
		// The language code is written as its display name, and the bool is written as 1 or 0.
		Assert.Equal("Deutsch", alliance["lang"]);
		Assert.Equal(1, alliance["public"]);
		Assert.Equal("We hunt", alliance["description"]);

		new AllianceInfoBasic("Owls", "OWL", false, 1, 0, 9, "xx_XX").WriteToContext(alliance);
		// An unknown code is written as a reference to s.unavailable, to be resolved when the text
		// is processed. The basic info overwrites the same context.
		Assert.Equal("[/s.unavailable]", alliance["lang"]);
		Assert.Equal(0, alliance["public"]);
	}

	[Fact]
	public void ScriptIDRootNamesItselfUnderItsParentAndFollowsRenamesUntilDisposed()
	{
		// A new registry drops any objects registered by earlier tests.
		ScriptIDRegistry.RecreateSingleton();
		var registry = Singleton<ScriptIDRegistry>.Inst;
		GameObject parentObject = new GameObject("hud");
		ScriptIDRoot parent = parentObject.AddComponent<ScriptIDRoot>();
		parent.RootName = "base";
		GameObject childObject = new GameObject("panel");
		childObject.transform.SetParent(parentObject.transform);
		ScriptIDRoot child = childObject.AddComponent<ScriptIDRoot>();
		child.IncludesParentsInPath = true;
		child.RootName = "panel";

		// IncludesParentsInPath puts the parent's name in front: setting "panel" gives
		// "base.panel", and the registry files the child under that name.
		Assert.Equal("base.panel", child.RootName);
		Assert.Contains(childObject, registry.GetObjects("base.panel"));
		Assert.Contains(parentObject, registry.GetObjects("base"));

		parent.RootName = "hud";
		// Renaming the parent renames the child as well and moves its registry entry.
		Assert.Equal("hud.panel", child.RootName);
		Assert.Empty(registry.GetObjects("base.panel"));
		Assert.Contains(childObject, registry.GetObjects("hud.panel"));

		child.OnDelayedDisposeEnqueue();
		Assert.Empty(registry.GetObjects("hud.panel"));
		child.RootName = "again";
		// Once the child is queued for disposal, it is out of the registry, and later renames no
		// longer register it.
		Assert.Empty(registry.GetObjects("again"));
	}
}
