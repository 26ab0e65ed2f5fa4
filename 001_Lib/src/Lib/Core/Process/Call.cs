using System;

namespace Lib.Core.Process
{
	/// <summary>
	/// A callback with no argument. Make binds up to two extra arguments that are passed when
	/// Process runs it. A Call made from a null action does nothing.
	/// </summary>
	public class Call
	{
		private readonly Action mAction;

		protected Call(Action action)
		{
			mAction = action;
		}

		public static Call Make(Action action)
		{
			return new Call(action);
		}

		public static Call Make<A>(Action<A> action, A a)
		{
			return new Call(action == null ? null : (Action)(() => action(a)));
		}

		public static Call Make<A, B>(Action<A, B> action, A a, B b)
		{
			return new Call(action == null ? null : (Action)(() => action(a, b)));
		}

		public void Process()
		{
			if (mAction != null)
			{
				mAction();
			}
		}
	}
}
