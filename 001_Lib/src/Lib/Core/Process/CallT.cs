using System;

namespace Lib.Core.Process
{
	/// <summary>
	/// A callback that takes a value of T. Make binds up to three extra arguments that follow the
	/// value when Process runs it. A Call made from a null action does nothing.
	/// </summary>
	public class Call<T>
	{
		private readonly Action<T> mAction;

		protected Call(Action<T> action)
		{
			mAction = action;
		}

		public static Call<T> Make(Action<T> action)
		{
			return new Call<T>(action);
		}

		public static Call<T> Make<A>(Action<T, A> action, A a)
		{
			return new Call<T>(action == null ? null : (Action<T>)(v => action(v, a)));
		}

		public static Call<T> Make<A, B>(Action<T, A, B> action, A a, B b)
		{
			return new Call<T>(action == null ? null : (Action<T>)(v => action(v, a, b)));
		}

		public static Call<T> Make<A, B, C>(Action<T, A, B, C> action, A a, B b, C c)
		{
			return new Call<T>(action == null ? null : (Action<T>)(v => action(v, a, b, c)));
		}

		public void Process(T value)
		{
			if (mAction != null)
			{
				mAction(value);
			}
		}
	}
}
