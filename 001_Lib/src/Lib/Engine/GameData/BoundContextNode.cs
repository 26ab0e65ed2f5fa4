using System.Collections.Generic;

namespace Lib.Engine.GameData
{
	/// <summary>
	/// A node that holds the bindables bound to it: they are updated when its value changes and
	/// told to rebind when the node is replaced or retargeted.
	/// </summary>
	public abstract class BoundContextNode : ContextNode, IBind
	{
		private List<IBindable> mBinds;

		protected BoundContextNode(string key) : base(key) {}

		public override ContextNode Add(string key, IBindable b)
		{
			if (mBinds == null)
			{
				mBinds = new List<IBindable>();
			}
			if (!mBinds.Contains(b))
			{
				++ActiveBinds;
				mBinds.Add(b);
			}
			return this;
		}

		public void RemoveBind(IBindable bindable)
		{
			if (mBinds != null && mBinds.Remove(bindable))
			{
				--ActiveBinds;
			}
		}

		/// <summary>
		/// The list is detached before notifying, so bindables that rebind register anew.
		/// </summary>
		public override void TriggerRebind()
		{
			if (mBinds != null)
			{
				List<IBindable> old = mBinds;
				mBinds = null;
				foreach (IBindable bindable in old)
				{
					--ActiveBinds;
					bindable.RecreateBinds();
				}
			}
		}

		protected void UpdateBinds()
		{
			if (mBinds != null)
			{
				foreach (IBindable bindable in mBinds.ToArray())
				{
					bindable.UpdateBind();
				}
			}
		}
	}
}
