// Not a Unity type: the engine stand-in's own frame loop, which Unity keeps inside the player.
// Engine.RunFrame (and Pause/Quit, the player going to the background and quitting, and PressKey,
// a key pressed for the next frame) is for the host and the tests only. Each frame runs Start
// once, then Update and LateUpdate on live, enabled components of active objects, then their
// coroutines and Invoke timers. An exception in a script is logged and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		private static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		private static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
		private static readonly List<InvokeTimer> sInvokes = new List<InvokeTimer>();
		private static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();

		private class InvokeTimer
		{
			public MonoBehaviour Owner;
			public string Method;
			public float At;
		}

		/// <summary>Runs one frame of deltaTime seconds.</summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			Time.frameCount++;

			sBehaviours.RemoveAll(mb => mb.mDestroyed);
			MonoBehaviour[] live = sBehaviours.ToArray();
			foreach (MonoBehaviour mb in live)
			{
				if (IsRunning(mb) && !mb.mStarted)
				{
					mb.mStarted = true;
					Send(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in live)
			{
				if (IsRunning(mb) && mb.mStarted)
				{
					Send(mb, "Update");
				}
			}
			foreach (MonoBehaviour mb in live)
			{
				if (IsRunning(mb) && mb.mStarted)
				{
					Send(mb, "LateUpdate");
				}
			}

			foreach (Coroutine co in sCoroutines.ToArray())
			{
				if (co.mOwner.mDestroyed || !co.mOwner.gameObject.activeInHierarchy)
				{
					// Unity stops the coroutines of a destroyed or deactivated object.
					co.mDone = true;
				}
				else if (!co.mDone && co.mFrame != Time.frameCount && co.IsReady())
				{
					co.Step();
				}
				if (co.mDone)
				{
					sCoroutines.Remove(co);
				}
			}

			foreach (InvokeTimer t in sInvokes.ToArray())
			{
				if (t.Owner.mDestroyed)
				{
					sInvokes.Remove(t);
				}
				else if (Time.time >= t.At && t.Owner.gameObject.activeInHierarchy)
				{
					sInvokes.Remove(t);
					Send(t.Owner, t.Method);
				}
			}
			Input.sKeysDown.Clear();
		}

		/// <summary>The device presses the key: Input.GetKeyDown answers true for it during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.sKeysDown.Add(key);
		}

		/// <summary>The player goes to the background (true) or comes back: OnApplicationPause to the live scripts.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Live())
			{
				Send(mb, "OnApplicationPause", paused);
			}
		}

		/// <summary>The player quits: OnApplicationQuit to the live scripts.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in Live())
			{
				Send(mb, "OnApplicationQuit");
			}
		}

		private static MonoBehaviour[] Live()
		{
			sBehaviours.RemoveAll(mb => mb.mDestroyed);
			return sBehaviours.FindAll(mb => IsRunning(mb)).ToArray();
		}

		private static void Send(MonoBehaviour mb, string message, bool arg)
		{
			MethodInfo m = null;
			for (Type t = mb.GetType(); t != null && m == null; t = t.BaseType)
			{
				m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new[] { typeof(bool) }, null);
			}
			try
			{
				if (m != null)
				{
					m.Invoke(mb, new object[] { arg });
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		private static bool IsRunning(MonoBehaviour mb)
		{
			return !mb.mDestroyed && mb.mAwake && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		internal static void Register(MonoBehaviour mb)
		{
			sBehaviours.Add(mb);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string method)
		{
			return StartCoroutine(owner, (IEnumerator)FindMethod(owner.GetType(), method).Invoke(owner, null), method);
		}

		/// <summary>Stops the owner's coroutines started under that method name, or all of them for null.</summary>
		internal static void StopCoroutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine co in sCoroutines)
			{
				if (co.mOwner == owner && (method == null || co.mMethod == method))
				{
					co.mDone = true;
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method = null)
		{
			Coroutine co = new Coroutine(owner, routine);
			co.mMethod = method;
			co.mFrame = Time.frameCount;
			co.Step();
			if (!co.mDone)
			{
				sCoroutines.Add(co);
			}
			return co;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time)
		{
			sInvokes.Add(new InvokeTimer { Owner = owner, Method = method, At = Time.time + time });
		}

		/// <summary>
		/// Calls a script's message method by name (public or not) if it has one; a Start that
		/// returns IEnumerator runs as a coroutine.
		/// </summary>
		internal static void Send(MonoBehaviour mb, string message)
		{
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m == null)
			{
				return;
			}
			try
			{
				object result = m.Invoke(mb, null);
				IEnumerator routine = result as IEnumerator;
				if (routine != null)
				{
					StartCoroutine(mb, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		private static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!sMethods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
				{
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				sMethods[key] = m;
			}
			return m;
		}
	}
}
