using System.Reflection;

namespace Lib.Core.Process
{
	/// <summary>
	/// A call to a method of a target, named by string, that is dropped once the target is
	/// destroyed (an engine object that compares equal to null), so a late load does not reach
	/// a component that is gone.
	/// </summary>
	public static class WeakCall<T>
	{
		public static Call<T> Make(object target, string methodName)
		{
			var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(T) }, null);
			return Call<T>.Make(value =>
			{
				var engineObject = target as UnityEngine.Object;
				if (!ReferenceEquals(engineObject, null) && engineObject == null)
				{
					return;
				}
				method.Invoke(target, new object[] { value });
			});
		}
	}
}
