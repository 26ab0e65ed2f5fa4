/*
 * Defines protobuf-net message contracts for combat input from the client: a maximum damage value,
 * a fire-at-will toggle, a group index, a per-unit command that aggregates sub-messages, and a
 * ready notice carrying a user id. Each scalar sits in a nullable backing field so an unset value
 * can be told apart from an explicit zero or false. protobuf-net consults the paired Specified
 * property through the ShouldSerialize methods to decide whether to write each field. UnitCommand
 * holds its sub-messages by reference, and a null reference leaves that field off the wire. Every
 * class keeps an extension store so unknown fields read from the wire are retained.
 */
namespace game.combat.comms.client {
    
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MaxDamage")]
    public class MaxDamage : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Null means the value was never set or read. The public getter still returns 0 in that
        /// case, so check damageSpecified to tell an absent value from an explicit zero.
        /// </summary>
        private float? _damage;
        
        /// <summary>
        /// Stays null until Extensible.GetExtensionObject creates it on demand. It holds any wire
        /// fields that this contract has no member for.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        public MaxDamage() {
        }
        
        /// <summary>
        /// FixedSize writes the float as a 32-bit fixed-width value, so it always costs four bytes
        /// plus the tag, whatever its magnitude.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"damage", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
        public float damage
        {
            get { return _damage.GetValueOrDefault(); }
            set { _damage = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool damageSpecified
        {
            get { return _damage != null; }
            set
            {
                // Acts only when the requested state differs from the current one. Setting true on
                // an unset field stores GetValueOrDefault(), so a fresh instance becomes damage 0
                // marked present. Setting true when 12.5 is already held keeps 12.5. Setting false
                // clears the field back to null.
                if (value == (_damage == null)) _damage = value ? this.damage : (float?)null;
            }
        }
        /// <summary>
        /// protobuf-net finds these two methods by naming convention. The field is written only
        /// while a value is present, and Reset returns it to absent.
        /// </summary>
        private bool ShouldSerializedamage() { return damageSpecified; }
        private void Resetdamage() { damageSpecified = false; }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // With createIfMissing false, the call returns the existing store or null and
            // allocates nothing.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FireAtWillActive")]
    public class FireAtWillActive : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Null marks absence. The getter reports false when unset, so onSpecified is the only way
        /// to separate an explicit false from a missing value.
        /// </summary>
        private bool? _on;
        
        private global::ProtoBuf.IExtension extensionObject;
        
        public FireAtWillActive() {
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"on", DataFormat=global::ProtoBuf.DataFormat.Default)]
        public bool on
        {
            get { return _on.GetValueOrDefault(); }
            set { _on = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool onSpecified
        {
            get { return _on != null; }
            set
            {
                // Same rule as the other Specified setters: true on an unset field stores false as
                // a present value, and false discards whatever was held.
                if (value == (_on == null)) _on = value ? this.on : (bool?)null;
            }
        }
        private bool ShouldSerializeon() { return onSpecified; }
        private void Reseton() { onSpecified = false; }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupIndex")]
    public class GroupIndex : global::ProtoBuf.IExtensible
    {
        
        private uint? _index;
        
        private global::ProtoBuf.IExtension extensionObject;
        
        public GroupIndex() {
        }
        
        /// <summary>
        /// TwosComplement on a uint is a plain varint. An index of 5 takes one byte, while 128 and
        /// above take two or more.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint index
        {
            get { return _index.GetValueOrDefault(); }
            set { _index = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool indexSpecified
        {
            get { return _index != null; }
            set
            {
                if (value == (_index == null)) _index = value ? this.index : (uint?)null;
            }
        }
        private bool ShouldSerializeindex() { return indexSpecified; }
        private void Resetindex() { indexSpecified = false; }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    ///   An aggregate message of commands that apply to a single unit
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnitCommand")]
    public class UnitCommand : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// unit reads as 0 when absent, so check unitSpecified before treating 0 as a set value.
        /// </summary>
        private int? _unit;
        /// <summary>
        /// Sub-message fields start as null. Each non-null one is written as a nested message and
        /// each null one is skipped, so any combination can travel in one UnitCommand.
        /// </summary>
        private Move _move = null;
        private Attack _attack = null;
        private FireAtWillActive _fireAtWillActive = null;
        private FireActiveAbilitiesWeapon _fireActiveAbilitiesWeapon = null;
        private PrimaryTarget _primaryTarget = null;
        private CancelAction _cancelAction = null;
        private GroupIndex _groupIndex = null;
        
        private global::ProtoBuf.IExtension extensionObject;
        
        public UnitCommand() {
        }
        
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire, so changing or reusing one
        /// breaks peers that read this message. TwosComplement writes a negative unit as a ten-byte
        /// varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"unit", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int unit
        {
            get { return _unit.GetValueOrDefault(); }
            set { _unit = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool unitSpecified
        {
            get { return _unit != null; }
            set
            {
                if (value == (_unit == null)) _unit = value ? this.unit : (int?)null;
            }
        }
        private bool ShouldSerializeunit() { return unitSpecified; }
        private void Resetunit() { unitSpecified = false; }
        
        [global::ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"move", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Move move
        {
            get { return _move; }
            set { _move = value; }
        }
        
        [global::ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"attack", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Attack attack
        {
            get { return _attack; }
            set { _attack = value; }
        }
        
        [global::ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"fireAtWillActive", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FireAtWillActive fireAtWillActive
        {
            get { return _fireAtWillActive; }
            set { _fireAtWillActive = value; }
        }
        
        [global::ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"fireActiveAbilitiesWeapon", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public FireActiveAbilitiesWeapon fireActiveAbilitiesWeapon
        {
            get { return _fireActiveAbilitiesWeapon; }
            set { _fireActiveAbilitiesWeapon = value; }
        }
        
        [global::ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"primaryTarget", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PrimaryTarget primaryTarget
        {
            get { return _primaryTarget; }
            set { _primaryTarget = value; }
        }
        
        [global::ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"cancelAction", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public CancelAction cancelAction
        {
            get { return _cancelAction; }
            set { _cancelAction = value; }
        }
        
        /// <summary>
        /// groupIndex is a nested message wrapping a uint, not a bare number. Its own
        /// indexSpecified flag decides whether an index is present inside it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"groupIndex", DataFormat=global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GroupIndex groupIndex
        {
            get { return _groupIndex; }
            set { _groupIndex = value; }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Each UnitCommand keeps its own extension store, separate from those of the
            // sub-messages it holds.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ClientReady")]
    public class ClientReady : global::ProtoBuf.IExtensible
    {
        
        private int? _userId;
        
        private global::ProtoBuf.IExtension extensionObject;
        
        public ClientReady() {
        }
        
        /// <summary>
        /// Encoded as a varint like unit, so a negative userId also takes ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"userId", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int userId
        {
            get { return _userId.GetValueOrDefault(); }
            set { _userId = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool userIdSpecified
        {
            get { return _userId != null; }
            set
            {
                // An unset userId set as specified becomes 0 and marked present. Clearing the flag
                // returns it to null, so ShouldSerializeuserId then omits it.
                if (value == (_userId == null)) _userId = value ? this.userId : (int?)null;
            }
        }
        private bool ShouldSerializeuserId() { return userIdSpecified; }
        private void ResetuserId() { userIdSpecified = false; }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Shares the lazy-store behaviour of the other contracts: nothing is allocated until a
            // caller asks with createIfMissing true.
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
