/*
 * Supplies the concrete node for each kind of leaf that Context.SetLeaf and TryUpdate write:
 * string, int, float, normal or constant redirect, and any other value. Each node carries its key
 * and is stored through the subclass's AddNodeValue.
 */
using Lib.Core.Data;
using Lib.Core.Logging;
using Lib.Core.Utils;

namespace Lib.Engine.GameData
{
	public abstract class ContextContainer : Context
	{
		public ContextContainer() {}
		public ContextContainer(string n) : base(n) { }

        protected override void AddConstantRedirValue(string key, string redir)
        {
            this.AddNodeValue(key, new ConstantGlobalRedirectedContextNode(key, redir));
        }

        protected override void AddRedirValue(string key, string redir)
        {
            this.AddNodeValue(key, new GlobalRedirectedContextNode(key, redir));
        }

        protected override void AddStringValue(string key, string value)
        {
            this.AddNodeValue(key, new ValueStringContextNode(key, value));
        }

        protected override void AddIntValue(string key, int value)
        {
            this.AddNodeValue(key, new ValueIntContextNode(key, value));
        }

        protected override void AddFloatValue(string key, float value)
        {
            this.AddNodeValue(key, new ValueFloatContextNode(key, value));
        }

        /// <summary>
        /// Reached for values that are not string, int or float, such as bool or double; it breaks
        /// in the debugger and logs, then still stores the value.
        /// </summary>
        protected override void AddAnyValue(string key, object value)
        {
            DebugUtils.Break("Adding any a non optimised value type for key '", key, "'");
            log.Warn("Adding any a non optimised value type for key '", key, "'");
            AddNodeValue(key, new ValueAnyContextNode(key, value));
        }
	}
}
