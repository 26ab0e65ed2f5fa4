/*
 * Spawns and keeps alive test effects that are driven by reloadable parameters. Each test in the
 * params has a list of effect ids. OnUpdate clears ids whose effect is gone, grows each list to
 * the test's count, and respawns empty slots at the params object's position with a random
 * lifetime and target. A reload re-binds the params and rebuilds the lists only when the number of
 * tests changes; disabling the params, or disposing, destroys all spawned effects.
 */
using System;

namespace Lib.Engine.Graphics.Fx
{
	using Lib.Core.Logging;
	using Lib.Core.Process;
	using UnityEngine;
	using Core.Utils;
	using Core.Data;
	using Params;
	using System.Collections.Generic;
	using Core;

	public class FxTest : Disposable
	{
		private static Lib.Core.Logging.Logger log = Log.GetLoggerForClass(typeof(FxTest));

		private RealtimeParameters<FxTestParams> mFxTestParams;

		private List<TestInstance> mTestInstances = new List<TestInstance>();

		public class TestInstance
		{
			public FxTestParams.Test Params;

			public List<uint> FxInstances = new List<uint>(); 
		}

		public FxTest(string prefabName)
		{
			mFxTestParams = new RealtimeParameters<FxTestParams>(prefabName);
			mFxTestParams.Data.Reload = ParamsBase.ReloadStyle.Often;

			mFxTestParams.OnReloaded += OnParamsReloaded;

			Init();
		}

		public override void Dispose()
		{
			// Unsubscribing first keeps a reload during teardown from calling Init on an instance
			// that is being disposed.
			mFxTestParams.OnReloaded -= OnParamsReloaded;
			Clean();
			SafeDispose(ref mFxTestParams);
			base.Dispose();
		}

		private void OnParamsReloaded(ParamsBase obj)
		{
			Init();
		}

		private void Init()
		{
			// Lists are rebuilt only when the number of tests changes; otherwise the existing
			// effects survive a reload and just take the new params.
			if (mTestInstances.Count != mFxTestParams.Data.Tests.Count)
			{
				Clean();
				mTestInstances = new List<TestInstance>();

				for (int i = 0; i < mFxTestParams.Data.Tests.Count; i++)
				{
					mTestInstances.Add(new TestInstance());
				}
				
			}

			for (int i = 0; i < mFxTestParams.Data.Tests.Count; i++)
			{
				mTestInstances[i].Params = mFxTestParams.Data.Tests[i];
			}
		}

		private void Clean()
		{
			// Clean disposes every live effect and zeroes its slot but keeps the list lengths, so
			// OnUpdate refills the same slots.
			for (int i = 0; i < mTestInstances.Count; i++)
			{
				var test = mTestInstances[i];

				for (int j = 0; j < test.FxInstances.Count; j++)
				{
					if (test.FxInstances[j] != 0)
					{
						Gfx.Inst.FxManager.DisposeFxObjectInternalId(test.FxInstances[j]);
						test.FxInstances[j] = 0;
					}
				}
			}
		}

		public void OnUpdate()
		{
			if (Gfx.Inst.FxManager.HackIsLoaded())
			{
				var fxTestParams = mFxTestParams.Data;

				if (fxTestParams == null || !fxTestParams.Enabled)
				{
					Clean();
					return;
				}

				var tms = ((Component)fxTestParams).gameObject.transform;

				var fxPos = tms.position;

				for (int i = 0; i < mTestInstances.Count; i++)
				{
					var test = mTestInstances[i];

					for (int j = 0; j < test.FxInstances.Count; j++)
					{
						// remove dead objects from live indexes
						var fx = Gfx.Inst.FxManager.GetFxObjectInternalId(test.FxInstances[j]);

						if (fx == null)
						{
							test.FxInstances[j] = 0;
						}
					}

					// Slots are only ever added, so lowering a test's count leaves the extra slots
					// in place and they keep respawning.
					while (test.FxInstances.Count < test.Params.Count)
					{
						test.FxInstances.Add(0);
					}

					for (int j = 0; j < test.FxInstances.Count; j++)
					{
						if (test.FxInstances[j] == 0)
						{
							// An empty slot is respawned on each update; if the new id has no live
							// object, the next update zeroes the slot and tries again.
							test.FxInstances[j] = Gfx.Inst.FxManager.CreateFxObjectInternal(test.Params.FxObjectName, fxPos.x, fxPos.y, FxObject.Flag.None);

							// if it's null, we ddn't spawn effect
							var fxo = Gfx.Inst.FxManager.GetFxObjectInternalId(test.FxInstances[j]);

							if (fxo != null)
							{
								// Lifetime is LifeTime plus up to LifeTimeRange, and the target
								// lies in a random direction at least 0.01 units away.
								fxo.TimeToLive = test.Params.LifeTime + UnityEngine.Random.value * test.Params.LifeTimeRange;
								fxo.TotalLiveTime = fxo.TimeToLive;
								var d2 = UnityEngine.Random.insideUnitCircle.normalized;
								var r = Mathf.Max(0.01f, test.Params.TargetRadius + UnityEngine.Random.value * test.Params.TargetRadiusRange);
								fxo.SetTarget(fxPos.x + r * d2.x, fxPos.y + r * d2.y);
							}
						}
					}
				}
			}
		}
	}
}
