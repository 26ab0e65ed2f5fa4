/*
 * Adds a background image URL and a padding rectangle to interface descriptor data; both are
 * serialized after the base class fields.
 */
using Lib.Core.Data;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Display;

namespace Lib.Engine.Descriptor
{
    public class BackgroundDescr : InterfaceDescr
    {
        public string BackgroundUrl;
        public Rect BackgroundPadding;

        #region serialization

        public override void Serialize(ISerializer serializer)
        {
            base.Serialize(serializer);

            BackgroundUrl = serializer.SerializeString(BackgroundUrl);
            // Only the inner Val is serialized, and it is assigned back so that reading and
            // writing share one call.
            BackgroundPadding.Val = serializer.SerializeRect(BackgroundPadding.Val);
        }

        #endregion
    }
}
