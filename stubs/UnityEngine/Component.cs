// Stands in for UnityEngine.Component and UnityEngine.Behaviour: parts attached to a GameObject;
// a Behaviour can be enabled and disabled.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject
		{
			get { return mGameObject; }
		}

		public Transform transform
		{
			get { return mGameObject.transform; }
		}

		public override string name
		{
			get { return mGameObject.name; }
			set { mGameObject.name = value; }
		}

		/// <summary>
		/// The constraint limits T to components; Unity's GetComponent&lt;T&gt; also accepts
		/// interface types.
		/// </summary>
		public T GetComponent<T>() where T : Component
		{
			return mGameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return mGameObject.GetComponentsInChildren<T>(false);
		}

		internal override void OnDestroyed()
		{
			mGameObject.RemoveComponent(this);
		}
	}

	public class Behaviour : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
				{
					return;
				}
				mEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.mAwake && gameObject.activeInHierarchy)
				{
					Engine.Send(mb, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return mEnabled && gameObject.activeInHierarchy; }
		}
	}
}
