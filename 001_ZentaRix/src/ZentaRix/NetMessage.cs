namespace ZentaRix {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamSyncPos")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamSyncPos")]
    public class PBMsgTeamSyncPos : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields start at zero, which is also each property's DefaultValue. protobuf-net
        /// leaves a field off the wire when it equals that default, so a zero coordinate or map id
        /// is not sent and reads back as zero from these initial values.
        /// </summary>
        private int _posX;
        private int _posY;
        private uint _mapId;
        /// <summary>
        /// Holds any fields read from the wire that this class does not declare, so they survive a
        /// deserialize and reserialize round trip instead of being dropped; it stays null until
        /// protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Kept as a public parameterless constructor because both protobuf-net and XmlSerializer
        /// create the object this way before filling its members, so removing it or adding required
        /// parameters breaks deserialization.
        /// </summary>
        public PBMsgTeamSyncPos() {
        
        }

        /// <summary>
        /// Explicit IExtensible member, so it is only reachable through the interface;
        /// Extensible.GetExtensionObject creates the store through the ref argument when
        /// createIfMissing is true and otherwise returns whatever is already held.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


        /// <summary>
        /// Tag 1 with ZigZag encoding maps signed values to small unsigned varints: 0, -1, 1, -2, 2
        /// become 0, 1, 2, 3, 4, so -3 is written as 5 in one byte rather than the ten bytes a
        /// plain negative varint takes. The tag number and format must match the peer's schema.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("posX")]
        public int posX {
	        get { return _posX; }
	        set { _posX = value; }
        }

        /// <summary>
        /// Tag 2, encoded like posX; a posY of 0 is not written, so a message with only posX set
        /// carries a single field.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("posY")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        public int posY {
	        get { return _posY; }
	        set { _posY = value; }
        }

        /// <summary>
        /// Unsigned, so TwosComplement is a plain varint: 127 fits in one byte and 300 takes two.
        /// Tag 3 is also written as an XML attribute when XmlSerializer is used instead of
        /// protobuf-net.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint)), global::System.Xml.Serialization.XmlAttribute("mapId")]
        public uint mapId {
	        get { return _mapId; }
	        set { _mapId = value; }
        }
    }

    /// <summary>
    /// Carries a variable-length list of ids instead of scalar fields; apart from that it follows
    /// the same extensible-contract shape as the other message classes here.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamBuffInfo")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamBuffInfo")]
    public class PBMsgTeamBuffInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unknown-field store, filled lazily through the interface method below, as in every
        /// message class in this namespace.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamBuffInfo()
        {

        }

        /// <summary>
        /// Returns the lazily created unknown-field store; with createIfMissing false and nothing
        /// stored it hands back the current null field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Starts as an empty list so reads have somewhere to put entries; protobuf-net adds each
        /// decoded id to the existing list, so reusing an instance for a second read appends to the
        /// earlier ids rather than replacing them.
        /// </summary>
        private global::System.Collections.Generic.List<int> _buffId = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// Repeated tag 1 without IsPacked, so each id is written as its own tagged ZigZag varint
        /// in list order; an empty list writes nothing and reads back as empty. Under XmlSerializer
        /// each id becomes a separate buffId element.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"buffId", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.Xml.Serialization.XmlElement("buffId", Order=1)]
        public global::System.Collections.Generic.List<int> buffId
        {
            get { return _buffId; }
            set { _buffId = value; }
        }

    }

    /// <summary>
    /// Request whose only field is a flag; a default instance serializes to zero bytes because
    /// false is the declared default and is omitted.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamBuildRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamBuildRequest")]
    public class PBMsgTeamBuildRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// False unless set; protobuf-net only writes it when true.
        /// </summary>
        private bool _is_force;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamBuildRequest() {
        
        }

        /// <summary>
        /// Same lazy unknown-field store access as the other messages.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Tag 1 bool in the Default format is a one-byte varint, 1 for true; a missing field
        /// leaves the false from the backing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_force", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("is_force")]
        public bool is_force {
            get { return _is_force; }
            set { _is_force = value; }
        }
    }

    /// <summary>
    /// Response that carries only a signed result code; what each code means is decided elsewhere.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamBuildResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamBuildResponse")]
    public class PBMsgTeamBuildResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Zero-initialized, so an omitted ret_code on the wire reads back as 0.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamBuildResponse() {
        
        }

        /// <summary>
        /// Lazy unknown-field store, identical in behavior to the other classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// ZigZag keeps negative codes short: -1 is written as 1 and -2 as 3, while a positive 5
        /// becomes 10. A code of 0 is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Notice with a single signed code; it has the same layout as the response classes but uses
    /// its own contract name, so the two are not interchangeable on the wire by name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamBuildOppositeTipNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamBuildOppositeTipNotice")]
    public class PBMsgTeamBuildOppositeTipNotice : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Zero default; an unset code is omitted and reads back as 0.
        /// </summary>
        private int _notice_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamBuildOppositeTipNotice() {
        
        }

        /// <summary>
        /// Gives protobuf-net the unknown-field store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tag 1, ZigZag; for example a notice_code of -4 goes on the wire as 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("notice_code")]
        public int notice_code {
            get { return _notice_code; }
            set { _notice_code = value; }
        }
    }
}

namespace ZentaRix {
    /// <summary>
    /// Same wire shape as the build request, one optional bool at tag 1, but a separate contract,
    /// so handlers tell them apart by message type rather than content.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamDismissRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamDismissRequest")]
    public class PBMsgTeamDismissRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Defaults to false and is only sent when true.
        /// </summary>
        private bool _is_force;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamDismissRequest() {
        
        }

        /// <summary>
        /// Unknown-field store access; created only on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// One-byte varint when true; when false it is omitted and the receiver keeps its own false
        /// default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_force", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("is_force")]
        public bool is_force {
            get { return _is_force; }
            set { _is_force = value; }
        }
    }

    /// <summary>
    /// Signed result for the dismiss request, laid out like the other responses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamDismissResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamDismissResponse")]
    public class PBMsgTeamDismissResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// 0 is both the initial value and the omitted-on-wire default.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamDismissResponse() {
        
        }

        /// <summary>
        /// Lazy extension store, as elsewhere.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// ZigZag-encoded tag 1; ret_code 3 is written as 6 and -3 as 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Single-code notice paired with the dismiss messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamDismissOppositeTipNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamDismissOppositeTipNotice")]
    public class PBMsgTeamDismissOppositeTipNotice : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Read back as 0 when the sender leaves it unset.
        /// </summary>
        private int _notice_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamDismissOppositeTipNotice() {
        
        }

        /// <summary>
        /// Interface-only accessor for preserved unknown fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Tag 1, ZigZag, omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("notice_code")]
        public int notice_code {
            get { return _notice_code; }
            set { _notice_code = value; }
        }
    }

    /// <summary>
    /// Carries one 64-bit id for the leadership change.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamChangeLeaderRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamChangeLeaderRequest")]
    public class PBMsgTeamChangeLeaderRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Unsigned 64-bit; 0 is the default and is never written, so a request with id 0 arrives
        /// with no fields at all.
        /// </summary>
        private ulong _new_leader_full_id;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamChangeLeaderRequest() {
        
        }

        /// <summary>
        /// Lazy unknown-field store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// TwosComplement on a ulong is a plain varint of up to ten bytes; values below 128 take
        /// one byte, and larger ids grow by one byte per 7 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"new_leader_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("new_leader_full_id")]
        public ulong new_leader_full_id {
            get { return _new_leader_full_id; }
            set { _new_leader_full_id = value; }
        }
    }

    /// <summary>
    /// Result code returned for the leadership change.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamChangeLeaderResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamChangeLeaderResponse")]
    public class PBMsgTeamChangeLeaderResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Initial 0 doubles as the value seen when the field is absent.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamChangeLeaderResponse() {
        
        }

        /// <summary>
        /// Same extension handling as the other messages.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Signed code at tag 1 in ZigZag form; -1 becomes a single byte of value 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Leave request whose only field is a bool flag, matching the build and dismiss requests.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamLeaveRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamLeaveRequest")]
    public class PBMsgTeamLeaveRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// False by default, written only when true.
        /// </summary>
        private bool _is_force;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamLeaveRequest() {
        
        }

        /// <summary>
        /// Unknown-field store, created on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Tag 1 bool; protobuf-net omits it when false, so an empty payload decodes to is_force
        /// false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_force", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("is_force")]
        public bool is_force {
            get { return _is_force; }
            set { _is_force = value; }
        }
    }

    /// <summary>
    /// Signed result for the leave request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamLeaveResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamLeaveResponse")]
    public class PBMsgTeamLeaveResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Absent on the wire means 0 here.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamLeaveResponse() {
        
        }

        /// <summary>
        /// Lazy extension accessor.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// ZigZag int at tag 1, omitted when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Notice with one code, paired with the leave messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamLeaveOppositeTipNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamLeaveOppositeTipNotice")]
    public class PBMsgTeamLeaveOppositeTipNotice : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Starts at 0, which is also what a missing field yields.
        /// </summary>
        private int _notice_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamLeaveOppositeTipNotice() {
        
        }

        /// <summary>
        /// Same unknown-field handling as the other classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// Tag 1, ZigZag; a code of 2 is written as 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("notice_code")]
        public int notice_code {
            get { return _notice_code; }
            set { _notice_code = value; }
        }
    }

    /// <summary>
    /// Kick request naming one member by a 64-bit id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamKickRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamKickRequest")]
    public class PBMsgTeamKickRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Zero-initialized; an id of 0 is not serialized.
        /// </summary>
        private ulong _kicked_full_id;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamKickRequest() {
        
        }

        /// <summary>
        /// Interface-only unknown-field store access.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Plain varint ulong at tag 1; the full 64-bit range round-trips, and the largest values
        /// take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kicked_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("kicked_full_id")]
        public ulong kicked_full_id {
            get { return _kicked_full_id; }
            set { _kicked_full_id = value; }
        }
    }

    /// <summary>
    /// Result code for the kick request; XML attribute and proto member attributes are listed in a
    /// different order here, which has no effect on either serializer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamKickResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamKickResponse")]
    public class PBMsgTeamKickResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// 0 unless the wire carries a value.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamKickResponse() {
        
        }

        /// <summary>
        /// Lazy extension store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// ZigZag-encoded signed code at tag 1.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Proposal request that names the invited player by id; the member name is used as declared
    /// and must match the peer's field name in XML.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalRequest")]
    public class PBMsgTeamProposalRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// 64-bit id, 0 until set and omitted from the wire while 0.
        /// </summary>
        private ulong _invatee_full_id;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalRequest() {
        
        }

        /// <summary>
        /// Unknown-field store, created only when requested.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tag 1, plain varint; an id of 300 is written as two bytes.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("invatee_full_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"invatee_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong invatee_full_id {
            get { return _invatee_full_id; }
            set { _invatee_full_id = value; }
        }
    }

    /// <summary>
    /// Signed result for the proposal request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalResponse")]
    public class PBMsgTeamProposalResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Reads back as 0 when absent.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalResponse() {
        
        }

        /// <summary>
        /// Same lazy extension behavior as the other classes.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tag 1, ZigZag; codes near zero of either sign fit in one byte.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Notice carrying two ids and a name as raw bytes; the name's text encoding is left to whoever
    /// fills and reads it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalExamineNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalExamineNotice")]
    public class PBMsgTeamProposalExamineNotice : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Both ids default to 0 and are skipped on the wire at that value.
        /// </summary>
        private ulong _invater_full_id;
        private ulong _invatee_full_id;
        /// <summary>
        /// Null by default; a null array is not written, while a non-null empty array is written as
        /// a zero-length field.
        /// </summary>
        private byte[] _invatee_name;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalExamineNotice() {
        
        }

        /// <summary>
        /// Lazy unknown-field store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tag 1 ulong as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"invater_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("invater_full_id")]
        public ulong invater_full_id {
            get { return _invater_full_id; }
            set { _invater_full_id = value; }
        }

        /// <summary>
        /// Tag 2, same encoding as tag 1; the two ids are distinguished only by tag number, so
        /// swapping the tags silently swaps the ids.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"invatee_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("invatee_full_id")]
        public ulong invatee_full_id {
            get { return _invatee_full_id; }
            set { _invatee_full_id = value; }
        }

        /// <summary>
        /// Tag 3 bytes are written length-prefixed: a 5-byte name takes a one-byte length plus the
        /// 5 bytes. DefaultValue(null) is what lets an unset name be omitted.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("invatee_name")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"invatee_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] invatee_name {
            get { return _invatee_name; }
            set { _invatee_name = value; }
        }
    }

    /// <summary>
    /// Reply to the examine notice, echoing both ids and adding an answer enum.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalExamineAnswerRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalExamineAnswerRequest")]
    public class PBMsgTeamProposalExamineAnswerRequest : global::ProtoBuf.IExtensible {
        private ulong _invater_full_id;
        private ulong _invatee_full_id;
        /// <summary>
        /// The initializer and the DefaultValue below must stay in step: an Agree answer is omitted
        /// by the sender, and the receiver only gets Agree back because this initializer supplies
        /// it.
        /// </summary>
        private PBTeamAnswerType _answer_type = PBTeamAnswerType.enPBTeamAnswerType_Agree;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalExamineAnswerRequest() {
        
        }

        /// <summary>
        /// Unknown-field store access, as in the other messages.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        
        /// <summary>
        /// Tag 1 plain varint id, omitted when 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("invater_full_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"invater_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong invater_full_id {
            get { return _invater_full_id; }
            set { _invater_full_id = value; }
        }

        /// <summary>
        /// Tag 2 plain varint id, same rules as tag 1.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("invatee_full_id")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"invatee_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong invatee_full_id {
            get { return _invatee_full_id; }
            set { _invatee_full_id = value; }
        }

        /// <summary>
        /// Enum at tag 3 sent as a varint of its numeric value; only answers other than Agree are
        /// actually written.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("answer_type")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"answer_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(PBTeamAnswerType.enPBTeamAnswerType_Agree)]
        public PBTeamAnswerType answer_type {
            get { return _answer_type; }
            set { _answer_type = value; }
        }
    }

    /// <summary>
    /// Signed result for the examine answer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalExamineAnswerResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalExamineAnswerResponse")]
    public class PBMsgTeamProposalExamineAnswerResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// 0 when the field is absent.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalExamineAnswerResponse() {
        
        }

        /// <summary>
        /// Lazy extension store accessor.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
        /// <summary>
        /// ZigZag int at tag 1, skipped when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Notice with the sender's id, raw name bytes and a 32-bit team id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalNotice")]
    public class PBMsgTeamProposalNotice : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Numeric fields start at 0 and the name at null, each matching its declared default so
        /// unset values are not sent.
        /// </summary>
        private ulong _invater_full_id;
        private byte[] _invater_name;
        private uint _team_id;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalNotice() {
        
        }

        /// <summary>
        /// Unknown-field store, created on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Tag 1 ulong, plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"invater_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("invater_full_id")]
        public ulong invater_full_id {
            get { return _invater_full_id; }
            set { _invater_full_id = value; }
        }

        /// <summary>
        /// Tag 2 length-prefixed bytes; null is omitted, and an empty array is still sent.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("invater_name")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"invater_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public byte[] invater_name {
            get { return _invater_name; }
            set { _invater_name = value; }
        }

        /// <summary>
        /// Tag 3 uint as a plain varint; 0 is not sent and reads back as 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("team_id")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint team_id {
            get { return _team_id; }
            set { _team_id = value; }
        }
    }

    /// <summary>
    /// Answer carrying a team id and an answer enum, with Agree as the default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalAnswerRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalAnswerRequest")]
    public class PBMsgTeamProposalAnswerRequest : global::ProtoBuf.IExtensible {
        private uint _team_id;
        /// <summary>
        /// Must equal the DefaultValue on answer_type, because an omitted Agree is restored from
        /// this initializer on read.
        /// </summary>
        private PBTeamAnswerType _answer_type = PBTeamAnswerType.enPBTeamAnswerType_Agree;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalAnswerRequest() {
        
        }

        /// <summary>
        /// Lazy unknown-field store access.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Tag 1 plain varint uint.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("team_id")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
        public uint team_id {
            get { return _team_id; }
            set { _team_id = value; }
        }

        /// <summary>
        /// Tag 2 enum varint, written only when the answer is not Agree.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("answer_type")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"answer_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(PBTeamAnswerType.enPBTeamAnswerType_Agree)]
        public PBTeamAnswerType answer_type {
            get { return _answer_type; }
            set { _answer_type = value; }
        }
    }

    /// <summary>
    /// Signed result for the proposal answer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamProposalAnswerResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamProposalAnswerResponse")]
    public class PBMsgTeamProposalAnswerResponse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Zero when unset or absent.
        /// </summary>
        private int _ret_code;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamProposalAnswerResponse() {
        
        }

        /// <summary>
        /// Same lazy extension store as the other messages.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Tag 1 ZigZag int, omitted at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag), global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }

    /// <summary>
    /// Request with a member id and a force flag; both are optional and a default instance
    /// serializes to nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamApplyRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgTeamApplyRequest")]
    public class PBMsgTeamApplyRequest : global::ProtoBuf.IExtensible {
        /// <summary>
        /// 0 and false by default, each omitted on the wire at that value.
        /// </summary>
        private ulong _member_full_id;
        private bool _is_force;
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgTeamApplyRequest() {
        
        }

        /// <summary>
        /// Unknown-field store, created when protobuf-net asks for it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        /// <summary>
        /// Tag 1 ulong plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("member_full_id")]
        public ulong member_full_id {
            get { return _member_full_id; }
            set { _member_full_id = value; }
        }

        /// <summary>
        /// Tag 2 bool, written as a one-byte varint only when true.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("is_force")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_force", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
        public bool is_force {
            get { return _is_force; }
            set { _is_force = value; }
        }
    }
}
