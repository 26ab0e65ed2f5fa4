/*
 * Carries one combat update as a protobuf message: a time step, a player number and a list of ship
 * states. Both scalar fields are marked required. The list is exposed without a setter, so
 * deserialization adds into the list created with the object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

#pragma warning disable CS1591, CS0612

namespace game.combat.comms
{
    [ProtoContract(Name = @"CombatState")]
    [global::System.Serializable]
    public class CombatState : IExtensible
    {
        private float _deltaTime;
        private int _playerId;
        /// <summary>
        /// The list is created once and never replaced, so it is never null. An empty list writes
        /// no field 3 entries at all.
        /// </summary>
        private readonly List<ShipState> _shipStates = new List<ShipState>();
        private IExtension extensionObject;

        public CombatState() {}

        [ProtoMember(1, IsRequired = true, Name = @"deltaTime", DataFormat = DataFormat.FixedSize)]
        public float deltaTime
        {
            get => _deltaTime;
            set => _deltaTime = value;
        }

        [ProtoMember(2, IsRequired = true, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        public int playerId
        {
            get => _playerId;
            set => _playerId = value;
        }

        [ProtoMember(3, Name = @"shipStates", DataFormat = DataFormat.Default)]
        public List<ShipState> shipStates => _shipStates;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
