// Stands in for NGUI's EventDelegate (a call of a method, given or named by string on a behaviour; run for a
// tween's onFinished) and the AnimationOrTween.Direction that a tween plays in.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private readonly MonoBehaviour mTarget;
	private readonly string mMethodName;
	private readonly Callback mCallback;

	/// <summary>A delegate that runs the given method.</summary>
	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// <summary>Calls the method (public or not, without arguments) on a live target.</summary>
	public void Execute()
	{
		if (mCallback != null)
		{
			mCallback();
			return;
		}
		if (mTarget == null)
		{
			return;
		}
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null)
		{
			m.Invoke(mTarget, null);
		}
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
		{
			d.Execute();
		}
	}
}

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Forward = 1,
	}
}
