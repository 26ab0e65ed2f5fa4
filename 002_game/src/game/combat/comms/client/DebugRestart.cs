/*
 * Defines an empty protobuf message, so serializing it writes no declared fields and its type
 * alone carries the meaning. Unknown fields are still kept in the extension object.
 */
using System;
using ProtoBuf;

#pragma warning disable CS1591, CS0612

namespace game.combat.comms.client
{
    [ProtoContract(Name = @"DebugRestart")]
    [global::System.Serializable]
    public class DebugRestart : IExtensible
    {
        private IExtension extensionObject;

        public DebugRestart() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
