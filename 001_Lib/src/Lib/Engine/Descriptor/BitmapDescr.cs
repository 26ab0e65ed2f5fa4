/*
 * Describes one standalone bitmap sprite: hotspot, area, target viewport and a depth kept within
 * [-1, 1]; CreateDisplay makes a GfxSprite for it with no atlas instance.
 */
using Lib.Core.Data;
using Lib.Core.Math;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Display;

namespace Lib.Engine.Descriptor
{
    public class BitmapDescr : AtlasBaseDescr
    {
        public string Viewport = "topoverlay";
        protected float mDepth = -1f;

        public Vector2 HotSpot;
        public Rect Area;

        /// <summary>
        /// Write-only, and it sets only the area's width and height, leaving its position as it
        /// was.
        /// </summary>
        public Size Size
        {
            set { Area.Val.width = value.Width; Area.Val.height = value.Height; }
        }

        public float Depth
        {
            get { return mDepth; }
            // Example: setting 2.5 stores 1, and setting -3 stores -1.
            set { mDepth = value; mDepth = MathUtils.Clamp(mDepth, -1f, 1f); }
        }

        #region serialization

        public override void Serialize(ISerializer serializer)
        {
            base.Serialize(serializer);

            HotSpot.Val = serializer.SerializeVec2(HotSpot.Val);
            Area.Val = serializer.SerializeRect(Area.Val);
            Viewport = serializer.SerializeString(Viewport);
            // The raw field is serialized, so a stored value does not go through the clamp in the
            // Depth setter.
            mDepth = serializer.SerializeFloat(mDepth);
        }

        #endregion

        public override GfxDisplay CreateDisplay(string viewport = null, bool mirrored = false)
        {
            var sprite = new GfxSprite();
            // The viewport argument is passed on as given, with a null atlas instance and this
            // descriptor as the source.
            sprite.Init(viewport, mUrl, (GfxSpriteAtlasInstance)null, this);

            return sprite;
        }
    }
}
