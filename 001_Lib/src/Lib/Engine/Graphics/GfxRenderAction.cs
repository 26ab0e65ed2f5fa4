using System.Collections.Generic;
using System.Diagnostics;
using Lib.Engine.Graphics.Debug;
using UnityEngine;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// One camera's pass: its viewports in render-queue order, its debug lines, and the time spent
	/// on fx maths.
	/// </summary>
	public class GfxRenderAction
	{
		public class PerformanceTimer
		{
			private readonly Stopwatch mWatch = new Stopwatch();
			public void Start() { mWatch.Start(); }
			public void Stop() { mWatch.Stop(); }
		}

		public readonly string Name;
		public readonly PerformanceTimer mPerformanceFxMath = new PerformanceTimer();
		public readonly GfxRenderActionDebug Debug = new GfxRenderActionDebug();
		public GameObject DebuggingGameObject;

		private readonly List<GfxViewport> mViewports = new List<GfxViewport>();

		public GfxRenderAction(string name)
		{
			Name = name;
			DebuggingGameObject = new GameObject(name);
		}

		/// <summary>
		/// Viewports render in ascending renderQueue order; objects in the viewport get its layer.
		/// </summary>
		public GfxViewport CreateViewport(string name, int renderQueue, float x, float y, object parent, bool cached, int layer)
		{
			var vp = new GfxViewport(name, this, renderQueue, layer);
			int i = 0;
			while (i < mViewports.Count && mViewports[i].RenderQueue <= renderQueue)
			{
				i++;
			}
			mViewports.Insert(i, vp);
			return vp;
		}

		public GfxViewport CreateViewport(string name, int renderQueue)
		{
			return CreateViewport(name, renderQueue, 0f, 0f, null, false, 0);
		}

		/// <summary>
		/// Takes the viewport out of this render action and disposes it; one it doesn't hold is
		/// left alone.
		/// </summary>
		public void RemoveViewport(GfxViewport vp)
		{
			if (vp != null && mViewports.Remove(vp))
			{
				vp.Dispose();
			}
		}

		public GfxViewport FindViewport(string name)
		{
			return mViewports.Find(v => v.Name == name);
		}

		public void Render()
		{
			int renderOrderId = 0;
			for (int i = 0; i < mViewports.Count; i++)
			{
				renderOrderId = mViewports[i].Render(this, renderOrderId);
			}
			Debug.Render();
		}

		public void Reset()
		{
			foreach (var vp in mViewports)
			{
				vp.Dispose();
			}
			mViewports.Clear();
		}
	}
}
