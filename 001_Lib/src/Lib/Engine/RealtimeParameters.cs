using System;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Engine.Params;
using Newtonsoft.Json;
using UnityEngine;

namespace Lib.Engine
{
	/// <summary>
	/// A params object loaded by name: the text asset of that name under Resources, read as JSON
	/// onto a T component of its own game object, then OnInit. Data is null when there is no such
	/// asset.
	/// </summary>
	public class RealtimeParameters<T> : Disposable where T : ParamsBase
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(RealtimeParameters<T>));

		private GameObject mGameObject;

		public T Data { get; private set; }

		/// <summary>
		/// Told when the params are read again.
		/// </summary>
		public event Action<ParamsBase> OnReloaded;

		public RealtimeParameters(string name)
		{
			var asset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
			if (asset == null)
			{
				log.Error("Params not found: ", name);
				return;
			}
			mGameObject = new GameObject(name);
			Data = mGameObject.AddComponent<T>();
			JsonConvert.PopulateObject(asset.text, Data);
			Data.OnInit();
		}

		public override void Dispose()
		{
			SafeDisposeGameObject(ref mGameObject);
			Data = null;
			base.Dispose();
		}
	}
}
