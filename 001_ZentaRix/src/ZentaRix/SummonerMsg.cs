/*
 * Defines protobuf-net wire messages: each class is a mutable set of fields that the library
 * writes and reads by the tag numbers in its ProtoMember attributes, and XmlSerializer maps the
 * same properties to XML. Messages nest by holding other message types, either as one reference or
 * as a List, so PBJuBaoPenState_Response carries PBJuBaoPenMsgData entries, which in turn carry
 * PBJBPReward entries. No class holds logic: values go in through setters and out as varints or
 * length-prefixed blocks, and readers rebuild objects from the public parameterless constructor.
 * Every class keeps a private extension slot for incoming fields it does not declare.
 */
namespace ZentaRix
{
    /// <summary>
    /// The tag numbers below identify fields on the wire, not the property names. Renaming a
    /// property leaves binary data intact, but changing a tag number or DataFormat breaks exchange
    /// with any peer using the old one. The ProtoContract and XmlType names are set to the class
    /// name, so both serializers see the same message name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSummonEndStatPlayerInfo")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBSummonEndStatPlayerInfo")]
    public class PBSummonEndStatPlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both protobuf-net and XmlSerializer create instances through this public, argument-free
        /// constructor when reading, so it has to stay that way. Starting values come from the
        /// field initializers, not from here.
        /// </summary>
        public PBSummonEndStatPlayerInfo() { }

        /// <summary>
        /// A uint with TwosComplement is a plain varint. For example, char_id 1000 is written as
        /// key 0x08 followed by E8 07.
        /// </summary>
        private uint _char_id;

        /// <summary>
        /// With DefaultValue 0, protobuf-net skips the field when it equals 0. A reader that finds
        /// no tag 1 keeps its own zero, so the value read back is the same either way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        public uint char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        /// <summary>
        /// Initialised to string.Empty to match DefaultValue(""). An omitted name reads back as ""
        /// rather than null, and an empty name is skipped on write because it equals that default.
        /// A non-empty name goes out as key 0x12, then a length varint, then UTF-8 bytes.
        /// </summary>
        private string _char_name = string.Empty;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("char_name")]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }

        /// <summary>
        /// ZigZag maps n to 2n for n &gt;= 0 and to -2n-1 for negatives before varint encoding, so
        /// small negative values stay short. For example, 150 becomes 300 and is written as 18 AC
        /// 02, and -1 becomes 1 and needs one value byte. A peer decoding tag 3 as a plain varint
        /// would read 300, not 150, so both sides must agree on the format.
        /// </summary>
        private int _dmg_total;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dmg_total", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("dmg_total")]
        public int dmg_total
        {
            get { return _dmg_total; }
            set { _dmg_total = value; }
        }
        /// <summary>
        /// A nested message written length-prefixed under tag 4, with key byte 0x22. A null
        /// reference writes nothing, and a message without tag 4 leaves this null after reading, so
        /// readers must null-check before use.
        /// </summary>
        private PBMsgItemQuantity _rewardItem = null;

        /// <summary>
        /// A nested object cannot be an XML attribute, so it maps to an element. Order keeps the
        /// element's position in step with its tag number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rewardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("rewardItem", Order = 4)]
        public PBMsgItemQuantity rewardItem
        {
            get { return _rewardItem; }
            set { _rewardItem = value; }
        }

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so protobuf-net
        /// can write them back unchanged when the object is serialised again. It stays null until
        /// such data arrives or an extension object is requested with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through IExtensible.
        /// Extensible.GetExtensionObject creates the store through the ref when createIfMissing is
        /// true; otherwise it returns the current value, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines a ret_code, two score counters, a 64-bit reward_status and a repeated list of
    /// PBLivenessGameOp. Every scalar is optional on the wire and falls back to zero when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBEventLivenessInfoResponse")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBEventLivenessInfoResponse")]
    public class PBEventLivenessInfoResponse : global::ProtoBuf.IExtensible
    {
        public PBEventLivenessInfoResponse() { }

        /// <summary>
        /// Stored as ZigZag, so a negative code stays short on the wire. For example, -3 maps to 5
        /// and is written as 08 05, while 0 is not written at all.
        /// </summary>
        private int _ret_code;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// daily_score and max_daily_score are separate fields, and nothing here ties one to the
        /// other. Any bound between them is up to the code that sets or reads them.
        /// </summary>
        private int _daily_score;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"daily_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("daily_score")]
        public int daily_score
        {
            get { return _daily_score; }
            set { _daily_score = value; }
        }
        private int _max_daily_score;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"max_daily_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_daily_score")]
        public int max_daily_score
        {
            get { return _max_daily_score; }
            set { _max_daily_score = value; }
        }
        /// <summary>
        /// An unsigned 64-bit plain varint under key 0x20. For example, 5 is written as 20 05,
        /// while a value with the top bit set, such as ulong.MaxValue, takes the full ten value
        /// bytes.
        /// </summary>
        private ulong _reward_status;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"reward_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("reward_status")]
        public ulong reward_status
        {
            get { return _reward_status; }
            set { _reward_status = value; }
        }
        /// <summary>
        /// Created empty up front because protobuf-net adds each incoming repeated entry to the
        /// existing list. Each PBLivenessGameOp is written as its own block: key 0x2A, a length,
        /// then the entry's bytes. An empty list writes nothing, so empty and absent lists read
        /// back the same.
        /// </summary>
        private global::System.Collections.Generic.List<PBLivenessGameOp> _daily_info = new global::System.Collections.Generic.List<PBLivenessGameOp>();

        /// <summary>
        /// There is no IsRequired or DefaultValue here, because a repeated field has no single
        /// default to skip against.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"daily_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("daily_info", Order = 5)]
        public global::System.Collections.Generic.List<PBLivenessGameOp> daily_info
        {
            // The getter hands out the live list, so entries added through it are serialised.
            // Assigning a new list through the setter replaces the whole collection.
            get { return _daily_info; }
            set { _daily_info = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry of daily_info, made of four ZigZag ints under tags 1 to 4 with key bytes 0x08,
    /// 0x10, 0x18 and 0x20. An entry whose fields are all zero serialises to an empty block, 2A 00,
    /// inside its parent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLivenessGameOp")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBLivenessGameOp")]
    public class PBLivenessGameOp : global::ProtoBuf.IExtensible
    {
        public PBLivenessGameOp() { }

        private int _gameop_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gameop_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("gameop_id")]
        public int gameop_id
        {
            get { return _gameop_id; }
            set { _gameop_id = value; }
        }
        private int _gameop_times;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gameop_times", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("gameop_times")]
        public int gameop_times
        {
            get { return _gameop_times; }
            set { _gameop_times = value; }
        }
        /// <summary>
        /// gameop_times and max_times sit side by side with no check between them, so a count above
        /// max_times is carried as it is.
        /// </summary>
        private int _max_times;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"max_times", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_times")]
        public int max_times
        {
            get { return _max_times; }
            set { _max_times = value; }
        }
        private int _daily_status;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"daily_status", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("daily_status")]
        public int daily_status
        {
            get { return _daily_status; }
            set { _daily_status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single-field request. When reward_id is 0 it equals the default and is skipped, so the
    /// whole message serialises to zero bytes and a receiver cannot tell 0 from unset.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBEventLivenessGetRewardRequest")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBEventLivenessGetRewardRequest")]
    public class PBEventLivenessGetRewardRequest : global::ProtoBuf.IExtensible
    {
        public PBEventLivenessGetRewardRequest() { }

        private int _reward_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"reward_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("reward_id")]
        public int reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries only activity_id as a plain uint varint. PBJuBaoPenState_Response declares
    /// activity_id under the same tag 1 and the same type, so a value written by one reads back
    /// identically into the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJuBaoPenState_Request")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJuBaoPenState_Request")]
    public class PBJuBaoPenState_Request : global::ProtoBuf.IExtensible
    {
        public PBJuBaoPenState_Request() { }

        private uint _activity_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        public uint activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The innermost element of the JuBaoPen state data. Both fields are plain uint varints. Here
    /// reward_status is 32-bit, unlike the ulong field of the same name in
    /// PBEventLivenessInfoResponse, so copying between them narrows the value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJBPReward")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJBPReward")]
    public class PBJBPReward : global::ProtoBuf.IExtensible
    {
        public PBJBPReward() { }

        /// <summary>
        /// For example, day_th 1 with reward_status 2 serialises as 08 01 10 02, four bytes in all.
        /// </summary>
        private uint _day_th;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"day_th", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("day_th")]
        public uint day_th
        {
            get { return _day_th; }
            set { _day_th = value; }
        }
        private uint _reward_status;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"reward_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("reward_status")]
        public uint reward_status
        {
            get { return _reward_status; }
            set { _reward_status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The middle layer between PBJuBaoPenState_Response and PBJBPReward. jbp_token is a ZigZag int
    /// under tag 1 here, while the purchase and gift requests carry it under tag 2 with the same
    /// encoding, so the value itself moves over unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJuBaoPenMsgData")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJuBaoPenMsgData")]
    public class PBJuBaoPenMsgData : global::ProtoBuf.IExtensible
    {
        public PBJuBaoPenMsgData() { }

        private int _jbp_token;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"jbp_token", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("jbp_token")]
        public int jbp_token
        {
            get { return _jbp_token; }
            set { _jbp_token = value; }
        }
        private int _jbp_state;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"jbp_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("jbp_state")]
        public int jbp_state
        {
            get { return _jbp_state; }
            set { _jbp_state = value; }
        }
        /// <summary>
        /// Entries go out under key 0x1A. The PBJBPReward from the example above is embedded as 1A
        /// 04 08 01 10 02, and with jbp_token and jbp_state both zero, that is this whole message.
        /// </summary>
        private global::System.Collections.Generic.List<PBJBPReward> _jbp_rewards = new global::System.Collections.Generic.List<PBJBPReward>();

        [global::ProtoBuf.ProtoMember(3, Name = @"jbp_rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("jbp_rewards", Order = 3)]
        public global::System.Collections.Generic.List<PBJBPReward> jbp_rewards
        {
            get { return _jbp_rewards; }
            set { _jbp_rewards = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The outermost JuBaoPen state reply, with two varint formats side by side. activity_id and
    /// days are plain uint varints, while ret_code and max_charge are ZigZag ints. Each jbp_data
    /// entry is wrapped in its own length-prefixed block.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJuBaoPenState_Response")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJuBaoPenState_Response")]
    public class PBJuBaoPenState_Response : global::ProtoBuf.IExtensible
    {
        public PBJuBaoPenState_Response() { }

        private uint _activity_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        public uint activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _ret_code;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private int _max_charge;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"max_charge", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_charge")]
        public int max_charge
        {
            get { return _max_charge; }
            set { _max_charge = value; }
        }
        private uint _days;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("days")]
        public uint days
        {
            get { return _days; }
            set { _days = value; }
        }
        /// <summary>
        /// Under key 0x2A, the six-byte PBJuBaoPenMsgData from the example above is written as 2A
        /// 06 1A 04 08 01 10 02. protobuf-net computes each length prefix from the inner message's
        /// size, so nesting deeper only adds key and length bytes.
        /// </summary>
        private global::System.Collections.Generic.List<PBJuBaoPenMsgData> _jbp_data = new global::System.Collections.Generic.List<PBJuBaoPenMsgData>();

        [global::ProtoBuf.ProtoMember(5, Name = @"jbp_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("jbp_data", Order = 5)]
        public global::System.Collections.Generic.List<PBJuBaoPenMsgData> jbp_data
        {
            get { return _jbp_data; }
            set { _jbp_data = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Mixes formats by tag: activity_id is a plain uint varint under key 0x08, and jbp_token is
    /// ZigZag under key 0x10. For example, jbp_token -2 maps to 3 and is written as 10 03.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJuBaoPenPurchase_Request")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJuBaoPenPurchase_Request")]
    public class PBJuBaoPenPurchase_Request : global::ProtoBuf.IExtensible
    {
        public PBJuBaoPenPurchase_Request() { }

        private uint _activity_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        public uint activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _jbp_token;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"jbp_token", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("jbp_token")]
        public int jbp_token
        {
            get { return _jbp_token; }
            set { _jbp_token = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Echoes activity_id under tag 1 beside a ZigZag ret_code. When both are zero, the message
    /// serialises to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJuBaoPenPurchase_Response")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJuBaoPenPurchase_Response")]
    public class PBJuBaoPenPurchase_Response : global::ProtoBuf.IExtensible
    {
        public PBJuBaoPenPurchase_Response() { }

        private uint _activity_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        public uint activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _ret_code;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Extends the purchase request's two fields with jbp_day under tag 3, key 0x18. jbp_day uses
    /// the same uint and TwosComplement encoding as PBJBPReward.day_th, so a value copied from one
    /// to the other keeps its bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJuBaoPenGetGift_Request")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJuBaoPenGetGift_Request")]
    public class PBJuBaoPenGetGift_Request : global::ProtoBuf.IExtensible
    {
        public PBJuBaoPenGetGift_Request() { }

        private uint _activity_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        public uint activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _jbp_token;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"jbp_token", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("jbp_token")]
        public int jbp_token
        {
            get { return _jbp_token; }
            set { _jbp_token = value; }
        }
        private uint _jbp_day;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"jbp_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("jbp_day")]
        public uint jbp_day
        {
            get { return _jbp_day; }
            set { _jbp_day = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same field layout as PBJuBaoPenPurchase_Response, so the two can only be told apart by the
    /// code that reads them, not by their bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJuBaoPenGetGift_Response")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJuBaoPenGetGift_Response")]
    public class PBJuBaoPenGetGift_Response : global::ProtoBuf.IExtensible
    {
        public PBJuBaoPenGetGift_Response() { }

        private uint _activity_id;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("activity_id")]
        public uint activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _ret_code;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three ZigZag ints under keys 0x08, 0x10 and 0x18. cur_wave is not checked against
    /// total_wave, so any pair, including cur_wave above total_wave, is carried as given.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMonsterWave")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMonsterWave")]
    public class PBMonsterWave : global::ProtoBuf.IExtensible
    {
        public PBMonsterWave() { }

        private int _cur_wave;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cur_wave", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("cur_wave")]
        public int cur_wave
        {
            get { return _cur_wave; }
            set { _cur_wave = value; }
        }
        private int _total_wave;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"total_wave", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("total_wave")]
        public int total_wave
        {
            get { return _total_wave; }
            set { _total_wave = value; }
        }
        private int _map_id;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"map_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("map_id")]
        public int map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only ret_code. A zero code is skipped as the default, which leaves an empty message
    /// body.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMatchPVP_Response")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMatchPVP_Response")]
    public class PBMatchPVP_Response : global::ProtoBuf.IExtensible
    {
        public PBMatchPVP_Response() { }

        private int _ret_code;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two plain uint varints, with sheetId and arg1 used as they stand for both the wire and XML
    /// names. A zero in either one is omitted on write and reads back as zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBJoinActivity_Request")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBJoinActivity_Request")]
    public class PBJoinActivity_Request : global::ProtoBuf.IExtensible
    {
        public PBJoinActivity_Request() { }

        private uint _sheetId;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheetId")]
        public uint sheetId
        {
            get { return _sheetId; }
            set { _sheetId = value; }
        }
        private uint _arg1;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"arg1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("arg1")]
        public uint arg1
        {
            get { return _arg1; }
            set { _arg1 = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so it serialises to zero bytes unless extension data has been stored.
    /// Any fields a peer does send are kept in the extension store rather than dropped.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBTeleportMainCityRequest")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBTeleportMainCityRequest")]
    public class PBTeleportMainCityRequest : global::ProtoBuf.IExtensible
    {
        public PBTeleportMainCityRequest() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a single ZigZag ret_code. For example, 1 maps to 2 and is written as 08 02.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBTeleportMainCityResponse")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBTeleportMainCityResponse")]
    public class PBTeleportMainCityResponse : global::ProtoBuf.IExtensible
    {
        public PBTeleportMainCityResponse() { }

        private int _ret_code;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
