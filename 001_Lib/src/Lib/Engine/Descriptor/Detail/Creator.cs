/*
 * Creates descriptors of a concrete Descr subtype from JSON; each type T has one shared Inst, and
 * the private constructor prevents any other instances.
 */
using Lib.Core;
using Newtonsoft.Json;

namespace Lib.Engine.Descriptor.Detail
{
    public abstract class Creator : TaldevexObject
    {
        public abstract Descr New(JsonSerializer js, JsonReader reader);
    }

    public class Creator<T> : Creator where T : Descr
    {
        private Creator() { }

        public static readonly Creator<T> Inst = new Creator<T>();
        
        public override Descr New(JsonSerializer js, JsonReader reader)
        {
            return js.Deserialize<T>(reader);
        }
    }
}
