using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lib.Core;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Core.Data;
using Lib.Engine.Audio;
using Lib.Engine.GameData;
using Lib.Core.Math;
using Lib.Engine.Descriptor;
using Lib.Core.Logging;
using Lib.Engine.Params;
using Game.Params;

namespace Lib.Engine.Graphics.Fx {

    /// <summary>
    /// Manages fx objects, creation, partitioning, culling.
    /// </summary>
    public class FxManager : TaldevexObject, IAudioPropertyProvider {
        /// <summary>
        /// Id 0 means "no id", both for server projectile ids and internal ids; internal ids start
        /// at 1 so 0 is never handed out.
        /// </summary>
        public const uint UNUSED_FXOBJECT_ID = 0;

        /// <summary>
        /// Collection of 'live' objects ... current frame
        /// </summary>
		protected List<FxObject> mObjects;

        /// <summary>
        /// Collection of 'live' objects ... next frame
        /// </summary>
        protected List<FxObject> mObjectsNext;
        private static readonly Logger log = Log.GetLoggerForClass(typeof(FxManager));

        public static float ViewAngleSin = 0;

        /// <summary>
        /// When true, in Update, take a record of the previous set of vertices as a quad and make a new one. Only used by trails.
        /// </summary>
        public static bool ShouldCreateNewTrailQuad = true;

		/// <summary>
		/// Collection of objects (double buffer 0)
		/// </summary>
		protected List<FxObject> mObjects0;

		/// <summary>
		/// Collection of objects (double buffer 1)
		/// </summary>
		protected List<FxObject> mObjects1;

        /// <summary>
        /// Collection of objects (auto generated unique ids) key = Id
        /// </summary>
        protected Dictionary<uint, FxObject> mObjectsDictionary;

        /// <summary>
        /// Collection of objects (internal) key = InternalId
        /// </summary>
        protected Dictionary<uint, FxObject> mObjectsDictionaryInternal;

        protected uint mInternalIndexFree = 1;

        protected Dictionary<string, FxObjectDescrParams> mObjectsDescrDictionary = new Dictionary<string, FxObjectDescrParams>();
        public Dictionary<string, FxObjectDescrParams> ObjectsDescrDictionary {
            get { return mObjectsDescrDictionary; }
        }

        /** A separate copy of texture atlases than contained within the params for implementation purposes
            we should consider removing the params util only the reference copy, but that's a bigger change */
        protected Dictionary<string, GfxTextureAtlas> mTextureAtlases;
        public GfxTextureAtlas GetAtlas(string name) {
            return mTextureAtlases[name];
        }


        /// <summary>
        /// Iso camera
        /// </summary>
        public static IsoCartXForms mIso;

        /// <summary>
        /// Test of dead objects allocation ... spawn once, only
        /// </summary>
        protected List<FxObject> mFreeObjectsThisFrame;

        /// <summary>
        /// Test of sprite dead list allocation
        /// </summary>
        protected List<FxSprite> mFreeSpritesThisFrame;

        /// <summary>
        /// Lens flare camera, used to determine the screen's center, in game coordinates
        /// </summary>
        public UnityEngine.Vector2 ScreenCenterInWorld = new UnityEngine.Vector2(0, 0);

        public UnityEngine.Vector2 InvCameraView = new UnityEngine.Vector2(0, 0);
        public float LensFlareSpriteScale = 1f;

        protected UnityEngine.Camera mCamera;
        
        /// <summary>
        /// Rebuilt each Update from the fx quality setting; indexed by an event's quality level.
        /// </summary>
        public bool[] EventLevelVisible;        //this is calced once, based on fx quality settings, during Fx.Update().  EventLevelVisible(i) tell you if an fx with event.eventQuality == i should be visible.  This might need to be moved else where when we get around to cleaning up quality settings.


        private int CreateNewTrailQuadCount = 0;

        //triggers camera shake (for now)
        public Call<FxObjectEventParams> CameraShakeCallbackFunction;

        /// <summary>
        /// Time .... seconds
        /// </summary>
        public static float Time = 0;

        public static MemoryPool<FxObject> FreeObjects;
        public static MemoryPool<FxSprite> FreeSprites;
        public static MemoryPool<FxTrail> FreeTrails;
        public static MemoryPool<FxSwarm> FreeSwarms;
        public static MemoryPool<Hermite2d> FreeHermite2ds;

        /// <summary>
        /// The viewport center
        /// </summary>
        Vector3 mViewportCenter = new Vector3(0.5f, 0.5f, 0f);

        /// <summary>
        /// The type of attached audio to pass to the engine to get properties
        /// </summary>
        protected string mType;

        /// <summary>
        /// the category of attached audio to pass to the engine to get properties
        /// </summary>
        protected string mCategory;

        private Call mOnLoaded = null;
        private bool mIsLoaded;
        FxList mFxList;

        /// <summary>
        /// Reset runs before the FxList exists, and the descriptor dictionary then is the empty one
        /// from its initializer.
        /// </summary>
        public FxManager() {
            mIsLoaded = false;
            Reset();

            mFxList = new FxList();
            mFxList.Init(Call.Make(OnFxListLoaded));
        }

        public int GetNumObjects() {
            return mObjects.Count;
        }

        //Called when entire list is loaded
        public void OnLoaded(Call onLoaded) {
            // Only one pending callback is stored; registering again before loading finishes
            // replaces the earlier one.
            if(mIsLoaded) {
                onLoaded.Process();
            } else {
                mOnLoaded = onLoaded;
            }
        }

        /// <summary>
        /// Called when the FxList is loaded
        /// </summary>
        private void OnFxListLoaded() {
            // The manager takes over the FxList's dictionaries, so the descriptor pack can be
            // dropped below while play mode is running.
            mObjectsDescrDictionary = mFxList.mObjectsDescrDictionary;
            mTextureAtlases = mFxList.mTextureAtlases;

            mIsLoaded = true;
            if(mOnLoaded != null) {
                mOnLoaded.Process();
            }
            
            //possible area for memory optimization is destroy the descriptor pack once we've loaded it
            //but we keep it for now, so we can be ready for hot code reloading and more to the point
            //Gfx uses the descriptors for the return from onload for the whole system. Maybe we should try to manage it there?
            if (Application.isPlaying) {
                Singleton<DataManager>.Inst.RemoveDescriptorPack("fxsystem");
            }

        }

        /// <summary>
        /// Set the iso camera
        /// </summary>
        /// <param name="iso"></param>
        public void SetIso(IsoCartXForms iso) {
            mIso = iso;
            ViewAngleSin = iso.ViewAngleSin;
        }

        public void SetLensFlareCamera(UnityEngine.Camera lensFlareCamera) {
            mCamera = lensFlareCamera;
        }

        public bool HackIsLoaded() {
            return mObjectsDescrDictionary != null;
        }

        /// <summary>
        /// Reset to post-ctor state
        /// </summary>
        public void Reset() {
            // Pools are static and recreated here, so any pooled object from before a Reset is not
            // returned to the new pools.
            mObjects0 = new List<FxObject>();
            mObjects1 = new List<FxObject>();

            mObjectsDictionary = new Dictionary<uint, FxObject>();
            mObjectsDictionaryInternal = new Dictionary<uint, FxObject>();

            FreeObjects = new MemoryPool<FxObject>();
            FreeSprites = new MemoryPool<FxSprite>();
            FreeTrails = new MemoryPool<FxTrail>();
            FreeSwarms = new MemoryPool<FxSwarm>();
            FreeHermite2ds = new MemoryPool<Hermite2d>();

            mFreeObjectsThisFrame = new List<FxObject>();
            mFreeSpritesThisFrame = new List<FxSprite>();

            mObjects = mObjects0;
            mObjectsNext = mObjects1;

            mIso = null;
            ViewAngleSin = 0;
            Time = 0;
            mInternalIndexFree = 1;

            mCamera = null;
            ScreenCenterInWorld.Set(0, 0);

            CameraShakeCallbackFunction = null;

            // Descriptor state such as cached sound params is cleared as well, so audio gets
            // attached again on next use.
            foreach (var kvp in mObjectsDescrDictionary) {
                kvp.Value.Reset();
            }
        }

        //kills all objects with totalLiveTime (wall clock) less then 1000
        public void DestroyShortLiveObjects() {
            // Objects are only flagged here; they are disposed and removed during the next Update.
            foreach(var fxObj in mObjects) {
                if(fxObj != null && fxObj.TotalLiveTime < 1000) {
                    fxObj.Flags |= FxObject.Flag.Dead;
                }
            }
        }

        //Processes a projectileState, if one with the id exists, updates it
        //Else if the projType exists, creates one
        public void processProjectileState(game.combat.comms.ProjectileState projState, game.combat.comms.PlayerState playerState, uint endStateTime, bool isVisualFriendly) {
            // States that arrive before descriptors load are dropped rather than queued.
            if(!HackIsLoaded()) {
                return;
            }

            // Existing ids are updated, unknown ids with a projectile type create a new object; a
            // state without an id is ignored.
            if(projState.idSpecified) {
                DebugUtils.Assert(projState.id != UNUSED_FXOBJECT_ID, "projState.id == UNUSED_FXOBJECT_ID");
                FxObject fxObj;
                if(mObjectsDictionary.TryGetValue(projState.id, out fxObj)) {
                    fxObj.ProcessState(projState, endStateTime);
                    if ((fxObj.Params != null) && (projState.ricochetSpecified) && (projState.ricochet)) {
                        AttachRicochetAudioEvent(fxObj.Params);
                    }
                }
                else if(projState.projectiletype != null) {
                    CreateFxObject(projState, isVisualFriendly);
                }
            }
        }

        /// <summary>
        /// Create a new FX object based on our passed in projState
        /// </summary>
        protected void CreateFxObject(game.combat.comms.ProjectileState projState, bool isVisualFriendly) {

            var projGameData = Context.Root.Get("objects." + projState.projectiletype);

            string fxID = null;
            
            // Falls back to "visual" when no "visualFriendly" entry exists or it is empty.
            if (isVisualFriendly) {
                //projectile is a friendly so we use visual friendly parameter
                projGameData.TryGetValue("visualFriendly", out fxID);
            }
            if (String.IsNullOrEmpty(fxID)) {
                //projState does not have a friendly so we use the visual parameter (for backwards compatibility)
                projGameData.TryGetValue("visual", out fxID);
            }

            if (!String.IsNullOrEmpty(fxID)) {
                // The visual may be a comma list indexed by chain. Example: "a,b,c" with chain 1
                // gives "b", chain 5 gives "c".
                if(projState.chainSpecified) {
                    var tokens = fxID.Split(',');
                    if(projState.chain < tokens.Length) {
                        fxID = tokens[projState.chain];
                    }
                    else {
                        //just use the last one for now
                        fxID = tokens.Last();
                    }
                }

                FxObjectDescrParams fxDescr = null;
                mObjectsDescrDictionary.TryGetValue(fxID, out fxDescr);
                if(fxDescr != null) {

                    FxObject fxObject = GetUnusedFxObject(fxDescr, projState.id);

                    // Registered in the internal table before InitFromProjectileState, so the
                    // object can already be found by internal id during init.
                    mObjectsDictionaryInternal[fxObject.InternalId] = fxObject;
                    FxObject parentObject;
                    // The parent is linked only if it is already live; a parent arriving later is
                    // not linked afterwards.
                    if(projState.parentProjectileIdSpecified && mObjectsDictionary.TryGetValue(projState.parentProjectileId, out parentObject)) {
                        fxObject.ParentInternalId = parentObject.InternalId;
                    }

                    fxObject.InitFromProjectileState(fxDescr, projState, this);
                    fxObject.ModAoESize = projState.modaoesize;

                    //attach audio events
                    var type = projGameData["type"] as string;
                    var soundLookup = projGameData["soundLookup"] as string;
                    AttachHitAudioEvent(fxDescr, type, soundLookup);
                    AttachFlyingAudioEvent(fxDescr, type, soundLookup);

                    // The server-id mapping is set last, after init and audio setup.
                    mObjectsDictionary[projState.id] = fxObject;
                }
                else {
                    log.RemoteGameError("GAME.FXSystem.MissingDescr", "'" + projState.projectiletype + "', entries in dictionary: " + mObjectsDescrDictionary.Count, null);
                }
			}
        }

        public FxObject GetUnusedFxObject(FxObjectDescrParams desc, uint id) {
            FxObject fxObject = FreeObjects.Alloc();
            fxObject.Reset(desc, id);
            // Internal ids only increase and are never reused while the manager lives; Reset
            // starts them at 1 again.
            fxObject.InternalId = mInternalIndexFree;
            mInternalIndexFree++;
            // Added to the current list, so it is updated in the same frame if created before
            // Update walks the list.
            mObjects.Add(fxObject);
            return fxObject;
        }

        /// <summary>
        /// Create an FX object to be kept around, and kept track of using the mObjectsDictionaryInternal
        /// </summary>
        public uint CreateFxObjectInternal(string descID, float posx, float posy, FxObject.Flag flags = 0) {
            FxObjectDescrParams fxDescr = null;

            mObjectsDescrDictionary.TryGetValue(descID, out fxDescr);
            if(fxDescr != null) {
                // Objects made here have no server id and are tracked only by internal id; 0 is
                // returned when the descriptor is missing.
                FxObject fxObject = GetUnusedFxObject(fxDescr, UNUSED_FXOBJECT_ID);
                mObjectsDictionaryInternal.Add(fxObject.InternalId, fxObject);
                fxObject.Init(fxDescr.EventsTime, posx, posy);
                fxObject.Flags |= flags;
                return fxObject.InternalId;
            }
            else {
                UnityEngine.Debug.Log("FXSystem: missing descriptor: '" + descID + "'");
            }
            return 0;
        }

        /// <summary>
        /// The object goes back to the pool only at the end of Update, so it is never reallocated
        /// during the same update pass.
        /// </summary>
        void DisposeFxObject(FxObject fxObj) {
            if (fxObj.Id != UNUSED_FXOBJECT_ID) {
                mObjectsDictionary.Remove(fxObj.Id);
            }
            if(fxObj.InternalId != UNUSED_FXOBJECT_ID) {
                mObjectsDictionaryInternal.Remove(fxObj.InternalId);
            }
            fxObj.Dispose(this);
            mFreeObjectsThisFrame.Add(fxObj);
        }

        /// <summary>
        /// Dispose the sprite asap
        /// </summary>
        public void DisposeFxSprite(FxSprite sprite) {
            sprite.Dispose();
            mFreeSpritesThisFrame.Add(sprite);
        }

        /// <summary>
        /// Dispose an FxObject based on it's internal Id
        /// </summary>
        public void DisposeFxObjectInternalId(uint iid) {
            // Only flags the object; disposal happens on the next Update.
            FxObject fxObj = null;
            mObjectsDictionaryInternal.TryGetValue(iid, out fxObj);
            if (fxObj != null) {
                fxObj.Flags |= FxObject.Flag.Dead;
            }
        }

        /// <summary>
        /// Retrieve an FxObject based on it's internal Id
        /// </summary>
        public FxObject GetFxObjectInternalId(uint iid) {
            FxObject fxObj;
            mObjectsDictionaryInternal.TryGetValue(iid, out fxObj);
            return fxObj;
        }

        private void EvaluateEventVisiblityTable() {

            var len = System.Enum.GetNames(typeof(GfxQualitySettings.Level)).Length;
            EventLevelVisible = new bool[len];
            GfxQualitySettings.Level qualityLevel = Singleton<Gfx>.Inst.QualitySettings.FxEvents;
            for (int i = 0; i < len ; i++) {
                // Levels at or below the current quality are visible. Example: quality at index 2
                // makes 0, 1 and 2 visible.
                EventLevelVisible[i] = i <= (int)qualityLevel;
            }
            // The Low entry is visible only when quality is exactly Low, overriding the rule
            // above.
            EventLevelVisible[ (int)GfxQualitySettings.Level.Low ] = (qualityLevel == GfxQualitySettings.Level.Low);  //older builds had this hack
        }


        /// <summary>
        /// Update the fx objects
        /// </summary>
        public void Update(float dt) {
            if(!HackIsLoaded()) {
                return;
            }

            // Time scaling applies to everything after this, including the fx clock and each
            // object's update.
            dt *= TimeManager.TimeScale;
            Time += dt;

            EvaluateEventVisiblityTable();

			ShouldCreateNewTrailQuad = false;

			// A paused game (dt near zero) does not advance the trail counter, so trails stop
			// adding quads.
			if (dt >= 0.00001f) {
				++CreateNewTrailQuadCount;
			}
			// A new trail quad is allowed once every NewTrailQuadRate frames; the flag stays true
			// for this frame only.
			if (CreateNewTrailQuadCount >= Singleton<Gfx>.Inst.QualitySettings.NewTrailQuadRate) {
				CreateNewTrailQuadCount = 0;
				ShouldCreateNewTrailQuad = true;
            }


			if (mCamera != null && Camera.main != null) {
				Vector3 worldPos = mCamera.ViewportToWorldPoint(mViewportCenter);
                ScreenCenterInWorld.Set(worldPos.x, worldPos.y);
                float mainCamHeight = Camera.main.orthographicSize * 2f;
                float mainCamWidth = mainCamHeight * Screen.width / Screen.height;
                // Example: orthographic size 5 on a 16:9 screen gives height 10, width about 17.8,
                // and scalers 0.2 and about 0.112.
                InvCameraView.Set(2f / mainCamHeight, 2f / mainCamWidth);  // Scalers for width/height to take lenCamera.icCameraSize into account.
			}

            // Dead sprites are cleaned before any object updates so they are freed in the same
            // frame.
            for (int i = 0; i < mObjects.Count; i++) {
                FxObject obj = mObjects[i];
                if (obj.Flags.HasFlag(FxObject.Flag.HasDeadSprites)) {
                    obj.CleanDeadSprites(this);
                }
            }

            // The count is read each pass, so objects created during updates are updated this
            // frame too and carried over.
            for (int i=0; i<mObjects.Count; i++) {
                FxObject fxObj = mObjects[i];
                fxObj.Update(dt, this);
                if (fxObj.Flags.HasFlag(FxObject.Flag.Dead)) {
                    DisposeFxObject(fxObj);
                } else {
                    mObjectsNext.Add(fxObj);
                }
            }
            mObjects.Clear();

            //swap
			List<FxObject> temp = mObjects;
			// The lists are swapped rather than rebuilt, avoiding a new allocation every frame.
			mObjects = mObjectsNext;
			mObjectsNext = temp;

            // Freeing waits until every object has updated, so nothing still in use this frame
            // goes back to the pool.
            int count = mFreeObjectsThisFrame.Count;
            for(int i=0; i<count; i++) {
                FxObject obj = mFreeObjectsThisFrame[i];
                FreeObjects.Free(obj);
            }
            mFreeObjectsThisFrame.Clear();

            count = mFreeSpritesThisFrame.Count;
            for(int i=0; i<count; i++) {
                FxSprite obj = mFreeSpritesThisFrame[i];
                FreeSprites.Free(obj);
            }
            mFreeSpritesThisFrame.Clear();

		}

        /// <summary>
        /// Sound params are cached on the descriptor, so the first projectile decides the sound for
        /// all later ones with that descriptor.
        /// </summary>
        public void AttachHitAudioEvent(FxObjectDescrParams desc, string audioType, string audioCategory) {
            if (desc.SoundInitParams_Hit == null) {
                // mType and mCategory must be set before the lookup because the audio engine reads
                // them back through HasAudioProperty on this manager.
                mType = audioType;
                mCategory = audioCategory;
                desc.SoundInitParams_Hit = Singleton<Lib.Engine.Audio.AudioEngine>.Inst.GetSoundFromBankName("weaponhit", this);
            }
        }

        public void AttachFlyingAudioEvent(FxObjectDescrParams desc, string audioType, string audioCategory) {
            if (desc.SoundInitParams_Flying == null) {
                mType = audioType;
                mCategory = audioCategory;
                desc.SoundInitParams_Flying = Singleton<Lib.Engine.Audio.AudioEngine>.Inst.GetSoundFromBankName("weaponflying", this);
            }
        }

        public void AttachRicochetAudioEvent(FxObjectDescrParams desc) {
            if (desc.SoundInitParams_Ricochet == null) {
                // No property provider is given, so the ricochet sound does not depend on
                // projectile type or category.
                desc.SoundInitParams_Ricochet = Singleton<Lib.Engine.Audio.AudioEngine>.Inst.GetSoundFromBankName("ricochet", null);
            }
        }

        private void LogList(string name, Dictionary<string, int> data) {
            // Sort it by total number in descending order
            var list = new List<KeyValuePair<string, int>>();
            foreach (var kvp in data) { list.Add(kvp); }
            list.Sort((a, b) => { return b.Value.CompareTo(a.Value); });

            log.Info(name);
            foreach (var kvp in list) {
                log.Info(kvp.Value, "  ", kvp.Key);
            }
            log.Info("\n");
        }

        public void LogCurrentUse() {
            var bySprite = new Dictionary<string, int>();
            var byFxObject = new Dictionary<string, int>();
            for (int i = 0, count = mObjects.Count; i < count; i++) {
                var obj = mObjects[i];
                // Objects without Params are counted under "<Dynamic>".
                var key = (obj.Params == null) ? "<Dynamic>" : obj.Params.Name;
                if (byFxObject.ContainsKey(key))
                    byFxObject[key] += 1;
                else
                    byFxObject[key] = 1;
                for (int j = 0, spriteCount = obj.Sprites.Count; j < spriteCount; j++) {
                    var sprite = obj.Sprites[j];
                    key = sprite.Params.Url;
                    if (bySprite.ContainsKey(key))
                        bySprite[key] += 1;
                    else
                        bySprite[key] = 1;
                }
            }
            LogList("=== FxObjects ===", byFxObject);
            LogList("=== FxSprites ===", bySprite);
        }

        /// <summary>
        /// Answers only "type" and "category"; other keys return false.
        /// </summary>
        public virtual bool HasAudioProperty(string key, string value) {
            switch (key) {
                case "type":
                    return value == mType;

                case "category":
                    return value == mCategory;
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Handler for when we reload the FX Params list
        /// </summary>
        /// <param name="fxParams"></param>
        public void OnPrefabReloaded(FxObjectParams fxParams) {
            var descrDict = new Dictionary<string, FxObjectDescrParams>();
            foreach(var fxObjectDescr in fxParams.FxObjects) {
                // Duplicate names in the reloaded list throw, because Add is used.
                descrDict.Add(fxObjectDescr.Name, fxObjectDescr);
            }

            for(int i=0; i<mObjects.Count; i++) {
                var fxObj = mObjects[i];

                // Live objects take the new params by name; names missing from the reload leave
                // the object unchanged.
                if (fxObj.Params != null && !string.IsNullOrEmpty(fxObj.Params.Name)) {
                    FxObjectDescrParams newParams = null;
                    if(descrDict.TryGetValue(fxObj.Params.Name, out newParams)) {
                        fxObj.ApplyNewParams(newParams);
                    }
                }
            }
        }
    } // FxManager
}

/* ----------------------------------------------------------------------- *
 *                                   EOF                                   *
 * ----------------------------------------------------------------------- */
