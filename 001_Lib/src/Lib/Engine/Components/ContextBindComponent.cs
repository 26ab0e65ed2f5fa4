namespace Lib.Engine.Components
{
	using UnityEngine;
	using Lib.Engine.GameData;

	/// <summary>
	/// A component that shows values of the data store: its GetBindString template is bound to the
	/// context that the nearest ContextPathComponent (on itself or a parent) names, or to the root,
	/// and UpdateValue runs with that context on start, on enable and whenever a bound value
	/// changes. The binds are let go while disabled and on destroy.
	/// </summary>
	public abstract class ContextBindComponent : MonoBehaviour, IBindable
	{
		private IBind[] mBinds;
		private Context mContext;
		private ContextPathComponent mPathComponent;
		private bool mStarted;

		public abstract string GetBindString();

		protected abstract void UpdateValue(Context context);

		/// <summary>
		/// Binds anew from the path and the bind string as they are now, then updates the value.
		/// </summary>
		public void ForceFullRebind()
		{
			string path = mPathComponent != null ? mPathComponent.FullContextPath : string.Empty;
			mContext = Context.Root.Get(path);
			Context.SetContextBinds(ref mBinds, this, Context.Root, path, GetBindString());
			UpdateValue(mContext);
		}

		public void UpdateBind()
		{
			UpdateValue(mContext);
		}

		public void RecreateBinds()
		{
			ForceFullRebind();
		}

		protected virtual void Awake()
		{
		}

		/// <summary>
		/// The first bind waits for Start, so that subclasses can set up in their own Start first.
		/// </summary>
		protected virtual void Start()
		{
			mStarted = true;
			ForceFullRebind();
		}

		protected virtual void OnEnable()
		{
			mPathComponent = ContextPathComponent.Find(transform);
			if (mPathComponent != null)
			{
				mPathComponent.OnContextChanged += ForceFullRebind;
			}
			if (mStarted)
			{
				ForceFullRebind();
			}
		}

		protected virtual void OnDisable()
		{
			if (mPathComponent != null)
			{
				mPathComponent.OnContextChanged -= ForceFullRebind;
			}
			Context.RemoveContextBinds(ref mBinds, this);
		}

		protected virtual void OnDestroy()
		{
			Context.RemoveContextBinds(ref mBinds, this);
		}
	}

}
