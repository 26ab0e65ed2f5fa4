/*
 * Implements a tree of named values whose keys are split on '.', and a leading '/' restarts any
 * lookup at the shared static root. Reads never create nodes and fall back to an "_inherits" entry
 * when a key is missing; writes create missing intermediate ContextMaps, then TryUpdate changes an
 * existing node or SetLeaf adds a new one. SetContextBinds scans "[key]" placeholders and
 * registers an IBindable on the nodes they resolve to, while Process replaces the same
 * placeholders with looked-up values. Subclasses supply the storage by overriding TryGetValue,
 * AddNodeValue and RemoveKey.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lib.Core.Data;
using Lib.Core.Logging;
using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Engine.GameData
{
	/// <summary>
	/// Holds no data itself: the base TryGetValue finds nothing and RemoveKey does nothing, so
	/// ContextMap and ContextList supply storage by overriding them along with AddNodeValue.
	/// </summary>
	public abstract class Context : ContextNode
	{
        /// <summary>
        /// Process gives up only when its depth exceeds this value, so depths 0 to 10 (eleven
        /// nested expansions) run before an empty string is returned.
        /// </summary>
        private const int PROCESS_RECURSE_MAX = 10;

		public Context() {}

		protected Context(string k) : base(k) {}

		/// <summary>
		/// Shared by every context: any key starting with '/' resolves here, whatever context the
		/// call began on. The initializer gives a usable root before Init is ever called.
		/// </summary>
		protected static Context mRoot = new ContextMap("root");
		protected static Context mScratch = null;

		/// <summary>
		/// Reads go through GetData, so a missing key gives null and an empty key gives this
		/// context; writes go through SetData, which creates missing levels of a dotted key.
		/// </summary>
		public override object this[string key]
		{
			get { return GetData(key); }
			set { SetData(key, value); }
		}

		public static Context Root
		{
			get { return mRoot; }
		}

		public static Context Scratch
		{
			get
			{
				// Get creates the "scratch" map under the root if it is absent. Root is null after
				// ResetStaticDataContext, so this first access needs Init or SetRootContext to
				// have run.
				if (mScratch == null)
				{
					mScratch = Root.Get("scratch");
				}
				return mScratch;
			}
		}

		public static void Init()
		{
			log.Info("Resetting context");

			ResetStaticDataContext();

			// Create the root and scratch spaces
			mRoot = new ContextMap("root");
			mScratch = Root.Get("scratch");
		}
		
		// Set the root context and create the scratch space
		public static void SetRootContext(Context rootContext)
		{
			// Create the root and scratch spaces
			mRoot = rootContext;
			mScratch = Root.Get("scratch");
		}

        /// <summary>
        /// Walks the keys one level each through GetDataNode, following _inherits and creating
        /// nothing, and returns the final node's Value; any missing level gives null, and an empty
        /// array resolves to this context.
        /// </summary>
        public object GetData(string[] keys)
        {
            ContextNode dataNode = GetDataNode(keys);
            if (dataNode != null)
            {
                return dataNode.Value;
            }

            return null;
        }

		/// <summary>
		/// Check whether this context has a property with an existing key and if so, check if it's a float value.
		/// If so assign the value and return true, otherwise return false.
		/// </summary>
		/// <param name="key">Key value of the node to query</param>
		/// <param name="value">When successful the value will contain the float value of the node</param>
		/// <returns></returns>
		public override bool TryGetValue(string key, out float value)
		{
			value = 0;

			if (key.Length == 0)
			{
				return false;
			}

			// A leading '/' restarts the whole lookup at the shared root, e.g. "/player.hp" is
			// looked up as "player.hp" there.
			if (key.Length > 0 && key[0] == '/')
			{
				key = key.Substring(1);
				return mRoot.TryGetValue(key, out value);
			}

			// All segments but the last are walked read-only, following _inherits, and the last is
			// resolved by the typed TryGetValue of the context reached, e.g. "a.b.hp" asks a.b for
			// "hp". A missing level or a non-context node on the path returns false.
			if (key.IndexOf('.') >= 0)
			{
				string[] lookup = key.Split('.');
				ContextNode dataNode = GetDataNode(lookup.Take(lookup.Length - 1));
				if (dataNode != null && dataNode is Context)
					return (dataNode as Context).TryGetValue(lookup[lookup.Length - 1], out value);

				return false;
			}

			// For a plain key the node found here is asked for the same key through its own typed
			// TryGetValue, which decides whether it holds a float.
			ContextNode node = GetDataNode(key);
			if (node != null)
				return node.TryGetValue(key, out value);

			return false;
		}

		/// <summary>
		/// Check whether this context has a property with an existing key and if so, check if it's an integer value.
		/// If so assign the value and return true, otherwise return false.
		/// </summary>
		/// <param name="key">Key value of the node to query</param>
		/// <param name="value">When successful the value will contain the integer value of the node</param>
		/// <returns></returns>
		public override bool TryGetValue(string key, out int value)
		{
			value = 0;

			if (key.Length == 0)
			{
				return false;
			}

			if (key.Length > 0 && key[0] == '/')
			{
				key = key.Substring(1);
				return mRoot.TryGetValue(key, out value);
			}

			if (key.IndexOf('.') >= 0)
			{
				string[] lookup = key.Split('.');
				ContextNode dataNode = GetDataNode(lookup.Take(lookup.Length - 1));
				if (dataNode != null && dataNode is Context)
					return (dataNode as Context).TryGetValue(lookup[lookup.Length - 1], out value);

				return false;
			}

			ContextNode node = GetDataNode(key);
			if (node != null)
				return node.TryGetValue(key, out value);

			return false;
		}

		/// <summary>
		/// Check whether this context has a property with an existing key and if so, check if it's an string value.
		/// If so assign the value and return true, otherwise return false.
		/// </summary>
		/// <param name="key">Key value of the node to query</param>
		/// <param name="value">When successful the value will contain the string value of the node</param>
		/// <returns></returns>
		public override bool TryGetValue(string key, out string value)
		{
			value = string.Empty;

			if (key.Length == 0)
			{
				return false;
			}

			if (key.Length > 0 && key[0] == '/')
			{
				key = key.Substring(1);
				return mRoot.TryGetValue(key, out value);
			}

			if (key.IndexOf('.') >= 0)
			{
				string[] lookup = key.Split('.');
				ContextNode dataNode = GetDataNode(lookup.Take(lookup.Length - 1));
				if (dataNode != null && dataNode is Context)
					return (dataNode as Context).TryGetValue(lookup[lookup.Length - 1], out value);

				return false;
			}

			ContextNode node = GetDataNode(key);
			if (node != null)
				return node.TryGetValue(key, out value);

			return false;
		}

        /// <summary>
        /// Returns the context a key resolves to without creating anything, or null when a level is
        /// missing; a null or empty key returns this context, and lookups include _inherits.
        /// </summary>
        public override IContext Exists(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return this;
            }

            if (key[0] == '/')
            {
                key = key.Substring(1);
                return mRoot.Exists(key);
            }

            if (key.IndexOf('.') == -1)
            {
                ContextNode outVal;
                if (TryGetValue(key, out outVal))
                {
                    return outVal.GetContext();
                }
                return null;
            }

            string[] lookup = key.Split('.');
            return Exists(lookup);
        }

        /// <summary>
        /// Steps one key per level through TryGetValue with inheritance; a missing key, or a level
        /// whose GetContext is null, ends the walk with null. An empty sequence returns this
        /// context.
        /// </summary>
        public override IContext Exists(IEnumerable<string> keys)
        {
            Context context = this;
            ContextNode outVal;
            foreach (string key in keys)
            {
                if (context == null)
                    return null;

                if (context.TryGetValue(key, out outVal, true))
                {
                    context = outVal.GetContext();
                }
                else
                {
                    return null;
                }
            }

            return context;
        }

        /// <summary>
        /// Unlike the indexer and Exists, Get creates each missing level as a ContextMap and
        /// returns the context at the end, e.g. Get("ui.hud") adds "ui" and "hud" if absent.
        /// </summary>
        public Context Get(string key)
        {
            return WriteLookupGetData(key);
        }

        /// <summary>
        /// Only the last segment is built by newNode, and only if it is missing; missing
        /// intermediate levels still become ContextMaps.
        /// </summary>
        public Context Get(string key, Func<Context> newNode)
        {
            return WriteLookupGetData(key, newNode);
        }

        public Context Get(IEnumerable<string> keys)
        {
            return WriteLookupGetData(keys);
        }

        /// <summary>
        /// newNode is inserted only when the last key is missing; if the key exists, the existing
        /// context is returned and newNode is not added. An empty path returns this context
        /// untouched.
        /// </summary>
        public Context Get(IEnumerable<string> keys, Context newNode)
        {
            var path = keys.ToArray();
            if (path.Length == 0)
            {
                return this;
            }

            Context context = WriteLookupGetData(path.Take(path.Length - 1));
            return context == null ? null : WriteLookup(context, path[path.Length - 1], () => newNode);
        }

        /// <summary>
        /// Registers b on the entry under key, looking first at this context's own entries only. A
        /// redirect gets the bind, and so does the node it resolves to; a direct entry is replaced
        /// by the node Add returns. If key is absent here, or no IBind comes back, the bind is
        /// tried again in the _inherits context.
        /// </summary>
        private void Bind(string key, IBindable b, List<IBind> binds)
        {
            ContextNode outVal;
            if (TryGetValue(key, out outVal, false))
            {
                bool viaRedirect = outVal is RedirectedContextNode;
                if (outVal is RedirectedContextNode)
                {
                    ContextNode binder = (outVal as RedirectedContextNode).Add(key, b);
                    DebugUtils.Assert(binder != null && binder is IBind, "Bind: Redirect node not returning a valid IBind when binding");
                    if (binder != null && binder is IBind)
                    {
                        binds.Add((binder as IBind));
                    }
                    outVal = outVal.GetContextNode();
                }

                ContextNode binder2 = outVal.Add(key, b);

                if (!viaRedirect)
                {
                    AddNodeValue(key, binder2);
                }
                if (binder2 != null && binder2 is IBind)
                {
                    binds.Add((binder2 as IBind));
                    return;
                }
            }
            
            // Check inherits...
            if (TryGetValue("_inherits", out outVal, false))
            {
                if (outVal is RedirectedContextNode)
                {
                    ContextNode binder = (outVal as RedirectedContextNode).Add(key, b);
                    DebugUtils.Assert(binder != null && binder is IBind, "Bind: Inherits redirect node not returning a valid IBind when binding");
                    if (binder != null)
                    {
                        binds.Add((binder as IBind));
                    }
                }

                // Found and attempt to bind, if not there, nothing...
                outVal.GetContext().Bind(key, b, binds);
            }
        }

        /// <summary>
        /// Binds bind to every key named in "[key]" or "[key:format]" placeholders of value,
        /// collecting each IBind created into binds. contextPath is resolved first from
        /// parentContext, or from the root when that is null, binding each redirect or list on the
        /// way; a null or empty value binds nothing.
        /// </summary>
        private static void SetContextBindsInternal(IBindable bind, Context parentContext, string contextPath, string value, List<IBind> binds)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}

			if (parentContext == null)
			{
				parentContext = mRoot;
			}

			if (!string.IsNullOrEmpty(contextPath))
			{
				// The cast yields null when the path ends on a non-context node, which ends the
				// call below.
				parentContext = parentContext.GetDataNodeAndBind(parentContext, contextPath, bind, binds) as Context;
			}

			if (parentContext == null)
			{
				return;
			}

            // Find all entries...
			var startIndex = value.IndexOf('[');
			if (startIndex == -1 || value.IndexOf(']') == -1)
			{
				return;
			}
		
			int valueLen = value.Length;
			// Each pass handles one bracket pair and moves startIndex past its ']'; the loop stops
			// when no '[' or no ']' is left from startIndex.
			while (startIndex < valueLen)
			{
				var keyStart = value.IndexOf('[', startIndex);
				var keyEnd = value.IndexOf(']', startIndex + 1);
				if (keyStart == -1 || keyEnd == -1)
				{
					break;
				}

				// Found start but found a '[' before the next ']', restart already...
				var tryMatchInside = value.IndexOf('[', keyStart + 1);
				// Another '[' comes first, so restart just after this one and bind only the
				// innermost pair, e.g. "[[a]]" skips to index 1 on the first pass and binds "a" on
				// the second.
				if (tryMatchInside != -1 && tryMatchInside < keyEnd)
				{
					startIndex = keyStart + 1;
					continue;
				}							

				// Get the start of subscript formatter (if exists)
				var nameEnd = value.IndexOf(':', keyStart + 1, Mathf.Max(keyEnd - keyStart - 1, 0));				
			
				// Get sub context lookup if applicable...
				// Get value if exists out of this (redirect context)
				string rest = value.Substring(keyStart + 1, Mathf.Max((nameEnd == -1 ? keyEnd : nameEnd) - keyStart - 1, 0));
				// rest is the text between '[' and the first ':' inside the brackets, or ']' if
				// there is none, e.g. "[stats.hp:0]" gives "stats.hp"; the format part plays no
				// role in binding.
				string finalLookup = rest;

				Context lookup = parentContext;
				// For a dotted key each intermediate level is bound through GetDataNodeAndBind,
				// and Bind handles only the last segment.
				if (rest.Contains('.'))
				{
					string[] path = rest.Split('.');							
					finalLookup = path.Last();
					lookup = parentContext.GetDataNodeAndBind(parentContext, path.Take(path.Length - 1), bind, binds) as Context;
				}

				if (lookup != null)
				{
					// Set bind with redir...
					lookup.Bind(finalLookup, bind, binds);

					// Check it's inner format..
					var inner = lookup[finalLookup];
					// A string value that holds placeholders itself has those bound too, resolved
					// from parentContext rather than from lookup.
					if (inner is string)
                    {
                        string innerString = (string)inner;
                        if (innerString.IndexOf('[') > -1)
                        {
                            SetContextBindsInternal(bind, parentContext, null, innerString, binds);
                        }
                    }
				}

				startIndex = keyEnd + 1;
			}
		}

        /// <summary>
        /// Replaces every bind held for bind: existing ones are released, then the scan runs again.
        /// On return binds is either null, when nothing was bound, or a non-empty array.
        /// </summary>
        public static void SetContextBinds(ref IBind[] binds, IBindable bind, Context parentContext, string contextPath, string value)
        {
            {
                if (binds != null)
                {
                    RemoveContextBinds(ref binds, bind);
                }

                List<IBind> newBinds = new List<IBind>();
                SetContextBindsInternal(bind, parentContext, contextPath, value, newBinds);
                if (newBinds.Count > 0)
                {
                    binds = newBinds.ToArray();
                }
            }
        }

        /// <summary>
        /// Releases bind from each IBind in the array and nulls the caller's reference, so a second
        /// call does nothing.
        /// </summary>
        public static void RemoveContextBinds(ref IBind[] binds, IBindable bind)
        {
            if (binds == null)
            {
                return;
            }

            var bindCount = binds.Length;
            for (int i = 0; i < bindCount; ++i)
            {
                binds[i].RemoveBind(bind);
            }
            binds = null;
        }

		/// <summary>
		/// Formats text using this context to look up placeholders
		/// </summary>
		public string Process(string value)
		{
			return Process(this, value, 0);
		}

        /// <summary>
        /// Replaces each "[key]" or "[key:format]" in one left-to-right pass with the value the
        /// context's indexer gives, so keys may be dotted, start with '/', or come through
        /// _inherits. Values that contain '[' are expanded first at one level deeper, and the same
        /// depth counter covers the re-run pass at the end.
        /// </summary>
        private static string Process(Context context, string value, int recurseDepth)
		{
            if (recurseDepth > PROCESS_RECURSE_MAX)
            {
                log.Info("Process has recursed too many times, current string: ", value);
                log.Remote("CRITICAL.Context.Process", "Process(...) has recursively called itself more than ", PROCESS_RECURSE_MAX, " times. (see log for more info)");
                return string.Empty;
            }

			var startIndex = value.IndexOf('[');
			if (startIndex == -1 || value.IndexOf(']') == -1)
			{
				return value;
			}

            bool foundInvalidFormatter = false;

            // Single pass to find and replace all key/values
			int valueLen = value.Length;
			// Starts with the text before the first '[', sized for the input, e.g. "HP: [hp]"
			// starts as "HP: " and with hp = 5 ends as "HP: 5".
			StringBuilder newValue = new StringBuilder(value, 0, startIndex, valueLen);
			while (startIndex < valueLen)
			{
                var keyStart = value.IndexOf('[', startIndex);
				var keyEnd = value.IndexOf(']', startIndex + 1);
				if (keyStart == -1 || keyEnd == -1)
				{
					newValue.Append(value, startIndex, valueLen - startIndex);
					break;
				}

                newValue.Append(value, startIndex, Mathf.Max(keyStart - startIndex, 0));

                // Found start but found a '[' before the next ']', restart already...
                var tryMatchInside = value.IndexOf('[', keyStart + 1);
                if (tryMatchInside != -1 && tryMatchInside < keyEnd)
                {
                    // Keep the outer '[' as text and retry from the next character, so only the
                    // innermost pair is replaced; its matching ']' is copied later as text.
                    newValue.Append('[');
                    startIndex = keyStart + 1;
                    continue;
                }

				// Set the start of subscript formatter (if exists)
				var nameEnd = value.IndexOf(':', keyStart + 1, Mathf.Max(keyEnd - keyStart - 1, 0));

				// Get sub context lookup if applicable...
				// Get value if exists out of this (redirect context)
				string lookupString = value.Substring(keyStart + 1, Mathf.Max((nameEnd == -1 ? keyEnd : nameEnd) - keyStart - 1, 0));
                var val = context == null ? null : context[lookupString];

                // The text after ':' is a default only when the lookup fails; when the lookup
                // succeeds, the same text is the format handed to ProcessTextFormat.
                if (val == null && nameEnd != -1)
                {
                    val = StringUtil.ExtractDefaultValue(value.Substring(nameEnd + 1, Mathf.Max(keyEnd - nameEnd - 1, 0)));
                }

                if (val != null)
                {
                    string valString = val.ToString();
                    // Nested placeholders in the value are expanded before the format is applied,
                    // so the format sees the final text.
                    if (valString.IndexOf('[') > -1)
                    {
                        valString = Process(context, valString, recurseDepth + 1);
                    }

                    if (nameEnd != -1)
                    {
                        newValue.Append(StringUtil.ProcessTextFormat(valString, value.Substring(nameEnd + 1, Mathf.Max(keyEnd - nameEnd - 1, 0))));
                    }
                    else
                    {
                        newValue.Append(valString);
                    }
                }
                else
                {
                    // A failed lookup leaves one space and marks the result so the re-run pass
                    // below is skipped.
                    newValue.Append(' ');
                    foundInvalidFormatter = true;
                }

                startIndex = keyEnd + 1;
			}

			var result = newValue.ToString();

            // If every lookup succeeded but placeholders remain, process once more in case a replaced value introduced new lookups.
			if (!foundInvalidFormatter && result.IndexOf('[') > -1 && result.LastIndexOf(']') > result.IndexOf('['))
			{
                // e.g. with ptr = "hp" and hp = 5, "[[ptr]]" becomes "[hp]" on the first pass and
                // "5" on this one.
                return Process(context, result, recurseDepth + 1);
			}

			return result;
		}

		public override ContextNode GetContextNode()
		{
			return this;
		}

		public override Context GetContext()
		{
			return this;
		}

		/// <summary>
		/// Removes a key without creating anything: '/' restarts at the root, and a dotted key's
		/// parent is reached by read-only steps that follow _inherits, so the removal can land in
		/// an inherited context. A missing level makes the call do nothing.
		/// </summary>
		public void ClearData(string key)
		{
			if (key.Length == 0)
			{
				return;
			}

			if (key[0] == '/')
			{
				key = key.Substring(1);
				mRoot.ClearData(key);
				return;
			}

			if (key.IndexOf('.') == -1)
			{
				// What a missing key does is up to the subclass: the base does nothing, ContextMap
				// ignores it and ContextList logs an error.
				RemoveKey(key);
			}
			else
			{
				string[] lookup = key.Split('.');
				ContextNode context = this;
				int len = lookup.Length;
 				for (int i = 0; context != null && i < len - 1; ++i)
				{
					context = ReadLookup(context, lookup[i]);
				}
				if (context != null && context is Context)
				{
					string final = lookup[len - 1];

					var contextObj = context as Context;
					contextObj.RemoveKey(final);
				}
			}
		}

        /// <summary>
        /// Read path behind the indexer: an empty key returns this context and '/' restarts at the
        /// root. For a dotted key the parent is walked and the last segment is read through that
        /// node's own indexer, which for a context comes back here.
        /// </summary>
        protected object GetData(string key)
        {
            if (key.Length == 0)
            {
                return this;
            }

            if (key.Length > 0 && key[0] == '/')
            {
                key = key.Substring(1);
                return mRoot.GetData(key);
            }

            if (key.IndexOf('.') >= 0)
            {
                string[] lookup = key.Split('.');
                ContextNode node = GetDataNode(lookup.Take(lookup.Length - 1));
                if (node != null)
                {
                    return node[lookup[lookup.Length - 1]];
                }

                return null;
            }

            ContextNode value = GetDataNode(key);
            if (value != null)
            {
                return value.Value;
            }

            return null;
        }

        /// <summary>
        /// Resolves keys like GetData but asks the node found for GetRawValue instead of Value; a
        /// plain key not found through TryGetValue falls back to the indexer.
        /// </summary>
        public override object GetRawValue(string key)
        {
            if (key.Length == 0)
            {
                return this;
            }

            if (key.Length > 0 && key[0] == '/')
            {
                key = key.Substring(1);
                return mRoot.GetRawValue(key);
            }

            if (key.IndexOf('.') >= 0)
            {
                string[] lookup = key.Split('.');
                ContextNode node = GetDataNode(lookup.Take(lookup.Length - 1));
                if (node != null)
                {
                    return node.GetRawValue(lookup[lookup.Length - 1]);
                }

                return null;
            }

            ContextNode outVal;
            if (TryGetValue(key, out outVal, true))
            {
                return outVal.GetRawValue(string.Empty);
            }
            return this[key];
        }

        /// <summary>
        /// Read-only: resolves a key to its node, following _inherits at each level, and returns
        /// null when any level is missing; a leading '/' is handled by ReadLookup on the first
        /// segment.
        /// </summary>
        public ContextNode GetDataNode(string key)
		{
			if (key.IndexOf('.') == -1)
			{
				return ReadLookup(this, key);
			}
			else
			{
				string[] lookup = key.Split('.');
				return GetDataNode(lookup);
			}
		}

		private ContextNode GetDataNode(IEnumerable<string> keys)
		{
			ContextNode context = this;
			foreach (string key in keys)
			{
				if (context != null)
				{
					context = ReadLookup(context, key);
				}
			}

			return context;
		}
        
        /// <summary>
        /// Resolves one path segment while binding: a redirect or ContextList found there has bind
        /// registered on it, and the walk moves on to the node it resolves to. A key that is not
        /// found returns the starting context, not null, so the caller carries on from there.
        /// </summary>
        private ContextNode GetDataNodeAndBind(Context parentContext, string contextPath, IBindable bind, List<IBind> binds)
        {
            if (contextPath.Contains('.'))
            {
                var split = contextPath.Split('.');
                return GetDataNodeAndBind(parentContext, split, bind, binds);
            }
            else if (contextPath.Length == 0)
            {
                return parentContext;
            }
            else
            {
                ContextNode context = parentContext;
                if (contextPath[0] == '/')
                {
                    contextPath = contextPath.Substring(1);
                    context = Context.mRoot;

                    if (contextPath.Length == 0)
                    {
                        return context;
                    }
                }

                var currentContext = context as Context;
                if (currentContext == null)
                {
                    log.Error("key lookup [", contextPath, "] on non-context");
                    return null;
                }

                ContextNode outVal;
                if (currentContext.TryGetValue(contextPath, out outVal, true))
                {
                    if (outVal is RedirectedContextNode)
                    {
                        ContextNode binder = (outVal as RedirectedContextNode).Add(contextPath, bind);
                        DebugUtils.Assert(binder != null && binder is IBind, "GetDataNodeAndBind: Redirect node not returning a valid IBind when binding");
                        if (binder != null)
                        {
                            binds.Add((binder as IBind));
                        }
                    }
                    else if (outVal is ContextList)
                    {
                        ContextNode binder = (outVal as ContextList).Add(contextPath, bind);
                        if (binder != null && binder is IBind)
                        {
                            binds.Add((binder as IBind));
                        }                        
                    }

                    context = outVal.GetContextNode();
                }
                
                return context;
            }
        }

        private ContextNode GetDataNodeAndBind(Context parentContext, IEnumerable<string> keys, IBindable bind, List<IBind> binds)
        {
            ContextNode context = parentContext;
            foreach (string path in keys)
            {
                var currentContext = context as Context;
                if (currentContext == null)
                {
                    log.Error("key lookup [", path, "] on non-context");
                    context = null;
                    break;
                }

                context = GetDataNodeAndBind(currentContext, path, bind, binds);
                if (context == null)
                {
                    break;
                }
            }
            return context;
        }

		/// <summary>
		/// Write path behind the indexer. An empty key acts only on a ContextList, where TryUpdate
		/// fails and SetLeaf appends, so list[""] = x adds x at the end. Other keys reach their
		/// parent, creating missing levels, then update the existing node or add a leaf.
		/// </summary>
		private void SetData(string key, object value)
		{
			if (key.Length == 0)
			{
                if (this is ContextList && !TryUpdate(key, value))
                {
                    SetLeaf(key, value);
                }
				return;
			}

			if (key[0] == '/')
			{
				mRoot.SetData(key.Substring(1), value);
				return;
			}

			string final = key;
			Context context = this;
			if (key.IndexOf('.') != -1)
			{
				string[] lookup = key.Split('.');
                int len = lookup.Length;
                // Missing levels become new ContextMaps, e.g. root["a.b.c"] = 5 creates a and b if
                // absent and then stores 5 under c as an int node.
                for (int i = 0; context != null && i < len - 1; ++i)
				{
					context = WriteLookup(context, lookup[i]);
				}

                final = lookup[len - 1];
			}

            if (context == null)
            {
                return;
            }

            if (!context.TryUpdate(final, value))
            {
                context.SetLeaf(final, value);
            }
		}

		/// <summary>
		/// Picks the node type from value's runtime type: a string is checked for a redirect marker
		/// and otherwise interned, int and float get their own nodes, and anything else, bool and
		/// double included, goes to AddAnyValue.
		/// </summary>
		protected virtual void SetLeaf(string property, object value)
		{
			string valueString = value as string;
			if (valueString != null)
			{
				RedirectedContextNode.RedirectionType type = RedirectedContextNode.IsRedirectString(valueString);
				switch (type)
				{
					// The target is stored without its marker: two leading characters are dropped
					// for a global redirect, three for a constant one.
					case RedirectedContextNode.RedirectionType.GlobalRedirect: this.AddRedirValue(property, valueString.Substring(2)); break;
					case RedirectedContextNode.RedirectionType.ConstantGlobalRedirect: this.AddConstantRedirValue(property, valueString.Substring(3)); break;
					default: this.AddStringValue(property, string.Intern(valueString)); break;
				}
			}
			else if (value is int)
			{
				int intVal = (int)value;
                AddIntValue(property, intVal);
			}
			else if (value is float)
			{
				float floatVal = (float)value;
                AddFloatValue(property, floatVal);
            }
			else
			{
                AddAnyValue(property, value);
			}
		}

		/// <summary>
		/// Returns false only when no node exists under property, counting _inherits, which leaves
		/// SetLeaf to add one. A string that turns a plain string or context into a redirect, a
		/// redirect into a plain string, or a normal redirect into a constant one or back, replaces
		/// the node and calls TriggerRebind on the old one. Otherwise the existing node's Value is
		/// set; for a key found only through _inherits, that is the inherited node.
		/// </summary>
		protected virtual bool TryUpdate(string property, object value)
		{
			ContextNode outVal;
			if (TryGetValue(property, out outVal, true) && outVal != null)
			{
				if (value is string)
				{
					string valStr = (string)value;
					RedirectedContextNode.RedirectionType type = RedirectedContextNode.IsRedirectString(valStr);
					if(outVal is ConstantGlobalRedirectedContextNode && type == RedirectedContextNode.RedirectionType.GlobalRedirect)
					{
						ContextNode.log.Warn("Changing property '", property, "' from Constant Redirect (", outVal.GetRawValue(property), ") to Normal Redirect (", value, ")");
						AddRedirValue(property, valStr);
						outVal.TriggerRebind();
					}
					else if(outVal is GlobalRedirectedContextNode && type == RedirectedContextNode.RedirectionType.ConstantGlobalRedirect)
					{
						ContextNode.log.Warn("Changing property '", property, "' from Normal Redirect (", outVal.GetRawValue(property), ") to Constant Redirect (", value, ")");
						AddConstantRedirValue(property, valStr);
						outVal.TriggerRebind();
					}
					else if ((outVal is ValueStringContextNode || outVal is BoundStringContextNode) && type != RedirectedContextNode.RedirectionType.None)
					{
						ContextNode.log.Warn("Changing property '", property, "' from a string context node to a redirect. Original: ", outVal.GetRawValue(property), ", New: ", value);
						if (type == RedirectedContextNode.RedirectionType.GlobalRedirect)
						{
							AddRedirValue(property, valStr);
						}
						else
						{
							DebugUtils.Assert(type == RedirectedContextNode.RedirectionType.ConstantGlobalRedirect, "Redirect is invalid: ", valStr);
							AddConstantRedirValue(property, valStr);
						}
						outVal.TriggerRebind();
					}
					else if (outVal is RedirectedContextNode && type == RedirectedContextNode.RedirectionType.None)
					{
						ContextNode.log.Warn("Changing property '", property, "' from a redirect to a string. Original: ", outVal.GetRawValue(property), ", New: ", value);
						AddStringValue(property, valStr);
						outVal.TriggerRebind();
					}
					else if (outVal is Context && type != RedirectedContextNode.RedirectionType.None)
					{
						ContextNode.log.Error("Changing property '", property, "' from a ", outVal.GetType().Name, " to a redirect to the following context: ", value, " (some binds may not update correctly)");
						if (type == RedirectedContextNode.RedirectionType.GlobalRedirect)
						{
							AddRedirValue(property, valStr);
						}
						else
						{
							DebugUtils.Assert(type == RedirectedContextNode.RedirectionType.ConstantGlobalRedirect, "Redirect is invalid: ", valStr);
							AddConstantRedirValue(property, valStr);
						}
						outVal.TriggerRebind();
					}
					else
					{
                        outVal.Value = value;
					}
				}
				else
				{
					// Non-string values never replace a node; e.g. an int written over a string
					// node goes to that node's Value setter.
					outVal.Value = value;
				}
				return true;
			}

            return false;
		}

		/// <summary>
		/// Looks up a child context, creating a new map for it when it doesn't exist yet
		/// </summary>
		/// <param name="context">Current context</param>
		/// <param name="key">Data key</param>
		/// <returns>The existing or newly created child context</returns>
		private Context WriteLookup(Context context, string key)
		{
			key = string.Intern(key);
			ContextNode val;
			// The lookup follows _inherits, so an inherited child context is returned and written
			// into rather than shadowed by a new map.
			if (!context.TryGetValue(key, out val))
			{
				var unboundVal = new ContextMap(key);
				context.AddNodeValue(key, unboundVal);
				return unboundVal;
			}

			return val.GetContext();
		}

        private Context WriteLookup(Context context, string key, Func<Context> newNode)
        {
            key = string.Intern(key);
            ContextNode val;
            if (!context.TryGetValue(key, out val))
            {
                var unboundVal = newNode();
                context.AddNodeValue(key, unboundVal);
                return unboundVal;
            }

            return val.GetContext();
        }

		private Context WriteLookupGetData(string key)
		{
			if (key.Length == 0)
			{
				return this;
			}

			if (key[0] == '/')
			{
				return mRoot.WriteLookupGetData(key.Substring(1));
			}

			if (key.IndexOf('.') == -1)
			{
				return WriteLookup(this, key);
			}
			else
			{
				string[] lookup = key.Split('.');
				return WriteLookupGetData(lookup);
			}
		}

        /// <summary>
        /// Intermediate levels are created as plain ContextMaps and only the last segment goes
        /// through newNode, e.g. "a.b" with newNode making a ContextList yields map a holding list
        /// b.
        /// </summary>
        private Context WriteLookupGetData(string key, Func<Context> newNode)
        {
            if (key == string.Empty)
            {
                return this;
            }

            if (key.Length > 0 && key[0] == '/')
            {
                return mRoot.WriteLookupGetData(key.Substring(1), newNode);
            }

            string[] lookup = key.Split('.');
            int len = lookup.Length;
            if (len > 1)
            {
                Context context = WriteLookupGetData(lookup.Take(len - 1));
                return context.WriteLookupGetData(lookup[len - 1], newNode);
            }

            return WriteLookupGetData(lookup, newNode);
        }

        private Context WriteLookupGetData(IEnumerable<string> lookup, Func<Context> newNode)
        {
            Context context = this;
            foreach (string key in lookup)
            {
                if (context != null)
                {
                    context = WriteLookup(context, key, newNode);
                }
            }

            return context;
        }

		private Context WriteLookupGetData(IEnumerable<string> lookup)
		{
			Context context = this;
			foreach (string key in lookup)
			{
				if (context != null)
				{
					context = WriteLookup(context, key);
				}
			}

			return context;
		}

		/// <summary>
		/// One read step that never creates nodes: a found entry continues at the node it resolves
		/// to, and a missing one is retried in the _inherits context recursively, so a chain of
		/// inherited contexts is searched. On a non-context node it logs an error and returns that
		/// node.
		/// </summary>
		private ContextNode ReadLookup(ContextNode context, string key)
		{
            if (key.Length == 0)
            {
                return this;
            }

            if (key[0] == '/')
            {
                return ReadLookup(Context.mRoot, key.Substring(1)) as Context;
            }
			var contextObj = context as Context;
			if (contextObj == null)
			{
				log.Error("key lookup [", key, "] on non-context");
				return context;
			}

			ContextNode outVal;
			if (contextObj.TryGetValue(key, out outVal, true))
			{
				return outVal.GetContextNode();
			}

            // Check inherits...
            if (contextObj.TryGetValue("_inherits", out outVal, true))
            {
                // Found and attempt to return, if not there, nothing...
                return ReadLookup(outVal.GetContext(), key);
            }

			return null;
		}

		protected virtual void RemoveKey(string key) { }

		protected virtual bool TryGetValue(string key, out ContextNode val, bool includeInherits = true)
		{
			val = null;
			return false;
		}
		
		/// <summary>
		/// Copies the public fields that GetFields() returns, static ones included, into this
		/// context by name. float, int and string are stored as they are, bool as 1 or 0 so it
		/// lands in an int node, and any other value becomes a child context filled the same way,
		/// e.g. a field stats with public int hp yields stats.hp. Null values are skipped, leaving
		/// any existing entry.
		/// </summary>
		public void WriteTypeReflected(object data)
		{
			if (data == null)
			{
				log.Warn("Unable to write reflected data for a null object");
				return;
			}

            // Get the type, then loop through each field in it's and add the fields to the context...
            var fields = data.GetType().GetFields();
            foreach (var field in fields)
            {
                var name = field.Name;
                var val = field.GetValue(data);

                if (val == null || string.IsNullOrEmpty(name))
                    continue;

                if (val is float || val is int || val is string)
                {
                    this[name] = val;
                }
                else if (val is bool)
                {
                    this[name] = (bool)val ? 1 : 0;
                }
                else
                {
                    Get(name).WriteTypeReflected(val);
                }
            }
        }

        // Only used when the context is being shutdown/reloaded forcefully
        public static void ResetStaticDataContext()
        {
            // Clean out the statics as these can be reinitialized otherwise subsequent calls assume the contexts are the same and don't recreate them
            mRoot = null;
            mScratch = null;            
        }
    }
}
