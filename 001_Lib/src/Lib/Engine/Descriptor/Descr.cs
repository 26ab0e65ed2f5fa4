/*
 * Base for all descriptors: it provides serialization, an AfterLoad hook that receives the parent
 * URL, and CreateDisplay, which returns null unless a subclass overrides it.
 */
using Lib.Core;
using Lib.Core.Data;
using Lib.Engine.Descriptor.Detail;
using Lib.Engine.Graphics.Display;
using Newtonsoft.Json;

namespace Lib.Engine.Descriptor
{
    public class Descr : TaldevexObject, ISerializable
    {
        public virtual void AfterLoad(string parentUrl)
        {
        }

        public virtual void Serialize(ISerializer serializer)
        {
        }

        public virtual GfxDisplay CreateDisplay(string viewport = null, bool mirrored = false)
        {
            return null;
        }
    }
}
