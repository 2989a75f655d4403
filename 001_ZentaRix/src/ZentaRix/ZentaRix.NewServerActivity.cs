/*
 * Defines message contracts for protobuf-net (also readable by XmlSerializer) for sign-in state,
 * energy requests and responses, and new-server activity configuration, and the classes hold data
 * only, with no logic. Request and response types pair up by name, and several requests have no
 * fields, so only the message type carries their meaning. Nested messages tie them together: two
 * energy responses embed PBAddEnergyStatus, and PBMsgNewservreActivityCfgNotice gathers lists of
 * per-category entries such as PBMsgNewserverActivityEquipUp and PBMsgNewserverActivityArena. Each
 * class keeps unknown wire fields in a lazily created extension object, so those fields are
 * written back when the object is re-encoded.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ZentaRix
{

    /// <summary>
    /// The ProtoContract and XmlType names, not the C# class name, identify this message in schemas
    /// and XML, so renaming the class is harmless as long as these strings stay unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSignInfo")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgSignInfo")]
    public class PBMsgSignInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net and XmlSerializer both create an empty instance through this public
        /// parameterless constructor and then fill in its properties, so it must stay public and
        /// take no arguments.
        /// </summary>
        public PBMsgSignInfo() {}
        
        /// <summary>
        /// Each scalar backing field starts at zero, which matches its DefaultValue, so a freshly
        /// built message encodes none of these fields until they are set.
        /// </summary>
        private uint _newersign_logindays;
        /// <summary>
        /// For a uint, TwosComplement is a plain varint, so 5 takes one byte and 300 takes two.
        /// Because IsRequired is false and the default is 0, a value of 0 is left out of the output
        /// entirely, and the reader then sees 0 because nothing overwrote the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newersign_logindays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("newersign_logindays")]
        public uint newersign_logindays
        {
            get { return _newersign_logindays; }
            set { _newersign_logindays = value; }
        }
        private uint _newersign_rewardstate;
        /// <summary>
        /// Tag 2 on the wire. The tag number, not the name, is what a peer matches on, so changing
        /// it breaks compatibility with existing senders and receivers even if the name stays.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"newersign_rewardstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("newersign_rewardstate")]
        public uint newersign_rewardstate
        {
            get { return _newersign_rewardstate; }
            set { _newersign_rewardstate = value; }
        }
        private uint _dailysign_rewardstate;
        /// <summary>
        /// Tags 3 to 5 follow the same rule as the fields above: unsigned varints that are omitted
        /// when zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dailysign_rewardstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("dailysign_rewardstate")]
        public uint dailysign_rewardstate
        {
            get { return _dailysign_rewardstate; }
            set { _dailysign_rewardstate = value; }
        }
        private uint _dailysign_vip_rewardstate;
        /// <summary>
        /// The XmlAttribute name gives the XML form of this field, while the ProtoMember Name sets
        /// the schema name. They match here, and editing only one of them makes the two formats
        /// diverge.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dailysign_vip_rewardstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("dailysign_vip_rewardstate")]
        public uint dailysign_vip_rewardstate
        {
            get { return _dailysign_vip_rewardstate; }
            set { _dailysign_vip_rewardstate = value; }
        }
        private uint _level_rewardstate;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level_rewardstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("level_rewardstate")]
        public uint level_rewardstate
        {
            get { return _level_rewardstate; }
            set { _level_rewardstate = value; }
        }
        private uint _online_rewardstate;
        /// <summary>
        /// The value 0 cannot be told apart from "not sent", because zero is never written and an
        /// absent field decodes as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"online_rewardstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("online_rewardstate")]
        public uint online_rewardstate
        {
            get { return _online_rewardstate; }
            set { _online_rewardstate = value; }
        }
        private uint _logic_day;
        /// <summary>
        /// Encoded and defaulted the same way as the other uint fields, at tag 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"logic_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("logic_day")]
        public uint logic_day
        {
            get { return _logic_day; }
            set { _logic_day = value; }
        }
        /// <summary>
        /// The list is created along with the object, so callers can Add items without a null
        /// check. When protobuf-net decodes into an existing instance, it appends repeated items to
        /// this list rather than replacing it.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgDailySignStateList> _dailysign_list = new global::System.Collections.Generic.List<PBMsgDailySignStateList>();
        /// <summary>
        /// This is a repeated field, so it has no IsRequired or DefaultValue. An empty list writes
        /// nothing, and each element is written as its own tag-8 entry holding an embedded message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name=@"dailysign_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("dailysign_list", Order = 8)]
        public global::System.Collections.Generic.List<PBMsgDailySignStateList> dailysign_list
        {
            get { return _dailysign_list; }
            set { _dailysign_list = value; }
        }
        private uint _month_day;
        /// <summary>
        /// Tag 9 follows the repeated field at tag 8. protobuf-net accepts tags in any order when
        /// reading, so its position here does not affect decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"month_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("month_day")]
        public uint month_day
        {
            get { return _month_day; }
            set { _month_day = value; }
        }
        /// <summary>
        /// This field stays null until protobuf-net needs to store fields it does not recognise.
        /// Keeping those fields lets a message pass through this code without losing data added by
        /// a newer peer.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject. When createIfMissing is true, the helper
        /// creates the extension object and stores it through the ref into extensionObject, and
        /// when it is false it returns the current value, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// This message has no members, so an instance encodes to zero bytes, and the receiver can only
    /// tell it apart by how the surrounding framing identifies the message type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSignCfgRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgSignCfgRequest")]
    public class PBMsgSignCfgRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The constructor is kept even though there is nothing to set, because the serializers
        /// instantiate the type through it.
        /// </summary>
        public PBMsgSignCfgRequest() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Another field-less request. Its payload is empty, so everything about it comes from the
    /// message type that is sent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgAddEnergyInfoRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgAddEnergyInfoRequest")]
    public class PBMsgAddEnergyInfoRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgAddEnergyInfoRequest() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Wraps a single PBAddEnergyStatus, sent back in answer to the field-less info request above.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgAddEnergyInfoResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgAddEnergyInfoResponse")]
    public class PBMsgAddEnergyInfoResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgAddEnergyInfoResponse() {}
        
        /// <summary>
        /// This reference starts out null. With DefaultValue(null), a null status is not written,
        /// and a decoded response without tag 1 leaves it null, so readers must check it before
        /// use.
        /// </summary>
        private PBAddEnergyStatus _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("status", Order = 1)]
        public PBAddEnergyStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Shared by PBMsgAddEnergyInfoResponse and PBMsgAddEnergyResponse, so changing a tag or type
    /// here changes the wire format of both responses.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAddEnergyStatus")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBAddEnergyStatus")]
    public class PBAddEnergyStatus : global::ProtoBuf.IExtensible
    {
        public PBAddEnergyStatus() {}
        
        private int _energy_id;
        /// <summary>
        /// ZigZag maps signed values to unsigned ones before varint encoding: 0→0, −1→1, 1→2, −2→3,
        /// so small negatives take one byte. A peer must decode this field as sint32, because
        /// reading it as int32 would turn a sent 1 into 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"energy_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("energy_id")]
        public int energy_id
        {
            get { return _energy_id; }
            set { _energy_id = value; }
        }
        private bool _can_get;
        /// <summary>
        /// A bool is written as a varint 0 or 1. Because false equals the default, false is never
        /// sent, and a missing field reads as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"can_get", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("can_get")]
        public bool can_get
        {
            get { return _can_get; }
            set { _can_get = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Field-less request whose wire body is empty, like PBMsgSignCfgRequest.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgAddEnergyRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgAddEnergyRequest")]
    public class PBMsgAddEnergyRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgAddEnergyRequest() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Carries a result code and a status. The numbering starts at tag 2 here, and a decoder only
    /// reads tags it knows, so a peer's tag 1 would land in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgAddEnergyResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgAddEnergyResponse")]
    public class PBMsgAddEnergyResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgAddEnergyResponse() {}
        
        /// <summary>
        /// ZigZag-encoded, so negative codes stay short. A code of 0 is omitted on the wire and
        /// reads back as 0.
        /// </summary>
        private int _retCode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retCode", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("retCode")]
        public int retCode
        {
            get { return _retCode; }
            set { _retCode = value; }
        }
        /// <summary>
        /// The status sits at tag 3 here but at tag 1 in PBMsgAddEnergyInfoResponse, so the same
        /// embedded type is not found at the same tag across the two responses.
        /// </summary>
        private PBAddEnergyStatus _status;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("status", Order = 3)]
        public PBAddEnergyStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Field-less request that encodes to an empty payload, like the other parameterless requests
    /// in this file.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgVIPAddEnergyRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgVIPAddEnergyRequest")]
    public class PBMsgVIPAddEnergyRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgVIPAddEnergyRequest() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Holds only a result code. An encoded response with retCode 0 is therefore zero bytes long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgVIPAddEnergyResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgVIPAddEnergyResponse")]
    public class PBMsgVIPAddEnergyResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgVIPAddEnergyResponse() {}
        
        private int _retCode;
        /// <summary>
        /// Uses tag 2 with ZigZag, matching retCode in PBMsgAddEnergyResponse, so both responses
        /// agree on this field on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retCode", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("retCode")]
        public int retCode
        {
            get { return _retCode; }
            set { _retCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Sends two signed keys, day and id. If both are 0, the request body is empty, and the
    /// receiver reads both as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNewserverActivityRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgNewserverActivityRequest")]
    public class PBMsgNewserverActivityRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgNewserverActivityRequest() {}
        
        private int _day;
        /// <summary>
        /// ZigZag int as in the other signed fields: day 3 is sent as varint 6 and day −1 as varint
        /// 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("day")]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        /// <summary>
        /// When id is 0 it is not written, so the receiver cannot tell an explicit 0 from an
        /// omitted id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("id")]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Echoes day and id alongside ret_code and state, so a client can match a reply to its request
    /// by those values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNewserverActivityResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgNewserverActivityResponse")]
    public class PBMsgNewserverActivityResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgNewserverActivityResponse() {}
        
        private int _ret_code;
        /// <summary>
        /// This result code is named ret_code and sits at tag 1, whereas the energy responses use
        /// retCode at tag 2, so code that reads result codes generically cannot assume one tag or
        /// name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private int _day;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("day")]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _state;
        /// <summary>
        /// state is a plain signed integer. Its 0 is not transmitted, so a receiver sees 0 both
        /// when the server sent 0 and when it left the field out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("state")]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _id;
        /// <summary>
        /// id sits at tag 4 here but at tag 2 in the request, so copying fields between the two by
        /// tag number would mismatch.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("id")]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// Bundles fifteen repeated lists, one per tag from 1 to 15, each holding its own entry type.
    /// Any list left empty adds nothing to the encoded size.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNewservreActivityCfgNotice")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgNewservreActivityCfgNotice")]
    public class PBMsgNewservreActivityCfgNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgNewservreActivityCfgNotice() {}
        
        /// <summary>
        /// Every list below is created with the object, so a decoded notice never has a null list
        /// unless a caller assigns null through a setter.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgNewserverActivityEquipUp> _equipup = new global::System.Collections.Generic.List<PBMsgNewserverActivityEquipUp>();
        /// <summary>
        /// Each item is written as a separate tag-1 embedded message. A receiver that merges two
        /// notices into one object ends up with the items of both.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"equipup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("equipup", Order = 1)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityEquipUp> equipup
        {
            get { return _equipup; }
            set { _equipup = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityArena> _arena = new global::System.Collections.Generic.List<PBMsgNewserverActivityArena>();
        /// <summary>
        /// Arena entries go at tag 2. Their entry type is PBMsgNewserverActivityArena, defined
        /// further down in this file.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"arena", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("arena", Order = 2)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityArena> arena
        {
            get { return _arena; }
            set { _arena = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityEquipVita> _equipvita = new global::System.Collections.Generic.List<PBMsgNewserverActivityEquipVita>();
        /// <summary>
        /// Like every list here, this one maps to repeated XML elements named after the ProtoMember
        /// name and ordered by the Order value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"equipvita", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("equipvita", Order = 3)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityEquipVita> equipvita
        {
            get { return _equipvita; }
            set { _equipvita = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityEquipAttr> _equipattr = new global::System.Collections.Generic.List<PBMsgNewserverActivityEquipAttr>();
        [global::ProtoBuf.ProtoMember(4, Name=@"equipattr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("equipattr", Order = 4)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityEquipAttr> equipattr
        {
            get { return _equipattr; }
            set { _equipattr = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityGems> _gemsslot = new global::System.Collections.Generic.List<PBMsgNewserverActivityGems>();
        /// <summary>
        /// The property name gemsslot is what both formats use as the field name, regardless of the
        /// element type PBMsgNewserverActivityGems.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"gemsslot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("gemsslot", Order = 5)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityGems> gemsslot
        {
            get { return _gemsslot; }
            set { _gemsslot = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityPetskill> _petskill = new global::System.Collections.Generic.List<PBMsgNewserverActivityPetskill>();
        [global::ProtoBuf.ProtoMember(6, Name=@"petskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("petskill", Order = 6)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityPetskill> petskill
        {
            get { return _petskill; }
            set { _petskill = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityLevel> _playerlevel = new global::System.Collections.Generic.List<PBMsgNewserverActivityLevel>();
        /// <summary>
        /// Tag 7 holds the playerlevel list. Tags 1 to 15 each take a one-byte key on the wire, so
        /// every list in this notice has the cheapest key size.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"playerlevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("playerlevel", Order = 7)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityLevel> playerlevel
        {
            get { return _playerlevel; }
            set { _playerlevel = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityBattlescore> _battlescore = new global::System.Collections.Generic.List<PBMsgNewserverActivityBattlescore>();
        [global::ProtoBuf.ProtoMember(8, Name=@"battlescore", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("battlescore", Order = 8)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityBattlescore> battlescore
        {
            get { return _battlescore; }
            set { _battlescore = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityEquipEnchance> _equipenchance = new global::System.Collections.Generic.List<PBMsgNewserverActivityEquipEnchance>();
        [global::ProtoBuf.ProtoMember(9, Name=@"equipenchance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("equipenchance", Order = 9)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityEquipEnchance> equipenchance
        {
            get { return _equipenchance; }
            set { _equipenchance = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityYuanshen> _yuanshen = new global::System.Collections.Generic.List<PBMsgNewserverActivityYuanshen>();
        [global::ProtoBuf.ProtoMember(10, Name=@"yuanshen", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("yuanshen", Order = 10)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityYuanshen> yuanshen
        {
            get { return _yuanshen; }
            set { _yuanshen = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewservreActivityPetQuality> _petquality = new global::System.Collections.Generic.List<PBMsgNewservreActivityPetQuality>();
        /// <summary>
        /// The element type is spelled PBMsgNewservreActivityPetQuality, and it must be referenced
        /// exactly as declared, because the type name is resolved at compile time.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name=@"petquality", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("petquality", Order = 11)]
        public global::System.Collections.Generic.List<PBMsgNewservreActivityPetQuality> petquality
        {
            get { return _petquality; }
            set { _petquality = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityLearnGuildSkill> _learnguildskill = new global::System.Collections.Generic.List<PBMsgNewserverActivityLearnGuildSkill>();
        [global::ProtoBuf.ProtoMember(12, Name=@"learnguildskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("learnguildskill", Order = 12)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityLearnGuildSkill> learnguildskill
        {
            get { return _learnguildskill; }
            set { _learnguildskill = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityGuildSkillLevel> _guildskilllevel = new global::System.Collections.Generic.List<PBMsgNewserverActivityGuildSkillLevel>();
        [global::ProtoBuf.ProtoMember(13, Name=@"guildskilllevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("guildskilllevel", Order = 13)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityGuildSkillLevel> guildskilllevel
        {
            get { return _guildskilllevel; }
            set { _guildskilllevel = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityHonor> _honorvalue = new global::System.Collections.Generic.List<PBMsgNewserverActivityHonor>();
        [global::ProtoBuf.ProtoMember(14, Name=@"honorvalue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("honorvalue", Order = 14)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityHonor> honorvalue
        {
            get { return _honorvalue; }
            set { _honorvalue = value; }
        }
        private global::System.Collections.Generic.List<PBMsgNewserverActivityWeixin> _wenxin = new global::System.Collections.Generic.List<PBMsgNewserverActivityWeixin>();
        /// <summary>
        /// Both the wire name and the XML element name come from the string wenxin, while the
        /// element type is PBMsgNewserverActivityWeixin. Renaming the property leaves the formats
        /// unchanged only if Name and the XmlElement string stay the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name=@"wenxin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("wenxin", Order = 15)]
        public global::System.Collections.Generic.List<PBMsgNewserverActivityWeixin> wenxin
        {
            get { return _wenxin; }
            set { _wenxin = value; }
        }
        /// <summary>
        /// Unknown fields of the notice are kept here too, so tags beyond 15 from a newer peer
        /// survive a decode followed by a re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// One EquipUp entry: day and id keys at tags 1 and 2, three integer fields at tags 3 to 5, and
    /// a nested reward list at tag 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNewserverActivityEquipUp")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgNewserverActivityEquipUp")]
    public class PBMsgNewserverActivityEquipUp : global::ProtoBuf.IExtensible
    {
        public PBMsgNewserverActivityEquipUp() {}
        
        private int _day;
        /// <summary>
        /// day and id share tags 1 and 2 with the Arena entry and with the activity request and
        /// response, so the same two leading tags carry the same keys across these types.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("day")]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("id")]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _equipnum;
        /// <summary>
        /// ZigZag signed value that is omitted when 0. A count of 0 and an absent field both read
        /// back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equipnum", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("equipnum")]
        public int equipnum
        {
            get { return _equipnum; }
            set { _equipnum = value; }
        }
        private int _level;
        /// <summary>
        /// Encoded like equipnum. A level of 12 is written as varint 24, which fits in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _quality;
        /// <summary>
        /// Omitted when 0, like the other integer fields of this entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("quality")]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        private PBMsgNewserverItemList _rewardList;
        /// <summary>
        /// rewardList is a nested message that starts out null. A null list is not written, and a
        /// decoded entry without tag 6 leaves it null, so code that shows rewards must check it
        /// first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("rewardList", Order = 6)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
    /// <summary>
    /// One arena entry: day and id keys, a rank, and a reward list. This is the element type of the
    /// notice's arena list at tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNewserverActivityArena")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgNewserverActivityArena")]
    public class PBMsgNewserverActivityArena : global::ProtoBuf.IExtensible
    {
        public PBMsgNewserverActivityArena() {}
        
        private int _day;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("day")]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        private int _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("id")]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _rank;
        /// <summary>
        /// rank is ZigZag-encoded, so rank 1 is written as varint 2. A rank of 0 is omitted and
        /// reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank")]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private PBMsgNewserverItemList _rewardList;
        /// <summary>
        /// Here the reward list sits at tag 4, while EquipUp puts its list at tag 6, so each entry
        /// type has to be decoded by its own contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("rewardList", Order = 4)]
        public PBMsgNewserverItemList rewardList
        {
            get { return _rewardList; }
            set { _rewardList = value; }
        }
        /// <summary>
        /// Kept null until unknown arena fields arrive. It is then filled through
        /// GetExtensionObject just below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Same delegation as in every other class here: it creates the extension object on demand
        /// when asked and otherwise returns the stored reference unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
