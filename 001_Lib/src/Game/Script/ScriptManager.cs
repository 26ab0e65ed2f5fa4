using System;
using System.Collections.Generic;
using System.Reflection;
using Game.Comms.Base;
using Lib.Core.Logging;
using Lib.Core.Utils;

namespace Game.Script
{
	/// <summary>
	/// Runs the script functions that server lines name. Each library registered under a name
	/// offers its public methods that take the line's arguments (string[]); a line whose first
	/// token is "name.Method" calls that method with the other tokens, and for a library
	/// registered as global the bare "Method" does too. Dispatch tells whether a function took the
	/// line.
	/// </summary>
	public class ScriptManager : Singleton<ScriptManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(ScriptManager));

		private readonly Dictionary<string, Action<string[]>> mFunctions = new Dictionary<string, Action<string[]>>();
		private BaseGatewayConnection mBaseComms;

		public BaseGatewayConnection BaseComms
		{
			get { return mBaseComms; }
		}

		public void Init(BaseGatewayConnection baseComms)
		{
			mBaseComms = baseComms;
		}

		public void RegisterLibrary<T>(string name) where T : new()
		{
			RegisterLibrary<T>(name, false);
		}

		public void RegisterLibrary<T>(string name, bool isGlobal) where T : new()
		{
			T library = new T();
			foreach (MethodInfo method in typeof(T).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				ParameterInfo[] args = method.GetParameters();
				if (args.Length != 1 || args[0].ParameterType != typeof(string[]))
				{
					continue;
				}
				Action<string[]> function = (Action<string[]>)Delegate.CreateDelegate(typeof(Action<string[]>), library, method);
				mFunctions[name + "." + method.Name] = function;
				if (isGlobal)
				{
					mFunctions[method.Name] = function;
				}
			}
			log.Info("Registered script library ", name);
		}

		public bool Dispatch(string[] tokens)
		{
			Action<string[]> function;
			if (tokens.Length == 0 || !mFunctions.TryGetValue(tokens[0], out function))
			{
				return false;
			}
			string[] args = new string[tokens.Length - 1];
			Array.Copy(tokens, 1, args, 0, args.Length);
			function(args);
			return true;
		}

		/// <summary>Functions run as their lines come; nothing waits on frames.</summary>
		public void Update(float dt)
		{
		}

		public void OnGameDisconnect()
		{
			mBaseComms = null;
		}
	}
}
