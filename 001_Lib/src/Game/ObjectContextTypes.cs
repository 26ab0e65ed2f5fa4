/*
 * Declares one ObjectContext subclass per object kind, each naming its fields as string, int,
 * float or nested-context keys through fixed static arrays and giving a type string through
 * ObjectType. Most classes are pure declarations. ConsumableObjectContext and
 * BlackMarketPackContext also implement GameState.IParseCustom. The consumable version derives
 * extra fields from values it already holds. The pack version builds a zero-based list of
 * BlackMarketItemContext children from numbered entries in the raw data, optionally rewriting each
 * entry through caller-supplied modifiers.
 */
using Game.Data;
using Lib.Engine.GameData;
using System;
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// Declares the prize object's fields. Its only nested-context key is instanceType.
    /// </summary>
    public class PrizeObjectContext : ObjectContext
    {
        public PrizeObjectContext() { }
        public PrizeObjectContext(string n) : base(n) { }
        
        /// <summary>
        /// The key arrays are static, so every instance shares them, and the overrides below return
        /// these same array objects rather than copies.
        /// </summary>
        static private string[] stringKeys = new string[]
        {
            "tag",
            "shipTemplate"
        };

        static private string[] intKeys = new string[]
        {
            "index",
            "order",
            "maxClaim",
            "cost"
        };

        static private string[] floatKeys = new string[]
        {
        };

        static private string[] contextKeys = new string[]
        {
            "instanceType"
        };

        /// <summary>
        /// Each subclass returns a distinct ObjectType string, which tells the object kinds apart.
        /// </summary>
        public override string ObjectType { get { return "prize-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }

    /// <summary>
    /// Declares the loot object's fields: one int key, minVersion, and one nested context under
    /// type, with no string or float keys.
    /// </summary>
    public class LootObjectContext : ObjectContext
    {
        public LootObjectContext() { }
        public LootObjectContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
        {
        };

        static private string[] intKeys = new string[]
        {
            "minVersion"
        };

        static private string[] floatKeys = new string[]
        {
        };


        static private string[] contextKeys = new string[]
        {
            "type"
        };

        public override string ObjectType { get { return "loot-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }




    /// <summary>
    /// Declares the script-trigger object's fields. It has eight string keys and three int keys.
    /// </summary>
    public class ScriptTriggerObjectContext : ObjectContext
    {
        public ScriptTriggerObjectContext() { }
        public ScriptTriggerObjectContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
        {
            "breadcrumbContextMenuButton",
            "visualDepends",
            "triggerOnContextMenuClick",
            "contextMenuControllerTypes",
            "triggerOnUIManagerLoad",
            "contextMenuControllerTag",
            "breadcrumbModuleCategory",
            "techDepends"
        };

        static private string[] intKeys = new string[]
        {
            "repeatable",
            "showBreadcrumbOnModule",
            "contextMenuIconIgnoresModuleRestriction"
        };

        static private string[] floatKeys = new string[]
        {
        };


        static private string[] contextKeys = new string[]
        {
            "type"
        };

        public override string ObjectType { get { return "scriptTrigger-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }


    /// <summary>
    /// The fleet template context has string keys only; its int, float and context arrays are
    /// empty.
    /// </summary>
    public class FleetTemplateContext : ObjectContext
    {
        public FleetTemplateContext() { }
        public FleetTemplateContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
        {
            "type",
            "tag",
            "iconType",
            "loot",
            "name",
            "nameContext",
            "description",
            "defeatedDescription",
            "missionKey"
        };

        static private string[] intKeys = new string[]
        {
        };

        static private string[] floatKeys = new string[]
        {
        };

        static private string[] contextKeys = new string[]
        {
        };

        public override string ObjectType { get { return "fleetTemplateContext-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }
    

    /// <summary>
    /// Declares the event object's fields: many string keys, four int keys and a nested refund
    /// context.
    /// </summary>
    public class EventObjectContext : ObjectContext
    {
        public EventObjectContext() { }
        public EventObjectContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
        {
            "type",
            "tag",
            "name",
            "pointsName",
            "prizes",
            "imagePath",
            "mainInstructions",
            "convertInstructions",
            "finishedInstructions",
            "shopClosedInstructions",
            "currentPoints",
            "notifStartsIn",
            "notifTimeRemain",
            "notifEventClosed",
            "pointsEarnedSplash"
        };

        static private string[] intKeys = new string[]
        {
            "sequentialPrizes",
            "consumePoints",
            "splitPoints",
            "minPlayerLevel"
        };

        static private string[] floatKeys = new string[]
        {
        };


        static private string[] contextKeys = new string[]
        {
            "refund"
        };

        public override string ObjectType { get { return "event-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }


    /// <summary>
    /// Declares the timed sale's fields. Here cur and cb are int keys, unlike in the dependency and
    /// consumable contexts, where they are context keys.
    /// </summary>
    public class TimedSaleObjectContext : ObjectContext
    {
        public TimedSaleObjectContext() { }
        public TimedSaleObjectContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
        {
            "type",
            "tag",
            "name",
		    "equippedList"
        };

        static private string[] intKeys = new string[]
        {
            "cost",
            "shipCount",
            "dispPercDiscount",
            "dispOrigCost",
            "cur",
            "cb"
        };

        static private string[] floatKeys = new string[]
        {
        };


        static private string[] contextKeys = new string[]
        {
            "leadShip"
        };

        public override string ObjectType { get { return "timedsale-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }


    /// <summary>
    /// Declares the dependency object's fields. Here cost is a context key, whereas
    /// PrizeObjectContext and TimedSaleObjectContext list cost as an int.
    /// </summary>
    public class DependencyObjectContext : ObjectContext
    {
        public DependencyObjectContext() { }
        public DependencyObjectContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
        {
            "type",
            "tag",
            "name",
            "cancelMission",
            "nameAndLevel",
            "rootPath"
        };

        static private string[] intKeys = new string[]
        {
            "objectorder",
            "purchasable"
        };

        static private string[] floatKeys = new string[]
        {
        };


        static private string[] contextKeys = new string[]
        {
            "cur",
            "cb",
            "cost"
        };

        public override string ObjectType { get { return "dependency-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }



    /// <summary>
    /// Along with its declared keys, this consumable context fills in derived fields when
    /// CustomParse runs.
    /// </summary>
    public class ConsumableObjectContext : ObjectContext, GameState.IParseCustom
    {
        public ConsumableObjectContext() { }
        public ConsumableObjectContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
        {
            "type",
            "tag",
            "filter",
            "dependsOn",
            "part1",
            "part2",
            "part3",
            "product",
	        "category"
        };

        static private string[] intKeys = new string[]
        {
            "objectorder",
            "softCap"
        };

        static private string[] floatKeys = new string[]
        {
        };


        static private string[] contextKeys = new string[]
        {
            "cur",
            "cb",
            "productType",
            "part1Type",
	        "consumableInstance"
        };

        public override string ObjectType { get { return "consumable-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }

        /// <summary>
        /// Reads only values already stored on this context; the data and modifiers arguments are
        /// not used. Each derived value is written only when its source value is non-empty, so an
        /// absent source leaves the derived key untouched.
        /// </summary>
        public void CustomParse(Dictionary<string, object> data, Dictionary<string, Func<object, object>> modifiers)
        {
            string productTemplate = null;
            // For example, a product value of "X" gives productType ">!/objects.X".
            if (TryGetValue("product", out productTemplate) && !string.IsNullOrEmpty(productTemplate))
            {
                this["productType"] = ">!/objects." + productTemplate;
            }

            // For part1, only the text before the first colon is kept. A part1 of "A:3" gives
            // part1Type ">!/objects.A", and a value with no colon is used whole.
            string part1 = GetValueOrElse("part1", string.Empty);
            if (!string.IsNullOrEmpty(part1))
            {
                string template = part1.Split(new[] { ':' })[0];
                this["part1Type"] = ">!/objects." + template;
            }
            // The category is derived only when filter is non-empty, and it overwrites any
            // category already set.
            string filter = GetValueOrElse("filter", string.Empty);
            if (!string.IsNullOrEmpty(filter))
            {
                // The filter check comes before the type checks. A filter containing "Upgrade"
                // always gives "Upgrade", whatever the type says.
                if (filter.Contains("Upgrade"))
                {
                    this["category"] = "Upgrade";
                }
                else
                {
                    // "_MOD_" is tested before "_HUL_", so a type containing both becomes
                    // ModuleItem. A type containing neither leaves category unchanged.
                    string _type = GetValueOrElse("type", string.Empty);
                    if (_type.Contains("_MOD_"))
                    {
                        this["category"] = "ModuleItem";
                    }
                    else if (_type.Contains("_HUL_"))
                    {
                        this["category"] = "HullItem";
                    }
                }
            }

            // The raw value is read here, and the default is written only when it is missing or an
            // empty string, so an explicit consumableInstance is kept.
            object consInstance = GetRawValue("consumableInstance");

            if (consInstance == null || string.IsNullOrEmpty((string)consInstance))
            {
                this["consumableInstance"] = ">!/static.consumable";
            }
        }
    }

    /// <summary>
    /// Declares the pack's fields. Its single nested context, items, is filled by CustomParse.
    /// </summary>
    public class BlackMarketPackContext : ObjectContext, GameState.IParseCustom
    {
        public BlackMarketPackContext() { }
        public BlackMarketPackContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
	    {
             "type"
            ,"tag"
            ,"rootPath"
            ,"dependsOn"
            ,"proprietor"
            ,"title"
            ,"description"
	    };
        static private string[] intKeys = new string[]
	    {
	    };
        static private string[] floatKeys = new string[]
	    {
	    };
        static private string[] contextKeys = new string[]
        {
            "items"
	    };

        public override string ObjectType { get { return "blackmarketpack-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }

        /// <summary>
        /// Reads item1, itemNum1, item2, itemNum2 and so on from the raw data. Each pair is turned
        /// into a child context stored under a zero-based index in the items list.
        /// </summary>
        public void CustomParse(Dictionary<string, object> data, Dictionary<string, Func<object, object>> modifiers)
        {
            // The pack's type names both the items list and every item context created here,
            // falling back to "Unknown" when type is unset.
            string packName = GetValueOrElse("type", "Unknown");
            // Get receives a factory that supplies a new ContextList when no items context is
            // present yet.
            Context items = Get("items", () => new ContextList(packName));
            // Go through all of the keys
            for (int i = 1; data.ContainsKey("item" + i); i++)
            {
                // Scanning stops at the first missing itemN, so given item1, item2 and item4, only
                // two items are read. Each itemN also needs a matching itemNumN, or the dictionary
                // indexer throws KeyNotFoundException.
                var item = data["item" + i].ToString();
                var baseTemplate = item;
                var num = data["itemNum" + i].ToString();

                // Modifiers apply only when a child already exists at that slot, as on a re-parse.
                // They are looked up by the raw data string, and each one receives the child's
                // stored item or num value, falling back to the raw string.
                if (modifiers != null)
                {
                    // Item numbering starts at 1 in the data but at 0 in the list: item1 maps to
                    // "0", item2 to "1".
                    Context item_mod = items.Exists((i - 1).ToString()) as Context;
                    if (item_mod != null)
                    {
                        if (modifiers.ContainsKey(item))
                        {
                            item = modifiers[item](item_mod.GetValueOrElse("item", item)).ToString();
                        }
                        // The num lookup uses the raw itemNum string as the key, so a modifier
                        // applies to every item whose count text matches it.
                        if (modifiers.ContainsKey(num))
                        {
                            num = modifiers[num](item_mod.GetValueOrElse("num", num)).ToString();
                        }
                    }
                }

                // The type path uses only the text before the first comma, while the full string
                // is kept under item. For example, "ShipA,3" yields type ">!/objects.ShipA" and
                // item "ShipA,3".
                int index = item.IndexOf(',');
                if (index != -1)
                {
                    baseTemplate = item.Substring(0, index);
                }
                // An existing child at this index is reused and overwritten in place, so parsing
                // again does not add duplicate items.
                Context itemContext = items.Get((i - 1).ToString(), () => new BlackMarketItemContext(packName));
                itemContext["item"] = item;
                itemContext["type"] = ">!/objects." + baseTemplate;
                // int.Parse throws FormatException when the count text, after any modifier, is not
                // an integer.
                itemContext["num"] = int.Parse(num);
            }
        }
    }

    /// <summary>
    /// Holds one pack entry: the full item string, its parsed count under num, and a type context
    /// that CustomParse sets from the item's base template.
    /// </summary>
    public class BlackMarketItemContext : ObjectContext
    {
        public BlackMarketItemContext() { }
        public BlackMarketItemContext(string n) : base(n) { }

        static private string[] stringKeys = new string[]
	    {
             "item"
	    };
        static private string[] intKeys = new string[]
	    {
            "num"
	    };
        static private string[] floatKeys = new string[]
	    {
	    };
        static private string[] contextKeys = new string[]
        {
            "type"
	    };

        public override string ObjectType { get { return "blackmarketitem-object"; } }
        public override string[] StringKeys { get { return stringKeys; } }
        public override string[] IntKeys { get { return intKeys; } }
        public override string[] FloatKeys { get { return floatKeys; } }
        public override string[] ContextKeys { get { return contextKeys; } }
    }

}
