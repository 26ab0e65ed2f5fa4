// Stands in for UnityEngine.MonoBehaviour: a scripted component. The engine stand-in (Engine.cs)
// calls its Awake, OnEnable, Start, Update, LateUpdate, OnDisable and OnDestroy, and runs its
// coroutines and Invoke timers.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool mAwake;
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		/// <summary>Starts the IEnumerator method of that name; StopCoroutine stops it by the name.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		internal override void OnDestroyed()
		{
			if (mAwake)
			{
				if (enabled && gameObject.activeInHierarchy)
				{
					Engine.Send(this, "OnDisable");
				}
				Engine.Send(this, "OnDestroy");
			}
			base.OnDestroyed();
		}
	}
}
