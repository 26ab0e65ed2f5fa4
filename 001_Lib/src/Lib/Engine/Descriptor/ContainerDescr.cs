/*
 * Describes a container display made of child elements, each naming another descriptor by URL,
 * with hotspot, area, viewport and colour. After loading, AfterLoad marks ignored elements as
 * "BLANK" and requests each remaining element's descriptor as a child of the parent URL;
 * OnElementLoaded stores each result at its element's index. Elements flagged
 * DisableOnLowEndDevice load only when the memory level is above LOW and the application is
 * playing. CreateDisplay builds a GfxContainer from this descriptor.
 */
using Lib.Core;
using Lib.Core.Converter;
using Lib.Core.Data;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Graphics;
using Lib.Engine.Graphics.Display;
using Newtonsoft.Json;

namespace Lib.Engine.Descriptor
{
    public class ContainerDescr : DisplayDescr
    {
        public class Element : TaldevexObject, ISerializable
        {
            /// <summary>
            /// -1 is the default when no starting frame is given.
            /// </summary>
            public int StartingFrame = -1;
            public string Url;
            public Rect Indent;
            public float FrameSpeed;
            public string Value;
            [JsonConverter(typeof(BoolConverter))]
            public bool IsMirrored;
            [JsonConverter(typeof(BoolConverter))]
            public bool Ignore;
            /// <summary>
            /// Not serialized; filled at run time by OnElementLoaded, and stays null for elements
            /// that are skipped.
            /// </summary>
            public Descr Descr;
            [JsonConverter(typeof(BoolConverter))]
            public bool DisableOnLowEndDevice;

            /// <summary>
            /// Serialization order: Url, Indent, FrameSpeed, StartingFrame, Value, IsMirrored,
            /// Ignore, DisableOnLowEndDevice.
            /// </summary>
            public void Serialize(ISerializer serializer)
            {
                Url = serializer.SerializeString(Url);
                Indent.Val = serializer.SerializeRect(Indent.Val);
                FrameSpeed = serializer.SerializeFloat(FrameSpeed);
                StartingFrame = serializer.SerializeInt(StartingFrame);
                Value = serializer.SerializeString(Value);
                IsMirrored = serializer.SerializeBool(IsMirrored);
                Ignore = serializer.SerializeBool(Ignore);
                DisableOnLowEndDevice = serializer.SerializeBool(DisableOnLowEndDevice);
            }
        }

        public Vector2 HotSpot;
        public Rect Area;
        public Element[] Elements;
        public string Viewport;
        public uint Color;
        [JsonConverter(typeof(BoolConverter))]
        public bool CacheAnimationTimeline = false;

        #region serialization

        /// <summary>
        /// KeyframerName comes from the base class but is written here after Color;
        /// CacheAnimationTimeline is not part of this serialization.
        /// </summary>
        public override void Serialize(ISerializer serializer)
        {
            base.Serialize(serializer);

            HotSpot.Val = serializer.SerializeVec2(HotSpot.Val);
            Area.Val = serializer.SerializeRect(Area.Val);
            Elements = serializer.SerializeArrayOfClasses(Elements);
            Viewport = serializer.SerializeString(Viewport);
            Color = serializer.SerializeUInt(Color);
            KeyframerName = serializer.SerializeString(KeyframerName);
        }

        #endregion

        public override GfxDisplay CreateDisplay(string viewport = null, bool mirrored = false)
        {
            // The descriptor's own Viewport wins, and the argument is used only when it is null.
            var glContainer = new GfxContainer(this, Viewport != null ? Viewport : viewport);
            return glContainer;
        }

        public override void AfterLoad(string parentUrl)
        {
            base.AfterLoad(parentUrl);

            // The first pass turns ignored elements into "BLANK", so the second pass skips them
            // along with elements whose URL is already "BLANK".
            for (var i = 0; i < Elements.Length; i++)
            {
                if (Elements[i].Ignore)
                {
                    Elements[i].Url = "BLANK";
                }
            }

            for (var i = 0; i < Elements.Length; i++)
            {
                if (Elements[i].Url != "BLANK")
                {
                    // Elements not flagged always load; flagged ones need a memory level above LOW
                    // and play mode, so outside play mode they never load.
                    if (!Elements[i].DisableOnLowEndDevice || (GfxQualitySettings.Inst.MemoryLevel > GfxQualitySettings.MemoryLevelType.LOW && UnityEngine.Application.isPlaying))
                    {
                        // The index is bound into the callback so each loaded descriptor lands in
                        // its own element's slot.
                        DescrManager.Inst.LoadChild(parentUrl, Elements[i].Url, Call<Descr>.Make(OnElementLoaded, i));
                    }
                }
            }
        }

        private void OnElementLoaded(Descr d, int index)
        {
            Elements[index].Descr = d;
        }
    }
}
