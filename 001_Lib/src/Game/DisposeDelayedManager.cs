using System.Collections.Generic;
using Lib.Core.Utils;
using Lib.Engine.Script;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Spreads the destruction of UI objects over frames. A queued object is told at once
	/// (IReceivesDelayedDisposeEnqueue), hidden and parked under the dispose pool; Update destroys
	/// one queued object a frame, and DisposeAllNow the rest at once.
	/// </summary>
	public class DisposeDelayedManager : Singleton<DisposeDelayedManager>
	{
		private readonly Queue<GameObject> mQueue = new Queue<GameObject>();
		private Transform mPool;

		public void SetDisposePoolObject(Transform pool)
		{
			mPool = pool;
		}

		public void DisposeObject(GameObject go)
		{
			if (go == null)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in go.GetComponentsInChildren<MonoBehaviour>(true))
			{
				IReceivesDelayedDisposeEnqueue receiver = behaviour as IReceivesDelayedDisposeEnqueue;
				if (receiver != null)
				{
					receiver.OnDelayedDisposeEnqueue();
				}
			}
			go.SetActive(false);
			if (mPool != null)
			{
				go.transform.parent = mPool;
			}
			mQueue.Enqueue(go);
		}

		public void Update(float dt)
		{
			if (mQueue.Count > 0)
			{
				DestroyQueued(mQueue.Dequeue());
			}
		}

		public void DisposeAllNow()
		{
			while (mQueue.Count > 0)
			{
				DestroyQueued(mQueue.Dequeue());
			}
		}

		private static void DestroyQueued(GameObject go)
		{
			if (go != null)
			{
				Object.Destroy(go);
			}
		}
	}
}
