/*
 * Checks the Context data tree from the editor. It resets the shared root and fills it with plain
 * values, redirects (">/") and inheritance (">!/"). It then checks path lookups, bracket
 * substitution, bindings and list contexts against expected results. Binding<T> records when the
 * tree pushes a value through UpdateBind or asks for a rebind through RecreateBinds, so the
 * asserts can observe those notifications. Later steps depend on earlier writes, so reordering
 * them changes the expected values.
 */
using System.Linq;
using Lib.Core.Test;
using Lib.Engine.GameData;
using Debug=System.Diagnostics.Debug;

namespace Game.Test
{
	public class TestContext : Testing
	{
		/// <summary>
		/// The Conditional attribute removes calls to this method from builds that do not define
		/// UNITY_EDITOR.
		/// </summary>
		[System.Diagnostics.Conditional("UNITY_EDITOR")]
		public static void Test()
		{
			// Reset the context
			Context.Init();

			// Make some test data that's added to the root
			var objectsContext = Context.Root.Get("objects.OUTPOST1");
			// [health] is resolved relative to whichever context processes the string, as the
			// check against instance1 further down shows.
			Context.Root["s.STR1"] = "Building health is [health].";
			Context.Root["s.STR2"] = "Outpost";
			objectsContext["name"] = "[/s.STR2]";
			objectsContext["level"] = 1;
			objectsContext["upgradesTo"] = ">/object.OUTPOST2";
			objectsContext["test"] = 1;
			Context.Root["object.OUTPOST2.name"] = "[/s.STR2]";
			Context.Root["object.OUTPOST2.level"] = 2;
			Context.Root["object.OUTPOST2.test"] = 1;
			Context.Root["instance.1.health"] = 0.5f;
			Context.Root["instance.1.id"] = 1;
			Context.Root["instance.1.test"] = 2;
			Context.Root["instance.1.type"] = ">/objects.OUTPOST1";
			// instance.1 inherits name, level and upgradesTo from objects.OUTPOST1. That is why
			// the lookups below find keys that instance.1 never sets.
			Context.Root["instance.1._inherits"] = ">!/objects.OUTPOST1";
			Context instance1 = Context.Root.Get("instance.1");


			// Recreate Test Class for binding testing
			var testBinding = new Binding<float>("instance.1.health");

			// Some basic Tests
			Assert(0.5f, () => Context.Root["instance.1.health"]);
			// A plain read returns the inherited string unprocessed. Only Process on the next line
			// turns "[/s.STR2]" into "Outpost".
			Assert("[/s.STR2]", () => Context.Root["instance.1.name"]);
			Assert("Outpost", () => Context.Root.Process("[instance.1.name]"));
			// Path: instance.1, then the inherited upgradesTo, then the redirect to
			// object.OUTPOST2, whose level is 2.
			Assert(2, () => Context.Root["instance.1.upgradesTo.level"]);

			// Get data with array of string instead of string split by period
			string[] testKeys = new string[] { "instance", "1", "upgradesTo", "level" };
			// The array form walks the same four segments as the dotted key above it.
			Assert(2, () => Context.Root.GetData(testKeys));

			// Modify a value
			objectsContext["/instance.1.health"] = 1f;
			Assert(1f, () => Context.Root["instance.1.health"]);

			// Test Bindings
			var context1 = Context.Root.Get("instance.1");
			IBind[] binds = null;
			Context.SetContextBinds(ref binds, testBinding, context1, null, "[health]");
			// Expects the default 0 even though health is now 1. Binding alone does not push the
			// current value; only a later change does.
			Assert(0f, () => testBinding.Value);
			Assert(false, () => testBinding.RecreateCalled);
			
			objectsContext["/instance.1.health"] = 0.2f;
			Assert(0.2f, () => testBinding.Value);
			// [health] resolves against instance1, giving 0.2 from the write just above.
			Assert("Building health is 0.2.", () => instance1.Process("[/s.STR1]"));
			// The inner bracket resolves first: instance.1.id is 1, so the outer path is
			// /instance.1.name, which gives "Outpost".
			Assert("Outpost", () => instance1.Process("[/instance.[/instance.1.id].name]"));
			// type points to objects.OUTPOST1, whose test is 1. After the next line it points to
			// instance.1 itself, whose test is 2.
			Assert(1, () => (int)instance1["type.test"]);
			instance1["type"] = ">/instance.1";
			Assert(2, () => (int)instance1["type.test"]);
			Assert(">/instance.1", () => instance1.GetRawValue("type"));
			Assert(2, () => (int)instance1["type.test"]);
			// The ">!" form is stored raw, and reads through type give the same result as the
			// plain redirect.
			instance1["type"] = ">!/instance.1";
			Assert(">!/instance.1", () => instance1.GetRawValue("type"));
			Assert(2, () => (int)instance1["type.test"]);
			instance1["type"] = ">/instance.1";
			Assert(">/instance.1", () => instance1.GetRawValue("type"));
			Assert(2, () => (int)instance1["type.test"]);

			// Build data with redirect
			Context.Root["testRedir"] = string.Empty;
			// An empty string is stored as a plain value, not as a redirect.
			Assert(string.Empty, () => Context.Root.GetRawValue("testRedir"));
			Context.Root["testRedir"] = ">/instance.1";
			Assert(">/instance.1", () => Context.Root.GetRawValue("testRedir"));
			Assert(1, () => Context.Root["testRedir.id"]);
			Context.Root["testRedir"] = "No longer a redir";
			Assert("No longer a redir", () => Context.Root.GetRawValue("testRedir"));
			Context.Root["testRedir"] = ">/instance.1.type";
			// testRedir points to instance.1.type, which was itself set to ">/instance.1". The
			// lookup follows both hops and finds test = 2.
			Assert(2, () => (int)Context.Root["testRedir.test"]);

			// Test Rebinding.
			var redirBind = new Binding<float>("testRedir.test");
			IBind[] redirBinds = null;

			Context.SetContextBinds(ref redirBinds, redirBind, Context.Root, null, "[testRedir.test]");
			// Retargeting a redirect that has a binding on it triggers RecreateBinds. The new
			// target objects.OUTPOST1 has test = 1.
			Context.Root["testRedir"] = ">/objects.OUTPOST1";
			Assert(true, () => redirBind.RecreateCalled);
			Assert(1, () => (int)Context.Root["testRedir.test"]);
			redirBind.RecreateCalled = false;

			// Binding to redirects
			Context.SetContextBinds(ref redirBinds, redirBind, Context.Root, null, "[testRedir.test]");
			// Once the bind is removed, retargeting the redirect no longer reaches redirBind, so
			// the flag stays false.
			Context.RemoveContextBinds(ref redirBinds, redirBind);
			Context.Root["testRedir"] = ">/instance.1.type";
			Assert(false, () => redirBind.RecreateCalled);

			// Test ContextList 
			Context listContext = Context.Root.Get("TestList", () => new ContextList());
			listContext["0"] = "ID: 0";
			listContext["1"] = "ID: 1";
			// An empty key appends at the next free index, which is 2 here.
			listContext[string.Empty] = "ID: 2";

			Assert("ID: 0", () => (string)listContext["0"]);
			Assert("ID: 1", () => (string)listContext["1"]);
			Assert("ID: 2", () => (string)listContext["2"]);

			// Keys come back in index order.
			Assert("0,1,2", () => string.Join(",", listContext.Keys.ToArray()));

			IBind[] listBinds = null;
			var listBind = new Binding<string>("TestList.1");
			Context.SetContextBinds(ref listBinds, listBind, Context.Root, null, "[TestList.1]");
			listContext["1"] = "Replaced";
			Assert("Replaced", () => (string)listContext["1"]);
			// Overwriting an existing index updates the bound value without asking the binding to
			// recreate.
			Assert(false, () => listBind.RecreateCalled);
			Assert("Replaced", () => listBind.Value);

			listBind.RecreateCalled = false;
			listBind.Value = string.Empty;
			// Clearing index 1 shifts the later entry down, so "ID: 2" now sits at "1", and the
			// binding on that index is told to recreate.
			listContext.ClearData("1");
			Assert("ID: 2", () => (string)listContext["1"]);	// Must hit the default case since cleared
			Assert(true, () => listBind.RecreateCalled);

			// Test ContextListWithPrefix
			listContext = Context.Root.Get("TestListWithPrefix", () => new ContextListWithPrefix("TestPrefix", string.Empty));
			listContext["TestPrefix0"] = "ID: 0";
			listContext["TestPrefix1"] = "ID: 1";
			listContext[string.Empty] = "ID: 2";

			Assert("ID: 0", () => (string)listContext["TestPrefix0"]);
			Assert("ID: 1", () => (string)listContext["TestPrefix1"]);
			Assert("ID: 2", () => (string)listContext["TestPrefix2"]);

			Assert("TestPrefix0,TestPrefix1,TestPrefix2", () => string.Join(",", listContext.Keys.ToArray()));

			// Test Static Typed Contexts
			Context.Root.Get("FloatList", () => new ContextStaticFloatList("FloatList", string.Empty, 0));
			// Each typed list gets its index 0 through a root path and then an append, which must
			// land at index 1.
			TestStaticTypedContext("FloatList", 1f, 2f);

			Context.Root.Get("IntList", () => new ContextStaticIntList("IntList", string.Empty, 0));
			TestStaticTypedContext("IntList", 1, 2);

			Context.Root.Get("StringList", () => new ContextStaticStringList("StringList", string.Empty, 0));
			TestStaticTypedContext("StringList", "Test1", "Test2");

			// Resets the shared root again so test data does not stay behind for later code.
			Context.Init();
		}

		/// <summary>
		/// Writes key.0 through the root, appends testValue2 through the empty key on the list
		/// itself, and expects it at index 1.
		/// </summary>
		private static void TestStaticTypedContext(string key, object testValue1, object testValue2)
		{
			Context.Root[key + ".0"] = testValue1;
			Context context = Context.Root.Get(key);
			context[string.Empty] = testValue2;

			Assert(testValue1, () => context["0"]);
			Assert(testValue2, () => context["1"]);
		}

		/// <summary>
		/// Test double that records notifications from the context instead of updating UI.
		/// </summary>
		class Binding<T> : IBindable
		{
			public string Key;
			public T Value;
			public bool RecreateCalled = false;

			public Binding(string k)
			{
				Key = k;
				Value = default(T);
				RecreateCalled = false;
			}

			public void UpdateBind()
			{
				// Reads through the root by Key and casts to T. The cast throws if the stored
				// value has another type, such as an int for Binding<float>.
				this.Value = (T)Context.Root[Key];
			}

			public void RecreateBinds()
			{
				RecreateCalled = true;
			}
		}
	}
}
