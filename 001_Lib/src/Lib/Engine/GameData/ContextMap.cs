/*
 * Keeps context nodes in a dictionary by key and, when a key is missing and inheritance is
 * requested, asks the context under "_inherits" for it.
 */
using System;
using System.Collections.Generic;
using Lib.Core.Data;

namespace Lib.Engine.GameData
{
	public class ContextMap : ContextContainer
	{
		private Dictionary<String, ContextNode> mData = new Dictionary<string, ContextNode>();

		public ContextMap() {}

		public ContextMap(string n) : base(n) {}

		protected override void RemoveKey(string key)
		{
			if (mData.ContainsKey(key))
			{
				mData.Remove(key);
			}
		}

		protected override bool TryGetValue(string key, out ContextNode val, bool includeInherits = true)
		{
			if (mData.TryGetValue(key, out val))
			{
				return true;
			}

			ContextNode outVal;
			// The inherited lookup uses GetDataNode, which follows that context's own _inherits
			// chain and dotted keys as well.
			if (includeInherits && mData.TryGetValue("_inherits", out outVal))
			{
				Context context = outVal.GetContext();
				if (context != null)
				{
					val = context.GetDataNode(key);
					if (val != null)
					{
						return true;
					}
				}
			}
			val = null;
			return false;
		}
		
		protected override void AddNodeValue(string key, ContextNode val)
		{
			mData[key] = val;
		}

		public override IEnumerable<String> Keys
		{
			get { return mData.Keys; }
		}

		public override void Serialize(ISerializer serializer) 
		{
	        mData = serializer.SerializeDictionary<ContextNode>( mData );
		}

        /// <summary>
        /// Calls TriggerRebind on every non-null child node, and child maps pass it further down in
        /// turn.
        /// </summary>
        public override void TriggerRebind()
        {
            ContextNode.log.Warn("Triggering rebind on every item in a context map");
            foreach (ContextNode node in mData.Values)
            {
                if (node != null)
                    node.TriggerRebind();
            }
        }
	}
}
