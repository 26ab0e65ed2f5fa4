using System.Collections.Generic;
using Game.Params;
using UnityEngine;

namespace Lib.Engine.Graphics.Fx
{
	/// <summary>
	/// A live effect: it plays its description's events at their times from birth (sprites,
	/// child objects, a trail, a swarm, camera shake), moves toward its target if it has one so
	/// as to reach it when its time to live runs out, and is marked Dead when that time ends.
	/// Events whose quality level is not visible at the current fx quality are skipped.
	/// </summary>
	public class FxObject
	{
		[System.Flags]
		public enum Flag
		{
			None = 0,
			Dead = 1 << 0,
			DeathTypeHit = 1 << 1,
			HasDeadSprites = 1 << 2,
			SpriteUseObjectTime = 1 << 3,
			TargetShip = 1 << 4,
			UseViewport1 = 1 << 5,
		}

		public uint Id;
		public uint InternalId;
		public uint ParentInternalId;
		public FxObjectDescrParams Params;
		public Flag Flags;

		public float PosX;
		public float PosY;
		public float PosZ;
		public float DirX = 1f;
		public float DirY;
		public float Intensity = 1f;
		public float ModAoESize;

		/// <summary>
		/// Seconds left to live, and the whole life it was given.
		/// </summary>
		public float TimeToLive;
		public float TotalLiveTime;

		/// <summary>
		/// Seconds since the object started playing its events.
		/// </summary>
		public float SequencerTime;

		public bool InViewFrustum = true;

		public readonly List<FxSprite> Sprites = new List<FxSprite>();
		public FxSwarm Swarm;

		private readonly List<FxTrail> mTrails = new List<FxTrail>();
		private int mNextEvent;
		private bool mHasTarget;
		private Vector2 mMoveStart;
		private Vector2 mMoveTarget;
		private float mMoveTime;
		private float mMoveDuration;

		public void Reset(FxObjectDescrParams descr, uint id)
		{
			Params = descr;
			Id = id;
			InternalId = 0;
			ParentInternalId = 0;
			Flags = Flag.None;
			PosX = PosY = PosZ = 0f;
			DirX = 1f;
			DirY = 0f;
			Intensity = 1f;
			ModAoESize = 0f;
			TimeToLive = TotalLiveTime = 0f;
			SequencerTime = 0f;
			InViewFrustum = true;
			Sprites.Clear();
			mTrails.Clear();
			Swarm = null;
			mNextEvent = 0;
			mHasTarget = false;
		}

		public void Init(float timeToLive, float posx, float posy)
		{
			PosX = posx;
			PosY = posy;
			TimeToLive = TotalLiveTime = timeToLive;
		}

		/// <summary>
		/// Starts at the projectile's start and flies to its target in its time to target (server
		/// coordinates go through the fx manager's iso transform when it has one).
		/// </summary>
		public void InitFromProjectileState(FxObjectDescrParams descr, game.combat.comms.ProjectileState state, FxManager manager)
		{
			var start = ToView(new Vector2(state.startX, state.startY));
			Init(descr.EventsTime, start.x, start.y);
			PosZ = state.startZ;
			if (state.timeToTargetSpecified && state.timeToTarget > 0f)
			{
				TimeToLive = TotalLiveTime = state.timeToTarget;
			}
			if (state.targetXSpecified || state.targetYSpecified)
			{
				var target = ToView(new Vector2(state.targetX, state.targetY));
				SetTarget(target.x, target.y);
			}
		}

		/// <summary>
		/// A later state of the projectile: a new target or time to target redirects it, and an
		/// explosion ends it on its target.
		/// </summary>
		public void ProcessState(game.combat.comms.ProjectileState state, uint endStateTime)
		{
			if (state.timeToTargetSpecified)
			{
				TimeToLive = state.timeToTarget;
			}
			if (state.targetXSpecified || state.targetYSpecified)
			{
				var target = ToView(new Vector2(state.targetX, state.targetY));
				SetTarget(target.x, target.y);
			}
			if (state.explosionSpecified && state.explosion)
			{
				if (mHasTarget)
				{
					PosX = mMoveTarget.x;
					PosY = mMoveTarget.y;
				}
				Flags |= Flag.Dead;
			}
		}

		private static Vector2 ToView(Vector2 server)
		{
			return FxManager.mIso != null ? FxManager.mIso.serverToIsoCoords(server) : server;
		}

		/// <summary>
		/// Moves from here to (x, y) over the time left to live, facing it.
		/// </summary>
		public void SetTarget(float x, float y)
		{
			mHasTarget = true;
			mMoveStart = new Vector2(PosX, PosY);
			mMoveTarget = new Vector2(x, y);
			mMoveTime = 0f;
			mMoveDuration = TimeToLive;
			var dir = mMoveTarget - mMoveStart;
			if (dir.sqrMagnitude > 0f)
			{
				dir = dir / dir.magnitude;
				DirX = dir.x;
				DirY = dir.y;
			}
		}

		public void Update(float dt, FxManager manager)
		{
			SequencerTime += dt;
			TimeToLive -= dt;

			if (mHasTarget)
			{
				mMoveTime += dt;
				float t = mMoveDuration > 0f ? Mathf.Clamp01(mMoveTime / mMoveDuration) : 1f;
				PosX = mMoveStart.x + (mMoveTarget.x - mMoveStart.x) * t;
				PosY = mMoveStart.y + (mMoveTarget.y - mMoveStart.y) * t;
			}

			var events = Params.Events;
			while (mNextEvent < events.Count && events[mNextEvent].Time <= SequencerTime)
			{
				var ev = events[mNextEvent++];
				if (manager.EventLevelVisible == null || manager.EventLevelVisible[(int)ev.Quality])
				{
					Fire(ev, manager);
				}
			}

			for (int i = 0; i < mTrails.Count; i++)
			{
				mTrails[i].Update(dt);
			}
			if (Swarm != null)
			{
				Swarm.Update(dt);
			}

			if (TimeToLive <= 0f)
			{
				Flags |= Flag.Dead;
			}
		}

		private void Fire(FxObjectEventParams ev, FxManager manager)
		{
			switch (ev.Type)
			{
				case FxObjectEventParams.EventType.Sprite:
					if (ev.SpriteData.SpriteAtlasInstance == null)
					{
						ev.SpriteData.InitSpriteAtlasInstance(ev.AtlasUrl, ev.AtlasKey);
					}
					var batch = (Flags & Flag.UseViewport1) != 0 ? ev.SpriteData.SpriteAtlasInstance1 : ev.SpriteData.SpriteAtlasInstance;
					for (int i = 0; i < Mathf.Max(1, ev.Count); i++)
					{
						var sprite = FxManager.FreeSprites.Alloc();
						sprite.Init(this, ev);
						Sprites.Add(sprite);
						batch.AddSprite(sprite);
					}
					break;
				case FxObjectEventParams.EventType.FxObject:
					var data = ev.FxObjectData;
					for (int i = 0; i < Mathf.Max(1, data.Count); i++)
					{
						var child = manager.GetFxObjectInternalId(manager.CreateFxObjectInternal(data.FxObjectName, PosX + ev.Offset.x, PosY + ev.Offset.y));
						if (child == null)
						{
							continue;
						}
						child.ParentInternalId = InternalId;
						child.PosZ = PosZ;
						if (data.LifeTime > 0f)
						{
							child.TimeToLive = child.TotalLiveTime = data.LifeTime + Random.value * data.LifeTimeRange;
						}
						if ((data.Flags & FxObjectEventFxObjectParams.Flag.TargetRandom) != 0)
						{
							var d = Random.insideUnitCircle * data.TargetRadius;
							child.SetTarget(PosX + d.x, PosY + d.y);
						}
						else if ((data.Flags & FxObjectEventFxObjectParams.Flag.TargetFollow) != 0 && mHasTarget)
						{
							child.SetTarget(mMoveTarget.x, mMoveTarget.y);
						}
					}
					break;
				case FxObjectEventParams.EventType.Trail:
					var trail = FxManager.FreeTrails.Alloc();
					trail.Init(ev, this);
					mTrails.Add(trail);
					break;
				case FxObjectEventParams.EventType.Swarm:
					if (Swarm == null)
					{
						Swarm = FxManager.FreeSwarms.Alloc();
						Swarm.Init(ev, this);
					}
					break;
				case FxObjectEventParams.EventType.CameraShake:
					if (manager.CameraShakeCallbackFunction != null)
					{
						manager.CameraShakeCallbackFunction.Process(ev);
					}
					break;
			}
		}

		/// <summary>
		/// Hands the sprites that their batch dropped as dead back to the manager.
		/// </summary>
		public void CleanDeadSprites(FxManager manager)
		{
			for (int i = Sprites.Count - 1; i >= 0; i--)
			{
				if ((Sprites[i].Flags & FxSprite.Flag.Dead) != 0)
				{
					manager.DisposeFxSprite(Sprites[i]);
					Sprites.RemoveAt(i);
				}
			}
			Flags &= ~Flag.HasDeadSprites;
		}

		/// <summary>
		/// Ends the object: its sprites are marked dead (their batch drops them), its trails and
		/// swarm go back to their pools.
		/// </summary>
		public void Dispose(FxManager manager)
		{
			for (int i = 0; i < Sprites.Count; i++)
			{
				Sprites[i].Flags |= FxSprite.Flag.Dead;
			}
			Sprites.Clear();
			for (int i = 0; i < mTrails.Count; i++)
			{
				mTrails[i].Reset();
				FxManager.FreeTrails.Free(mTrails[i]);
			}
			mTrails.Clear();
			if (Swarm != null)
			{
				Swarm.Reset();
				FxManager.FreeSwarms.Free(Swarm);
				Swarm = null;
			}
		}

		/// <summary>
		/// Takes reloaded params of the same name; running trails switch to their event's new
		/// params.
		/// </summary>
		public void ApplyNewParams(FxObjectDescrParams newParams)
		{
			for (int i = 0; i < mTrails.Count; i++)
			{
				int index = Params.Events.IndexOf(mTrails[i].Params);
				if (index >= 0 && index < newParams.Events.Count)
				{
					mTrails[i].ApplyParamsChanges(newParams.Events[index]);
				}
			}
			Params = newParams;
			mNextEvent = Mathf.Min(mNextEvent, newParams.Events.Count);
		}
	}
}
