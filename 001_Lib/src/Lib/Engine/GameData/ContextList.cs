/*
 * Stores context nodes in an ordered list addressed by decimal index strings, so "0" is the first
 * entry, and acts as the IBind for bindables registered on the list as a whole. Removing an entry
 * calls TriggerRebind on the list, and replacing one calls it on the old entry, so bindables
 * rebuild their binds. ContextListWithPrefix adds a fixed text prefix that every key must carry
 * and that is stripped before the index is parsed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lib.Core.Data;
using Lib.Core.Logging;
using Lib.Core.Utils;

namespace Lib.Engine.GameData
{
	public class ContextList : ContextContainer, IBind
	{
        /// <summary>
        /// Bindables registered through Add, each held once; null until the first Add and again
        /// after TriggerRebind, with ContextNode.ActiveBinds kept in step with its count.
        /// </summary>
        private List<IBindable> mBinds;

        protected List<ContextNode> mData;
		
		public ContextList()
		{
			mData = new List<ContextNode>();
		}

		public ContextList(string n) : base(n)
		{
			mData = new List<ContextNode>();
		}

		public ContextList(int initialSize, string n) : base(n)
		{
			mData = new List<ContextNode>(initialSize);
		}
		
		protected override void RemoveKey(string key)
		{
			int indexKey;
			if (int.TryParse(key, out indexKey) && indexKey >= 0 && indexKey < mData.Count)
			{
				// Later entries shift down one index, so TriggerRebind hands every bindable
				// registered on the list to RecreateBinds.
				mData.RemoveAt(indexKey);
				TriggerRebind();
			}
			else
			{
                log.Error("ContextList: Unable to find index: ", key);
			}
		}

		/// <summary>
		/// Only in-range indexes match; includeInherits is ignored, so a list has no _inherits
		/// lookup of its own.
		/// </summary>
		protected override bool TryGetValue(string key, out ContextNode val, bool includeInherits = true)
		{
			int indexKey;
			if (int.TryParse(key, out indexKey) && indexKey >= 0 && indexKey < mData.Count)
			{
				val = mData[indexKey];
				return true;
			}

			val = null;
			return false;
		}
		
		protected override void AddNodeValue(string key, ContextNode node)
		{
			if (string.IsNullOrEmpty(key))
			{
				mData.Add(node);
				return;
			}

			// A non-numeric key makes int.Parse throw. With 3 entries, "3" or any negative index
			// appends, "1" replaces the second entry and calls TriggerRebind on the old one, and
			// "5" logs an error and stores nothing.
			int indexKey = int.Parse(key);
			if (indexKey < 0 || indexKey == mData.Count)
			{
				// Invalid index or key is the same, just insert...
				mData.Add(node);
			}
			else if (indexKey < mData.Count)
			{
				ContextNode removeNode = mData[indexKey];
				mData[indexKey] = node;
				removeNode.TriggerRebind();
			}
			else
            {
                log.Error("Failed to insert at index ", key, ", Current length: ", mData.Count);
                DebugUtils.Break("ContextList: Index cannot be greater then current length");
			}
		}
		
		public override IEnumerable<String> Keys
		{
			get
			{
				for (int i = 0; i < mData.Count; ++i)
				{
					yield return i.ToString();
				}
			}
		}

		public override void Serialize(ISerializer serializer) 
		{
	        mData = serializer.SerializeList<ContextNode>( mData );
		}

        public void RemoveBind(IBindable bindable)
        {
            if (mBinds != null && mBinds.Contains(bindable))
            {
                --ContextNode.ActiveBinds;
                mBinds.Remove(bindable);
            }
        }

        /// <summary>
        /// Returns the list itself as the IBind; a bindable already registered is not counted twice
        /// in ActiveBinds.
        /// </summary>
        public override ContextNode Add(string k, IBindable b)
        {
            if (mBinds == null)
            {
                mBinds = new List<IBindable>();
            }

            if (!mBinds.Contains(b))
            {
                ++ContextNode.ActiveBinds;
                mBinds.Add(b);
            }

            return this;
        }

        /// <summary>
        /// The list is detached before the loop, so an Add made while RecreateBinds runs goes into
        /// a new list instead of the one being enumerated.
        /// </summary>
        public override void TriggerRebind()
        {
            if (mBinds != null)
            {
                List<IBindable> old = mBinds;
                mBinds = null;
                foreach (IBindable bindable in old)
                {
                    --ContextNode.ActiveBinds;
                    bindable.RecreateBinds();
                }
            }
        }
	}

	public class ContextListWithPrefix : ContextList
	{
		private string mPrefix = string.Empty;

		public ContextListWithPrefix() {}

		public ContextListWithPrefix(string prefix, string n) : base(n) 
		{
			mPrefix = prefix;
		}

		public ContextListWithPrefix(string prefix, int initialSize, string n) : base(initialSize, n)
		{
			mPrefix = prefix;
		}

		protected override void RemoveKey(string key)
		{
			// Keys without the prefix are ignored, e.g. with prefix "slot", "slot2" removes index
			// 2 and "x2" does nothing.
			if (key.StartsWith(mPrefix))
			{
				base.RemoveKey(key.Substring(mPrefix.Length));
			}
		}

		protected override bool TryGetValue(string key, out ContextNode val, bool includeInherits = true)
		{
			if (key.StartsWith(mPrefix))
			{
				return base.TryGetValue(key.Substring(mPrefix.Length), out val, includeInherits);
			}

			val = null;
			return false;
		}
		
		protected override void AddNodeValue(string key, ContextNode node)
		{
			if (string.IsNullOrEmpty(key))
			{
				base.AddNodeValue(key, node);
				return;
			}

			if (key.StartsWith(mPrefix))
			{
				base.AddNodeValue(key.Substring(mPrefix.Length), node);
			}
			else
			{
                log.Error("Invalid context key for ContextListWithPrefix '", key, "', Key must start with '", mPrefix, "'");
                DebugUtils.Break("Invalid context key for ContextListWithPrefix (See log for more info)");
			}
		}

		public override IEnumerable<String> Keys
		{
			get
			{
				// One builder is reused and cut back to the prefix after each yield, e.g. prefix
				// "slot" yields "slot0", "slot1".
				StringBuilder builder = new StringBuilder(mPrefix);

				int len = builder.Length;
				for (int i = 0; i < mData.Count; ++i)
				{
					yield return builder.Append(i).ToString();
                    builder.Length = len;
				}
			}
		}

		public override void Serialize(ISerializer serializer) 
		{
			base.Serialize(serializer);
	        mPrefix = serializer.SerializeString( mPrefix );
		}
	}

}
