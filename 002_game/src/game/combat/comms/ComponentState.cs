/*
 * Describes one component's state as a protobuf message in which every field is optional. Each
 * value lives in a nullable backing field, where null means the field is absent. The public getter
 * substitutes a default: zero, an empty string or FS_NONE. The matching ...Specified property
 * reports or toggles presence, and protobuf-net calls the ShouldSerialize/Reset pairs so that
 * absent fields are skipped on write. The tags jump from 1–3 to 13–15 and then to 21–22. They are
 * fixed by the wire format, so existing numbers must not be renumbered or reused.
 */
using System;
using ProtoBuf;

#pragma warning disable CS1591, CS0612

namespace game.combat.comms
{
    [ProtoContract(Name = @"ComponentState")]
    [global::System.Serializable]
    public class ComponentState : IExtensible
    {
        /// <summary>
        /// Null means the index is absent on the wire. Every nullable field below follows the same
        /// convention.
        /// </summary>
        private uint? _index;
        private float? _direction;
        private ComponentState.FireStatus? _fire;
        private string _componentid;
        private string _slotid;
        private uint? _strikersid;
        private float? _modmaxrange;
        private float? _modminrange;
        private IExtension extensionObject;

        public ComponentState() {}

        /// <summary>
        /// TwosComplement on a uint writes a plain varint, so small indexes take one byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        public uint index
        {
            // An absent index reads as 0, so only indexSpecified can tell a sent 0 apart from no
            // value.
            get => _index ?? default(uint);
            set => _index = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get => _index != null;
            set
            {
                // The setter acts only when the request differs from the current state. With
                // _index null, setting true stores this.index, which is the default 0. With _index
                // at 5, setting false clears it. Setting true while it holds 5 leaves 5 untouched.
                if (value == (_index == null)) _index = value ? this.index : (uint?) null;
            }
        }

        /// <summary>
        /// protobuf-net finds ShouldSerialize&lt;name&gt; by its name, so index is written only
        /// when present. Renaming the property without this method breaks the match.
        /// </summary>
        private bool ShouldSerializeindex() => indexSpecified;

        /// <summary>
        /// This is also matched by name, and it returns the field to the absent state.
        /// </summary>
        private void Resetindex() => indexSpecified = false;

        /// <summary>
        /// FixedSize writes the float as four raw bytes instead of a varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"direction", DataFormat = DataFormat.FixedSize)]
        public float direction
        {
            get => _direction ?? default(float);
            set => _direction = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool directionSpecified
        {
            get => _direction != null;
            set
            {
                if (value == (_direction == null)) _direction = value ? this.direction : (float?) null;
            }
        }

        private bool ShouldSerializedirection() => directionSpecified;

        private void Resetdirection() => directionSpecified = false;

        [ProtoMember(3, IsRequired = false, Name = @"fire", DataFormat = DataFormat.TwosComplement)]
        public ComponentState.FireStatus fire
        {
            // An absent fire reads as FS_NONE, whose value 0 is shared with NONE, idle, OFF and
            // Inactive.
            get => _fire ?? ComponentState.FireStatus.FS_NONE;
            set => _fire = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool fireSpecified
        {
            get => _fire != null;
            set
            {
                if (value == (_fire == null)) _fire = value ? this.fire : (ComponentState.FireStatus?) null;
            }
        }

        private bool ShouldSerializefire() => fireSpecified;

        private void Resetfire() => fireSpecified = false;

        [ProtoMember(13, IsRequired = false, Name = @"componentid", DataFormat = DataFormat.Default)]
        public string componentid
        {
            // An absent id reads as an empty string. Assigning null makes it absent again, because
            // the setter stores the value unchanged.
            get => _componentid ?? "";
            set => _componentid = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool componentidSpecified
        {
            get => _componentid != null;
            set
            {
                // For strings, turning presence on from the absent state stores the empty string.
                if (value == (_componentid == null)) _componentid = value ? this.componentid : null;
            }
        }

        private bool ShouldSerializecomponentid() => componentidSpecified;

        private void Resetcomponentid() => componentidSpecified = false;

        [ProtoMember(14, IsRequired = false, Name = @"slotid", DataFormat = DataFormat.Default)]
        public string slotid
        {
            get => _slotid ?? "";
            set => _slotid = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool slotidSpecified
        {
            get => _slotid != null;
            set
            {
                if (value == (_slotid == null)) _slotid = value ? this.slotid : null;
            }
        }

        private bool ShouldSerializeslotid() => slotidSpecified;

        private void Resetslotid() => slotidSpecified = false;

        [ProtoMember(15, IsRequired = false, Name = @"strikersid", DataFormat = DataFormat.TwosComplement)]
        public uint strikersid
        {
            get => _strikersid ?? default(uint);
            set => _strikersid = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool strikersidSpecified
        {
            get => _strikersid != null;
            set
            {
                if (value == (_strikersid == null)) _strikersid = value ? this.strikersid : (uint?) null;
            }
        }

        private bool ShouldSerializestrikersid() => strikersidSpecified;

        private void Resetstrikersid() => strikersidSpecified = false;

        /// <summary>
        /// modmaxrange and modminrange are independent optional floats. Nothing here orders them or
        /// checks that the minimum is at most the maximum.
        /// </summary>
        [ProtoMember(21, IsRequired = false, Name = @"modmaxrange", DataFormat = DataFormat.FixedSize)]
        public float modmaxrange
        {
            get => _modmaxrange ?? default(float);
            set => _modmaxrange = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool modmaxrangeSpecified
        {
            get => _modmaxrange != null;
            set
            {
                if (value == (_modmaxrange == null)) _modmaxrange = value ? this.modmaxrange : (float?) null;
            }
        }

        private bool ShouldSerializemodmaxrange() => modmaxrangeSpecified;

        private void Resetmodmaxrange() => modmaxrangeSpecified = false;

        [ProtoMember(22, IsRequired = false, Name = @"modminrange", DataFormat = DataFormat.FixedSize)]
        public float modminrange
        {
            get => _modminrange ?? default(float);
            set => _modminrange = value;
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool modminrangeSpecified
        {
            get => _modminrange != null;
            set
            {
                if (value == (_modminrange == null)) _modminrange = value ? this.modminrange : (float?) null;
            }
        }

        private bool ShouldSerializemodminrange() => modminrangeSpecified;

        private void Resetmodminrange() => modminrangeSpecified = false;


        /// <summary>
        /// Gives protobuf-net a place to keep fields whose tags this class does not declare, so
        /// they survive a read and rewrite. The storage is created lazily, only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Only the FS_* members carry ProtoEnum attributes, and they cover the values 0 to 7.
        /// Every later member reuses one of those numbers, so Enum.ToString on a value may return
        /// any of its names. Code should compare values, not names.
        /// </summary>
        [ProtoContract(Name = @"FireStatus")]
        public enum FireStatus
        {
            [ProtoEnum(Name = @"FS_NONE", Value = 0)]
            FS_NONE = 0,

            [ProtoEnum(Name = @"FS_BEFORE", Value = 1)]
            FS_BEFORE = 1,

            [ProtoEnum(Name = @"FS_FIRE", Value = 2)]
            FS_FIRE = 2,

            [ProtoEnum(Name = @"FS_BURST_DELAY", Value = 3)]
            FS_BURST_DELAY = 3,

            [ProtoEnum(Name = @"FS_AFTER", Value = 4)]
            FS_AFTER = 4,

            [ProtoEnum(Name = @"FS_CANCEL", Value = 5)]
            FS_CANCEL = 5,

            [ProtoEnum(Name = @"FS_RETURNING", Value = 6)]
            FS_RETURNING = 6,

            [ProtoEnum(Name = @"FS_LANDING", Value = 7)]
            FS_LANDING = 7,

            // The serializer's two tables name the same numbers.
            NONE = 0,
            FIRED = 1,
            MISS = 2,
            MISS_ALREADY_FIRED = 3,
            MISS_NOT_LOADED = 4,
            MISS_NOT_LOCKED = 5,
            MISS_NOT_READY = 6,
            MISS_BROKEN = 7,
            idle = 0,
            charging = 1,
            firing = 2,
            on_cooldown = 3,
            primary_cooldown = 4,
            burst_wait = 5,
            attack_run = 6,
            idle_empty = 7,

            // The client's names.
            OFF = 0,
            /// <summary>
            /// Inactive repeats OFF's 0, and no client name here uses 5.
            /// </summary>
            Inactive = 0,
            CHARGING = 1,
            Launching = 2,
            Flying = 3,
            NpcFlying = 4,
            Returning = 6,
            NpcReturning = 7,
        }
    }
}
