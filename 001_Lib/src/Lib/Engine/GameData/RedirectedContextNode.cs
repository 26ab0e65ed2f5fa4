using System.Collections.Generic;

namespace Lib.Engine.GameData
{
	/// <summary>
	/// A node that stands for another node of the store, named by a path from the root: ">/path"
	/// redirects, ">!/path" redirects constantly. Reads go through to the node at the path as it
	/// is when read; bindables bound through the redirect are told to rebind when it is retargeted.
	/// </summary>
	public abstract class RedirectedContextNode : BoundContextNode
	{
		public enum RedirectionType
		{
			None,
			GlobalRedirect,
			ConstantGlobalRedirect
		}

		private const string GLOBAL_REDIRECT = ">/";
		private const string CONSTANT_GLOBAL_REDIRECT = ">!/";

		private string mRedir;

		protected RedirectedContextNode(string key, string redir) : base(key)
		{
			SetRedir(redir);
		}

		public static RedirectionType IsRedirectString(string value)
		{
			if (value.StartsWith(CONSTANT_GLOBAL_REDIRECT))
			{
				return RedirectionType.ConstantGlobalRedirect;
			}
			if (value.StartsWith(GLOBAL_REDIRECT))
			{
				return RedirectionType.GlobalRedirect;
			}
			return RedirectionType.None;
		}

		protected abstract string Marker { get; }

		private void SetRedir(string redir)
		{
			// The path is kept without its marker, whether it came stripped or whole.
			switch (IsRedirectString(redir))
			{
				case RedirectionType.GlobalRedirect: redir = redir.Substring(GLOBAL_REDIRECT.Length); break;
				case RedirectionType.ConstantGlobalRedirect: redir = redir.Substring(CONSTANT_GLOBAL_REDIRECT.Length); break;
			}
			mRedir = redir;
		}

		private ContextNode Target
		{
			get { return Context.Root == null ? null : Context.Root.GetDataNode(mRedir); }
		}

		public override object this[string key]
		{
			get { ContextNode target = Target; return target == null ? null : target[key]; }
			set { ContextNode target = Target; if (target != null) target[key] = value; }
		}

		/// <summary>
		/// Reads the value at the path; a redirect string retargets the node, any other value is
		/// written to the node at the path.
		/// </summary>
		public override object Value
		{
			get { ContextNode target = Target; return target == null ? null : target.Value; }
			set
			{
				string valueString = value as string;
				if (valueString != null && IsRedirectString(valueString) != RedirectionType.None)
				{
					SetRedir(valueString);
					TriggerRebind();
					return;
				}
				ContextNode target = Target;
				if (target != null)
				{
					target.Value = value;
				}
			}
		}

		public override IEnumerable<string> Keys
		{
			get { ContextNode target = Target; return target == null ? new string[0] : target.Keys; }
		}

		public override bool TryGetValue(string key, out float value)
		{
			ContextNode target = Target;
			value = 0;
			return target != null && target.TryGetValue(key, out value);
		}

		public override bool TryGetValue(string key, out int value)
		{
			ContextNode target = Target;
			value = 0;
			return target != null && target.TryGetValue(key, out value);
		}

		public override bool TryGetValue(string key, out string value)
		{
			ContextNode target = Target;
			value = string.Empty;
			return target != null && target.TryGetValue(key, out value);
		}

		public override IContext Exists(string key)
		{
			ContextNode target = Target;
			return target == null ? null : target.Exists(key);
		}

		public override ContextNode GetContextNode()
		{
			return Target;
		}

		public override Context GetContext()
		{
			ContextNode target = Target;
			return target == null ? null : target.GetContext();
		}

		/// <summary>
		/// The redirect itself, with its marker, as it was written.
		/// </summary>
		public override object GetRawValue(string key)
		{
			return Marker + mRedir;
		}
	}
}
