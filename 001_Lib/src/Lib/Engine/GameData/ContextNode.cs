using System.Collections.Generic;
using Lib.Core.Data;
using Lib.Core.Logging;

namespace Lib.Engine.GameData
{
	/// <summary>
	/// One node of the data store: a context (map, list) or a value under a key. The defaults here
	/// are those of a node that holds nothing; contexts and value nodes override what they answer.
	/// </summary>
	public abstract class ContextNode : IContext, ISerializable
	{
		protected static Logger log = Log.GetLoggerForClass(typeof(ContextNode));

		/// <summary>
		/// The number of bindables held by all nodes, for debugging leaks.
		/// </summary>
		public static int ActiveBinds { get; set; }

		protected string mKey;

		public ContextNode() {}

		public ContextNode(string key)
		{
			mKey = key;
		}

		public virtual object this[string key]
		{
			get { return null; }
			set { log.Warn("Unable to set '", key, "' on a value node '", mKey, "'"); }
		}

		public virtual object Value
		{
			get { return this; }
			set { log.Warn("Unable to set a value on the context '", mKey, "'"); }
		}

		public virtual IEnumerable<string> Keys
		{
			get { yield break; }
		}

		public virtual bool TryGetValue(string key, out float value)
		{
			value = 0;
			return false;
		}

		public virtual bool TryGetValue(string key, out int value)
		{
			value = 0;
			return false;
		}

		public virtual bool TryGetValue(string key, out string value)
		{
			value = string.Empty;
			return false;
		}

		public virtual IContext Exists(string key)
		{
			return null;
		}

		public virtual IContext Exists(IEnumerable<string> keys)
		{
			return null;
		}

		public virtual ContextNode GetContextNode()
		{
			return this;
		}

		/// <summary>
		/// A value node answers with an empty context of its own: Exists finds the value, and
		/// nothing is found below it.
		/// </summary>
		public virtual Context GetContext()
		{
			return new ContextMap(mKey);
		}

		public virtual object GetRawValue(string key)
		{
			return Value;
		}

		/// <summary>
		/// Binds b to this node; returns the node that holds the bind and now stands under the key,
		/// or null when this node takes no binds.
		/// </summary>
		public virtual ContextNode Add(string key, IBindable b)
		{
			return null;
		}

		/// <summary>
		/// Tells every bindable held here that the node it was bound through is gone.
		/// </summary>
		public virtual void TriggerRebind() {}

		public virtual void Serialize(ISerializer serializer) {}

		protected virtual void AddNodeValue(string key, ContextNode val) {}
		protected virtual void AddStringValue(string key, string value) {}
		protected virtual void AddIntValue(string key, int value) {}
		protected virtual void AddFloatValue(string key, float value) {}
		protected virtual void AddAnyValue(string key, object value) {}
		protected virtual void AddRedirValue(string key, string redir) {}
		protected virtual void AddConstantRedirValue(string key, string redir) {}
	}
}
