namespace Game.Params
{
    using Lib.Engine.Graphics;
    using Lib.Engine.Params;
    using UnityEngine;

    /// <summary>
    /// One event of an fx object: what it starts (Type), when (Time, seconds after the object's
    /// birth), at which quality level it shows, where (Offset) and, for sprites, from which atlas
    /// entry (the inherited Url). Only the data block of its type is read.
    /// </summary>
    [System.Serializable]
    public class FxObjectEventParams : AtlasParams
    {
        public enum EventType
        {
            Sprite,
            FxObject,
            Trail,
            Swarm,
            CameraShake,
        }

        public EventType Type;
        public float Time;
        public GfxQualitySettings.Level Quality;
        public int Count = 1;
        public Vector2 Offset;

        public FxObjectEventSpriteParams SpriteData = FxObjectEventSpriteParams.Create();
        public FxObjectEventFxObjectParams FxObjectData = FxObjectEventFxObjectParams.Create();
        public FxObjectEventTrailParams TrailData = FxObjectEventTrailParams.Create();
        public FxObjectEventSwarmParams SwarmData;
        public FxObjectEventCameraShakeParams CameraShakeData;

        public override void Init()
        {
            base.Init();

            if (Type == EventType.Sprite)
            {
                SpriteData.Init();
            }
            FxObjectData.Init();
        }
    }
}
