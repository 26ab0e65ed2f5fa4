/*
 * Builds one dynamic mesh each frame from the particle sprites that share one texture atlas in one
 * viewport, and draws it with a material made from the Fx template. Sprites are queued with
 * AddSprite and held in one of two lists. Each Render call walks the current list, drops dead
 * sprites, and writes four vertices and six indices for each sprite whose effect is in the view
 * frustum. It copies the surviving sprites into the other list and then swaps the two. Sprite
 * corners are not expanded on the CPU: center, angle, corner offsets, UVs, direction and depth are
 * packed into the vertex, tangent, UV, normal and color streams.
 */
using System;

namespace Lib.Engine.Graphics.Fx
{
	using System.Linq;
	using System.Collections.Generic;
	using Lib.Core.Utils;
	using UnityEngine;
	using Lib.Core.Math;
	using Game.Params;

	public class FxSpriteAtlasInstance : GfxInstanceBase
	{
		protected GfxTextureAtlas mTextureAtlas;

		// logic is transition of particle from mSprites to mSpritesNext,
		// So that we do not need to traverse whole mSprites all the time
		protected List<FxSprite> mSprites;
		/// <summary>
		/// mSpritesNext receives the survivors during Render and becomes mSprites after the swap,
		/// so sprites added between two Render calls land in the list that the next Render reads.
		/// </summary>
		protected List<FxSprite> mSpritesNext;
		/// <summary>
		/// mSprites0 and mSprites1 own the two lists; mSprites and mSpritesNext only point at them
		/// and trade places on each Render.
		/// </summary>
		protected List<FxSprite> mSprites0;
		protected List<FxSprite> mSprites1;

		/// <summary>
		/// 16383 sprites at 4 vertices each is 65532 vertices, which keeps every vertex index
		/// within the 16-bit range that Render's sprite cap enforces.
		/// </summary>
		const int kMaxVerts = 16383 * 4; // 1 sprite * 4 verts

		public static bool Disabled = false;
		public static bool DisabledChanged = false;

		public FxSpriteAtlasInstance(GfxTextureAtlas atlas, GfxViewport vp, Gfx.AlphaBlend ab, GameObject gaRoot)
		{
			VertexMemoryCountAlignment = 64;

			mTextureAtlas = atlas;
			Primitive = new GfxPrimitive(vp.Name + " # FxSprite " + atlas.Name, true, gaRoot, GfxPrimitive.RendererType.Mesh);

			var m = new Material(Gfx.Inst.GetMaterialTemplate("MaterialTemplates/Fx"));
			DebugUtils.Assert(m != null, "FxSpriteAtlasInstance: material is null");
			Gfx.SetMaterialAlphaBlendMode(m, ab);
			// Depth testing follows the viewport's fx depth compare setting, so sprites in
			// different viewports can test depth differently.
			Gfx.SetMaterialZTest(m, vp.RenderProperties.FxDepthCompare);

			// Atlases whose URL contains "generic" are marked cached; every other atlas is marked
			// not cached.
			mTextureAtlas.Cached = mTextureAtlas.AtlasBase.Url.Contains("generic");

			Primitive.Material = m;

			// Render fills tangents, normals and colors for every vertex, so all three streams are
			// switched on.
			UseTangents = true;
			UseNormals = true;
			UseColors = true;

			// Both lists start empty, and mSprites0 is the current list.
			mSprites0 = new List<FxSprite>();
			mSprites1 = new List<FxSprite>();
			mSprites = mSprites0;
			mSpritesNext = mSprites1;
		}

		public override void Dispose()
		{
			// The atlas is unloaded once and its reference is cleared, so a second Dispose skips
			// it; the lists are nulled, so Render and AddSprite must not be called after Dispose.
			if (mTextureAtlas != null)
			{
				mTextureAtlas.Unload();
				mTextureAtlas = null;
			}

			mSprites = null;
			mSpritesNext = null;
			mSprites0 = null;
			mSprites1 = null;

			base.Dispose();
		}

		public void AddSprite(FxSprite sprite)
		{
			// The sprite joins the current list and is first lifetime-checked and drawn on the
			// next Render.
			mSprites.Add(sprite);
		}

		public override bool IsActive
		{
			get
			{
				// The texture is tested through UnityEngine.Object's bool conversion, so a
				// destroyed texture also makes the instance inactive.
				return
					mTextureAtlas.AtlasBase != null &&
					mTextureAtlas.AtlasBase.AtlasDescr != null &&
					mTextureAtlas.AtlasBase.Texture;
			}
		}

		public void Render(GfxRenderAction ra, int renderOrderId)
		{
			int spriteCount = mSprites.Count();

			int nv = 0;
			int ni = 0;

			if (spriteCount > 0)
			{
				var pc = Gfx.Inst.ParametricCurves;

				// up to 65535
				int maxQuad = kMaxVerts / 4;
				// Sprites past the 16383rd are neither drawn nor copied to the next list, so they
				// are lost when the current list is cleared at the end of the call.
				if (spriteCount > maxQuad)
				{
					spriteCount = maxQuad; // Unity 16 bit mesh indices limitation!
				}

				// Only sprites whose effect is in the view frustum get a quad, so this count sizes
				// the buffers before anything is written.
				int quadsCount = 0;

				// precaclulate quads count
				for (int spriteIndex = 0; spriteIndex < spriteCount; spriteIndex++)
				{
					if (mSprites[spriteIndex].FxObject.InViewFrustum)
					{
						quadsCount++;
					}
				}

				// check texture
				{
					var atlasTexture = mTextureAtlas.AtlasBase.Texture;

					// SetTexture runs only when the atlas returns a different texture object than
					// the one last bound.
					if (mAtlasTextureCache != atlasTexture)
					{
						mAtlasTextureCache = atlasTexture;
						Primitive.Material.SetTexture("_MainTex", atlasTexture);
					}
				}

				// check alpha texture
				{
					var alphaTexture = mTextureAtlas.AtlasBase.AlphaTexture;

					if (mAtlasAlphaTextureCache != alphaTexture)
					{
						mAtlasAlphaTextureCache = alphaTexture;
						Primitive.Material.SetTexture("_AlphaTex", alphaTexture);
					}
				}

				int quadCount1 = quadsCount * 2; // vert share, zigzag order
				var timeGlobal = FxManager.Time;
				var indexCount = quadCount1 * 2;

				// Buffers are sized once from quadsCount before the loop writes into them; nv and
				// ni then advance by 4 and 6 for each visible sprite.
				ReallocateData(quadCount1, indexCount, 0, false);

				ra.mPerformanceFxMath.Start();

				for (int spriteIndex = 0; spriteIndex < spriteCount; spriteIndex++)
				{
					var sprite = mSprites[spriteIndex];
					var fxo = sprite.FxObject;

					float angle = 0f;
					float width = 0f;
					float height = 0f;
					float uvX0 = 0f;
					float uvY0 = 0f;
					float uvX1 = 0f;
					float uvY1 = 0f;
					float cX = 0f;
					float cY = 0f;
					float cZ = 0f;
					float dirX = 0f;
					float dirY = 0f;
					Color32 color = Color32Utils.Black;
					var lerpKeyframeIndex = -1;
					float offsetX = 0f;
					float offsetY = 0f;
					float cZOffset = 0f;

					// do we have to keep the particle?
					if ((sprite.Flags & FxSprite.Flag.Dead) == 0)
					{
						bool bOverrideTime = (fxo.Flags & FxObject.Flag.SpriteUseObjectTime) != 0;
						// Without the flag, age is scaled: birth 2.0, now 3.0 and multiplier 1.5
						// give time 1.5. With SpriteUseObjectTime, the effect's sequencer time is
						// used unscaled for the lifetime check and the frame choice, and is scaled
						// only before the keyframe step.
						var time = bOverrideTime ? fxo.SequencerTime : (timeGlobal - sprite.BirthTime) * sprite.LifeTimeMultiplier;

						// check for lifetime
						if (time > sprite.LifeTime)
						{
							// as sprite is in update, just mark it as dead
							sprite.Flags |= FxSprite.Flag.Dead;
						}
						else if (fxo.InViewFrustum)
						{
							// interpolate all keyframes
							var fxObjEventParams = sprite.Params;

							// get position of the effect
							cX = fxo.PosX;
							cY = fxo.PosY;
							cZ = fxo.PosZ;
							dirX = fxo.DirX;
							dirY = fxo.DirY;

							// add parameter offset
							offsetY = fxObjEventParams.Offset.y + sprite.OffsetY;
							offsetX = fxObjEventParams.Offset.x + sprite.OffsetX;
							cZOffset = sprite.OffsetZ;

							// Sprite

							// find animation frame
							var spriteFrame = 0;
							// The frame index is time times AnimSpeed, truncated. With 4 frames,
							// speed 10 and time 0.55 it is 5; Loop wraps that to 1, and without
							// Loop it is clamped to the last frame, 3. A single frame skips this
							// and uses frame 0.
							var spriteFramesCount = fxObjEventParams.SpriteData.UVs.Length;

							if (spriteFramesCount > 1)
							{
								var anim = time * fxObjEventParams.SpriteData.AnimSpeed;

								spriteFrame = (int)anim;

								if ((fxObjEventParams.SpriteData.Flags & FxObjectEventSpriteParams.Flag.Loop) != 0)
								{
									spriteFrame = spriteFrame % spriteFramesCount;
								}

								spriteFrame = Mathf.Clamp(spriteFrame, 0, spriteFramesCount - 1);
							}

							var spriteUV = fxObjEventParams.SpriteData.UVs[spriteFrame];

							// Store relevant setting
							uvX0 = spriteUV.x;
							uvY0 = spriteUV.y;
							uvX1 = spriteUV.z;
							uvY1 = spriteUV.w;

							// Keyframes

							// correct particle time by life time coefficient
							if (bOverrideTime)
							{
								time *= sprite.LifeTimeMultiplier;
							}

							// interpolate keyframes
							var keyParams = fxObjEventParams.SpriteData.Keyframes;
							var keyframeCount = keyParams.Length;

							if (keyframeCount > 1)
							{
								// The search below reads keyframes in ascending Time order, and
								// the last key's time is the wrap period.
								float lastKeyTime = keyParams[keyframeCount - 1].Time;

								// correct particle time according to keyframe wrap mode
								if (fxObjEventParams.SpriteData.KeyframeWrap != FxObjectEventSpriteParams.KeyframeWrapType.Disable)
								{
									if (fxObjEventParams.SpriteData.KeyframeWrap == FxObjectEventSpriteParams.KeyframeWrapType.Loop)
									{
										time = time % lastKeyTime;
									}
									else
									{
										// FxObjectEventSpriteParams.KeyframeWrapType.PingPong
										var time2 = lastKeyTime * 2f;
										// PingPong folds time back: with last key 2 and time 3, 3
										// % 4 = 3 is past 2, so time becomes 4 - 3 = 1.
										var t = time % time2;

										time = t <= lastKeyTime ? t : time2 - t;
									}
								}

								// check that time is too big
								if (time >= lastKeyTime)
								{
									// Past the last key, the final keyframe is held as is; setting
									// lerpKeyframeIndex makes the write step copy it instead of
									// blending.
									lerpKeyframeIndex = keyframeCount - 1;
								}
								else
								{
									// The first key whose Time reaches the current time ends the
									// search. With keys at 0, 1 and 2 and time 0.25, it stops at
									// index 1 and blends keys 0 and 1 with t = 0.25; a time at or
									// before key 0 takes key 0 unblended.
									for (int keyframeIndex = 0; keyframeIndex < keyframeCount; keyframeIndex++)
									{
										// search keyframe, ends after current time
										if (keyParams[keyframeIndex].Time >= time)
										{
											// check that it's no zero keyframe
											if (keyframeIndex == 0)
											{
												lerpKeyframeIndex = keyframeIndex;
											}
											else
											{
												// interpolate between 2 keyframes
												var key0 = keyParams[keyframeIndex - 1];
												var key1 = keyParams[keyframeIndex];

												float t = (time - key0.Time) / (key1.Time - key0.Time);
												var t1 = 1f - t;

												width = t1 * key0.Size.x + t * key1.Size.x;
												height = t1 * key0.Size.y + t * key1.Size.y;
												angle = t1 * key0.Angle + t * key1.Angle;
												  
												color = Color32.Lerp(key0.Color, key1.Color, t);
												
												// Keyframe Pos.x goes into offsetY and Pos.y into
												// offsetX, and the held-keyframe step below uses the
												// same pairing.
												offsetY += t1 * key0.Pos.x + t * key1.Pos.x;
												offsetX += t1 * key0.Pos.y + t * key1.Pos.y;
												cZOffset += t1 * key0.Pos.z + t * key1.Pos.z;
											}

											break;
										}
									}
								}
							}
							else
							{
								// With a single keyframe, that key is used directly with no wrap
								// or blend.
								lerpKeyframeIndex = 0;
							}
						}
					}

					// check for death of the sprite
					if ((sprite.Flags & FxSprite.Flag.Dead) != 0)
					{
						// Dead sprites are not copied to the next list, so this Render is their
						// last; the flag tells the owning effect that some of its sprites died.
						fxo.Flags |= FxObject.Flag.HasDeadSprites;
					}
					else
					{
						// write to buffers
						if (fxo.InViewFrustum)
						{
							// update geometry
							if (lerpKeyframeIndex != -1)
							{
								width = sprite.Params.SpriteData.Keyframes[lerpKeyframeIndex].Size.x;
								height = sprite.Params.SpriteData.Keyframes[lerpKeyframeIndex].Size.y;
								angle = sprite.Params.SpriteData.Keyframes[lerpKeyframeIndex].Angle;
								color = sprite.Params.SpriteData.Keyframes[lerpKeyframeIndex].Color;
								offsetY += sprite.Params.SpriteData.Keyframes[lerpKeyframeIndex].Pos.x;
								offsetX += sprite.Params.SpriteData.Keyframes[lerpKeyframeIndex].Pos.y;
								cZOffset += sprite.Params.SpriteData.Keyframes[lerpKeyframeIndex].Pos.z;
							}

							// apply scale
							float scale = sprite.Scale * fxo.Intensity;
							width *= scale;
							height *= scale;

							angle += sprite.Rotation;

							// A positive angle is replaced by 2π minus itself, so 0.5 becomes
							// about 5.78; zero and negative angles are kept.
							if (angle > 0f)
							{
								angle = 2.0f * Mathf.PI - angle;
							}

							// apply curves
							{
								if (sprite.Params.SpriteData.FadeCurve != Game.Params.Utils.ParametricCurveName.Const1)
								{
									byte v = (pc.Get(sprite.Params.SpriteData.FadeCurve)).Byte;
									// Alpha is multiplied by the curve byte and shifted right by
									// 8: alpha 200 with curve value 128 gives 100, and even 255
									// with 255 gives 254.
									color.a = (byte)(((int)color.a * (int)v) >> 8);
								}
							}

							cZ += cZOffset;

							// All four vertices carry the same center, with the angle in z; the
							// corners differ only by the signed width and height in the tangents
							// and by their UVs.
							mVertices[nv].Set(cX, cY, angle);
							mVertices[nv + 1].Set(cX, cY, angle);
							mVertices[nv + 2].Set(cX, cY, angle);
							mVertices[nv + 3].Set(cX, cY, angle);

							mTangents[nv].Set(offsetY, offsetX, -width, -height);
							mTangents[nv + 1].Set(offsetY, offsetX, width, -height);
							mTangents[nv + 2].Set(offsetY, offsetX, -width, height);
							mTangents[nv + 3].Set(offsetY, offsetX, width, height);

							mUvs[nv].Set(uvX0, uvY0);
							mUvs[nv + 1].Set(uvX1, uvY0);
							mUvs[nv + 2].Set(uvX0, uvY1);
							mUvs[nv + 3].Set(uvX1, uvY1);

							// The normal stream carries the effect direction in xy and the final
							// depth in z, not a surface normal.
							mNormals[nv].Set(dirX, dirY, cZ);
							mNormals[nv + 1].Set(dirX, dirY, cZ);
							mNormals[nv + 2].Set(dirX, dirY, cZ);
							mNormals[nv + 3].Set(dirX, dirY, cZ);

							mColors[nv] = color;
							mColors[nv + 1] = color;
							mColors[nv + 2] = color;
							mColors[nv + 3] = color;

							// Each quad is two triangles, (2, 1, 0) and (2, 3, 1), over corners
							// ordered by sign as (-,-), (+,-), (-,+), (+,+).
							mIndicies[ni + 0] = nv + 2;
							mIndicies[ni + 1] = nv + 1;
							mIndicies[ni + 2] = nv;
							mIndicies[ni + 3] = nv + 2;
							mIndicies[ni + 4] = nv + 3;
							mIndicies[ni + 5] = nv + 1;
							nv += 4;
							ni += 6;
						}

						// Sprites outside the frustum also reach this line, so they stay alive and
						// keep aging without being drawn.
						mSpritesNext.Add(sprite);
					}
				}

				ra.mPerformanceFxMath.Stop();
			}

			// The emptied current list becomes the next call's output list, and the survivors now
			// sit in the list that mSprites points to.
			mSprites.Clear();

			// swap sprite buffers
			var tmp = mSpritesNext;
			mSpritesNext = mSprites;
			mSprites = tmp;

			// UpdateMeshData also runs when nothing was written, with zero counts.
			UpdateMeshData(ni, nv, null, false);

			// ni / 6 is the number of quads written in this call; 10 visible sprites give 60
			// indices and a value of 10.
			int triangleCount = ni / 6;
			Update(renderOrderId, triangleCount);

			if (ni > 0)
			{
				Gfx.RenderCallCount++;
				Gfx.FxSpritesRenderedCount += triangleCount;
			}
		}
	}
}
