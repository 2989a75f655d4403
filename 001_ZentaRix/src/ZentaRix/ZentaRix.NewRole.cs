/*
 * Declares protobuf-net message contracts, also mapped for XmlSerializer, that carry NewRole state
 * and some template configuration; each class only stores values in backing fields. A
 * PBMsgGetStateRequest carries an activityid, and a PBMsgGetStateResponse returns a ret_code plus
 * an optional notice. That notice nests PBNewRoleRoleDataOne entries, each with its own day-state
 * list, and PBNewRoleRoleBuyDataOne entries, each with per-item buy states. The CornBuy and
 * GetReward request and reply pairs send ids and get them echoed with a result state. Field
 * initializers are also the values readers keep when a field is absent, and every class keeps a
 * slot for unknown tags.
 */
namespace ZentaRix
{
    /// <summary>
    /// State snapshot made of two repeated lists and one scalar. The lists carry no DefaultValue,
    /// so an empty list writes no entries and a reader leaves the freshly constructed empty list in
    /// place; readers can walk pb_one and role_buy_state without a null check unless a caller
    /// assigned null through a setter.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBMsgNewRoleRoleDataNotice"), global::ProtoBuf.ProtoContract(Name = @"PBMsgNewRoleRoleDataNotice")]
    public class PBMsgNewRoleRoleDataNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A public parameterless constructor is needed because both protobuf-net and XmlSerializer
        /// create the instance first and then fill its properties; offering only constructors with
        /// parameters would stop this type from being deserialized.
        /// </summary>
        public PBMsgNewRoleRoleDataNotice() {}

        /// <summary>
        /// Created eagerly so the list exists before reading starts; protobuf-net adds each
        /// incoming pb_one item to the list it finds, so a message with three entries gives a count
        /// of 3 here, and merging a second message into the same object appends rather than
        /// replaces.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleDataOne> _pb_one = new global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleDataOne>();
        /// <summary>
        /// Only the number 1 goes on the wire, not the Name, so renaming the property leaves the
        /// bytes unchanged while changing the number breaks every peer still reading tag 1 as this
        /// list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"pb_one", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("pb_one", Order=1)]
        public global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleDataOne> pb_one
        {
            get { return _pb_one; }
            // Replaces the list reference outright; code still holding the previous list keeps
            // editing a list this message no longer serializes.
            set { _pb_one = value; }
        }

        private global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleBuyDataOne> _role_buy_state = new global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleBuyDataOne>();
        [global::ProtoBuf.ProtoMember(2, Name=@"role_buy_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("role_buy_state", Order=2)]
        public global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleBuyDataOne> role_buy_state
        {
            get { return _role_buy_state; }
            set { _role_buy_state = value; }
        }

        private ulong _act_begin = default(ulong);
        /// <summary>
        /// TwosComplement on an unsigned field means plain varint encoding with 7 value bits per
        /// byte, so act_begin = 300 takes two bytes and the largest 64-bit values take ten. Because
        /// DefaultValue matches the initializer, a zero act_begin is not written and a reader with
        /// no tag 3 leaves it at zero, so zero and absent read the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"act_begin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("act_begin")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong act_begin
        {
            get { return _act_begin; }
            set { _act_begin = value; }
        }
        /// <summary>
        /// Holds any fields whose tags this class does not declare, filled by protobuf-net while
        /// reading and written back when the object is serialized again; it is private, so
        /// XmlSerializer does not see it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible member called by protobuf-net; with createIfMissing false it can
        /// return null when nothing unknown was read, and with true it allocates the slot on first
        /// use through the ref to extensionObject.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Buy record holding actid and chargepoint as varint scalars plus a nested list of per-item
    /// states; in XML the scalars become attributes and only the list becomes child elements.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBNewRoleRoleBuyDataOne"), global::ProtoBuf.ProtoContract(Name = @"PBNewRoleRoleBuyDataOne")]
    public class PBNewRoleRoleBuyDataOne : global::ProtoBuf.IExtensible
    {
        public PBNewRoleRoleBuyDataOne() {}

        private ulong _actid = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("actid")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong actid
        {
            get { return _actid; }
            set { _actid = value; }
        }

        /// <summary>
        /// chargepoint is a 32-bit unsigned varint, so 0 to 4294967295 fit; 0 is the default and is
        /// left off the wire.
        /// </summary>
        private uint _chargepoint = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chargepoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("chargepoint")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint chargepoint
        {
            get { return _chargepoint; }
            set { _chargepoint = value; }
        }

        /// <summary>
        /// Each entry is a PBNewRoleBuyState; an empty list writes nothing under tag 3, and because
        /// XmlElement sits on a list, XmlSerializer emits one buy_state element per entry with no
        /// wrapping element.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBNewRoleBuyState> _buy_state = new global::System.Collections.Generic.List<ZentaRix.PBNewRoleBuyState>();
        [global::ProtoBuf.ProtoMember(3, Name=@"buy_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("buy_state", Order=3)]
        public global::System.Collections.Generic.List<ZentaRix.PBNewRoleBuyState> buy_state
        {
            get { return _buy_state; }
            set { _buy_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Per-item buy state whose members use tags 2 and 3 and no tag 1; a tag 1 field arriving from
    /// a peer binds to no property and lands in the extension slot, so moving corn_idx to tag 1
    /// would change how existing messages decode.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBNewRoleBuyState"), global::ProtoBuf.ProtoContract(Name = @"PBNewRoleBuyState")]
    public class PBNewRoleBuyState : global::ProtoBuf.IExtensible
    {
        public PBNewRoleBuyState() {}
        
        private uint _corn_idx = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"corn_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("corn_idx")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint corn_idx
        {
            get { return _corn_idx; }
            set { _corn_idx = value; }
        }

        /// <summary>
        /// The initializer and DefaultValue must name the same enum member: protobuf-net skips
        /// writing buy_state when it equals enNewRoleBuyState_HasBuy, and a reader that finds no
        /// tag 3 relies on this initializer to restore HasBuy. If only one of the two changed, a
        /// HasBuy value would not survive a round trip.
        /// </summary>
        private ZentaRix.enNewRoleBuyState _buy_state = enNewRoleBuyState.enNewRoleBuyState_HasBuy;
        /// <summary>
        /// The enum travels as the varint of its integer value, so changing the numbers of the
        /// enum's members changes what peers read from bytes already exchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buy_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("buy_state")]
        [global::System.ComponentModel.DefaultValue(enNewRoleBuyState.enNewRoleBuyState_HasBuy)]
        public ZentaRix.enNewRoleBuyState buy_state
        {
            get { return _buy_state; }
            set { _buy_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Per-role entry used both in the notice list and as the_one in the buy reply. It repeats
    /// corn_idx and buy_state with the same tags and defaults as PBNewRoleBuyState, and adds actid
    /// at tag 1, a day-state list at tag 4 and dayth at tag 5.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBNewRoleRoleDataOne"), global::ProtoBuf.ProtoContract(Name = @"PBNewRoleRoleDataOne")]
    public class PBNewRoleRoleDataOne : global::ProtoBuf.IExtensible
    {
        public PBNewRoleRoleDataOne() {}

        private ulong _actid = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("actid")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong actid
        {
            get { return _actid; }
            set { _actid = value; }
        }

        private uint _corn_idx = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"corn_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("corn_idx")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint corn_idx
        {
            get { return _corn_idx; }
            set { _corn_idx = value; }
        }

        /// <summary>
        /// Same default rule as the other buy_state fields: initializer and DefaultValue are both
        /// HasBuy, so a missing tag 3 reads as HasBuy.
        /// </summary>
        private ZentaRix.enNewRoleBuyState _buy_state = enNewRoleBuyState.enNewRoleBuyState_HasBuy;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buy_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("buy_state")]
        [global::System.ComponentModel.DefaultValue(enNewRoleBuyState.enNewRoleBuyState_HasBuy)]
        public ZentaRix.enNewRoleBuyState buy_state
        {
            get { return _buy_state; }
            set { _buy_state = value; }
        }

        /// <summary>
        /// Keeps entries in wire order and neither sorts them nor drops repeated day_th values, so
        /// a lookup by day has to scan the list.
        /// </summary>
        private global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleDataState> _role_reward_state = new global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleDataState>();
        [global::ProtoBuf.ProtoMember(4, Name=@"role_reward_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("role_reward_state", Order=4)]
        public global::System.Collections.Generic.List<ZentaRix.PBNewRoleRoleDataState> role_reward_state
        {
            get { return _role_reward_state; }
            set { _role_reward_state = value; }
        }

        /// <summary>
        /// dayth is a separate scalar from the day_th values inside role_reward_state; nothing here
        /// links or checks the two against each other.
        /// </summary>
        private uint _dayth = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dayth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("dayth")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dayth
        {
            get { return _dayth; }
            set { _dayth = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// One day entry of a day_th number and a get_state enum. Both are omitted at their defaults,
    /// so an entry with day_th 0 and get_state enRewardState_Get has an empty body, yet inside the
    /// list it is still framed as its tag plus a zero length and reads back as one item.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBNewRoleRoleDataState"), global::ProtoBuf.ProtoContract(Name = @"PBNewRoleRoleDataState")]
    public class PBNewRoleRoleDataState : global::ProtoBuf.IExtensible
    {
        public PBNewRoleRoleDataState() {}

        private uint _day_th = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day_th", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("day_th")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint day_th
        {
            get { return _day_th; }
            set { _day_th = value; }
        }

        /// <summary>
        /// A reader missing tag 2 gets enRewardState_Get from this initializer, so the initializer
        /// and DefaultValue have to stay in step as with the buy_state fields.
        /// </summary>
        private ZentaRix.enRewardState _get_state = enRewardState.enRewardState_Get;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"get_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("get_state")]
        [global::System.ComponentModel.DefaultValue(enRewardState.enRewardState_Get)]
        public ZentaRix.enRewardState get_state
        {
            get { return _get_state; }
            set { _get_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Request carrying one 64-bit activityid; with activityid 0 the encoded message is empty
    /// because its only field equals the default.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBMsgGetStateRequest"), global::ProtoBuf.ProtoContract(Name = @"PBMsgGetStateRequest")]
    public class PBMsgGetStateRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgGetStateRequest() {}

        private ulong _activityid = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("activityid")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong activityid
        {
            get { return _activityid; }
            set { _activityid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Carries a uint result code and an optional nested PBMsgNewRoleRoleDataNotice.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBMsgGetStateResponse"), global::ProtoBuf.ProtoContract(Name = @"PBMsgGetStateResponse")]
    public class PBMsgGetStateResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgGetStateResponse() {}

        /// <summary>
        /// Starts null and stays null when tag 1 is absent, unlike the list fields, so readers must
        /// check notice before walking its lists; when set it is written as a length-prefixed
        /// sub-message, and even an empty notice writes its tag and a zero length.
        /// </summary>
        private ZentaRix.PBMsgNewRoleRoleDataNotice _notice = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
 [global::System.Xml.Serialization.XmlElement("notice", Order = 1)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZentaRix.PBMsgNewRoleRoleDataNotice notice
        {
            get { return _notice; }
            set { _notice = value; }
        }

        /// <summary>
        /// A ret_code of 0 is left off the wire and is also what a reader gets when the field is
        /// absent; other values are not interpreted anywhere in these classes.
        /// </summary>
        private uint _ret_code = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Buy request with activity_id at tag 1 and corn_id at tag 2, both varints left out when zero.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBMsgNewRoleCornBuy_Request"), global::ProtoBuf.ProtoContract(Name = @"PBMsgNewRoleCornBuy_Request")]
    public class PBMsgNewRoleCornBuy_Request : global::ProtoBuf.IExtensible
    {
        public PBMsgNewRoleCornBuy_Request() {}

        private ulong _activity_id = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        private uint _corn_id = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"corn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("corn_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint corn_id
        {
            get { return _corn_id; }
            set { _corn_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Buy reply with ret_code at tag 1, echoed activity_id and corn_id at tags 2 and 3, the
    /// resulting buy_state at tag 4 and a full role entry at tag 5. Its tags differ from the
    /// request, where activity_id is tag 1, so bytes of one type do not decode correctly as the
    /// other.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBMsgNewRoleCornBuy_Response"), global::ProtoBuf.ProtoContract(Name = @"PBMsgNewRoleCornBuy_Response")]
    public class PBMsgNewRoleCornBuy_Response : global::ProtoBuf.IExtensible
    {
        public PBMsgNewRoleCornBuy_Response() {}

        private uint _ret_code = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private ulong _activity_id = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        private uint _corn_id = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"corn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("corn_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint corn_id
        {
            get { return _corn_id; }
            set { _corn_id = value; }
        }

        /// <summary>
        /// A missing tag 4 reads as enNewRoleBuyState_HasBuy, the shared initializer and
        /// DefaultValue, so a sender cannot mark the state as unset apart from HasBuy.
        /// </summary>
        private ZentaRix.enNewRoleBuyState _buy_state = enNewRoleBuyState.enNewRoleBuyState_HasBuy;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buy_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("buy_state")]
        [global::System.ComponentModel.DefaultValue(enNewRoleBuyState.enNewRoleBuyState_HasBuy)]
        public ZentaRix.enNewRoleBuyState buy_state
        {
            get { return _buy_state; }
            set { _buy_state = value; }
        }

        /// <summary>
        /// Null unless the sender included tag 5, so callers must check before use; when present it
        /// is a complete PBNewRoleRoleDataOne including its role_reward_state list.
        /// </summary>
        private ZentaRix.PBNewRoleRoleDataOne _the_one = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"the_one", DataFormat = global::ProtoBuf.DataFormat.Default)]
 [global::System.Xml.Serialization.XmlElement("the_one", Order = 5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ZentaRix.PBNewRoleRoleDataOne the_one
        {
            get { return _the_one; }
            set { _the_one = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Reward request adding dayth at tag 3 to the activity_id and corn_id pair; all three are
    /// varints omitted when zero, so a request for dayth 0 reads the same as one that leaves dayth
    /// out.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBMsgNewRoleGetReward_Request"), global::ProtoBuf.ProtoContract(Name = @"PBMsgNewRoleGetReward_Request")]
    public class PBMsgNewRoleGetReward_Request : global::ProtoBuf.IExtensible
    {
        public PBMsgNewRoleGetReward_Request() {}

        private ulong _activity_id = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        private uint _corn_id = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"corn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("corn_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint corn_id
        {
            get { return _corn_id; }
            set { _corn_id = value; }
        }

        private uint _dayth = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dayth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("dayth")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dayth
        {
            get { return _dayth; }
            set { _dayth = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Reward reply with ret_code at tag 1, the request ids echoed at tags 2 to 4, and reward_state
    /// at tag 5.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBMsgNewRoleGetReward_Response"), global::ProtoBuf.ProtoContract(Name = @"PBMsgNewRoleGetReward_Response")]
    public class PBMsgNewRoleGetReward_Response : global::ProtoBuf.IExtensible
    {
        public PBMsgNewRoleGetReward_Response() {}

        private uint _ret_code = default(uint);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private ulong _activity_id = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        private uint _corn_id = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"corn_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("corn_id")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint corn_id
        {
            get { return _corn_id; }
            set { _corn_id = value; }
        }

        private uint _dayth = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dayth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("dayth")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint dayth
        {
            get { return _dayth; }
            set { _dayth = value; }
        }

        /// <summary>
        /// reward_state is a plain uint here, not enRewardState as in PBNewRoleRoleDataState, so
        /// incoming values are not matched against enum members; 0 is both the default and what an
        /// absent field yields.
        /// </summary>
        private uint _reward_state = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("reward_state")]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint reward_state
        {
            get { return _reward_state; }
            set { _reward_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Template list root holding one repeated config field of PBTemplateData entries, kept in wire
    /// order with repeated pb_name values left as separate entries.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBConfigTemplate"), global::ProtoBuf.ProtoContract(Name = @"PBConfigTemplate")]
    public class PBConfigTemplate : global::ProtoBuf.IExtensible
    {
        public PBConfigTemplate() {}
        
        private global::System.Collections.Generic.List<ZentaRix.PBTemplateData> _config = new global::System.Collections.Generic.List<ZentaRix.PBTemplateData>();
        [global::ProtoBuf.ProtoMember(1, Name=@"config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("config", Order=1)]
        public global::System.Collections.Generic.List<ZentaRix.PBTemplateData> config
        {
            get { return _config; }
            set { _config = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBTemplateData"), global::ProtoBuf.ProtoContract(Name = @"PBTemplateData")]
    public class PBTemplateData : global::ProtoBuf.IExtensible
    {
        public PBTemplateData() {}
        
        /// <summary>
        /// Both strings start empty; an empty value equals the DefaultValue and so is not written,
        /// and a reader missing the field keeps the empty initializer.
        /// </summary>
        private string _pb_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pb_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlAttribute("pb_name")]
        [global::System.ComponentModel.DefaultValue("")]
        public string pb_name
        {
            get { return _pb_name; }
            set { _pb_name = value; }
        }

        private string _path = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"path", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlAttribute("path")]
        [global::System.ComponentModel.DefaultValue("")]
        public string path
        {
            get { return _path; }
            set { _path = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Two-float vector where FixedSize stores each float as four little-endian bytes after its
    /// tag. With x = 0 and y = 2.5 only y is written, one tag byte plus four value bytes, five in
    /// all, and reading it back gives x = 0 from the initializer.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBTemplateVector"), global::ProtoBuf.ProtoContract(Name = @"PBTemplateVector")]
    public class PBTemplateVector : global::ProtoBuf.IExtensible
    {
        public PBTemplateVector() {}

        private float _x = default(float);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.Xml.Serialization.XmlAttribute("x")]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }

        private float _y = default(float);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.Xml.Serialization.XmlAttribute("y")]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Pairs a sheet_name string, omitted when empty, with a signed count.
    /// </summary>
    [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName = "PBTemplateItemQuantity"), global::ProtoBuf.ProtoContract(Name = @"PBTemplateItemQuantity")]
    public class PBTemplateItemQuantity : global::ProtoBuf.IExtensible
    {
        public PBTemplateItemQuantity() {}
        
        private string _sheet_name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlAttribute("sheet_name")]
        [global::System.ComponentModel.DefaultValue("")]
        public string sheet_name
        {
            get { return _sheet_name; }
            set { _sheet_name = value; }
        }

        private int _count = default(int);
        /// <summary>
        /// ZigZag maps signed values to unsigned ones before the varint, so 0, -1, 1, -2 become 0,
        /// 1, 2, 3 and count = -1 takes one byte instead of the ten a plain varint of a negative
        /// int needs. Peers must agree on this DataFormat, since changing it changes the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlAttribute("count")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
