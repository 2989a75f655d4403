/*
 * Defines protobuf-net message contracts for teleport requests and replies, a client position
 * report, and ranking queries and replies, each also mapped for XmlSerializer. Each class is a
 * plain property bag: a private backing field with an initial value, and a property whose
 * ProtoMember number fixes its identity on the wire, with no validation or logic in between. The
 * rank reply classes hold lists of the two node classes declared here, so each node is written as
 * one length-delimited submessage inside its reply. Every class implements IExtensible with the
 * same pattern. That pattern keeps fields whose numbers the class does not declare and writes them
 * back out when the object is serialized again.
 */
namespace ZentaRix
{
    // MsgNpcTeleport
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgNpcTeleportResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgNpcTeleportResponse")]
    public class PBMsgNpcTeleportResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A public parameterless constructor is needed because XmlSerializer builds instances
        /// through one. protobuf-net likewise creates the instance before filling it, so any member
        /// missing from a payload keeps the initial value of its backing field.
        /// </summary>
        public PBMsgNpcTeleportResponse() { }
        /// <summary>
        /// Field 1 uses TwosComplement, which writes ret_code as a plain varint: 0 through 127 take
        /// one byte, but a negative code such as -1 takes ten. With DefaultValue 0, protobuf-net
        /// skips a zero code, and a reader that finds no field 1 keeps the backing field's 0, so an
        /// absent code and a zero code read back the same.
        /// </summary>
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Null is both the initial value and the DefaultValue, so a reply without code_param
        /// writes nothing for field 2 and the receiver's getter returns null; readers must check
        /// for null before using it. It maps to an XML element rather than an attribute because an
        /// attribute can only hold a simple value.
        /// </summary>
        private PBParam _code_param = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"code_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "code_param")]
        public PBParam code_param
        {
            get { return _code_param; }
            set { _code_param = value; }
        }
        /// <summary>
        /// Holds payload fields whose numbers this contract does not declare; it stays null until
        /// protobuf-net meets such a field or asks for the store with createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through IExtensible and not on the
        /// class's public surface. Extensible.GetExtensionObject creates the store through the ref
        /// on first need and returns null while none exists and createIfMissing is false.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // MsgItemTeleport
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgItemTeleportRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemTeleportRequest")]
    public class PBMsgItemTeleportRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries a target position and a camp_id; neither is required, so an empty request is
        /// valid on the wire and reads back as a null position and a camp_id of 0.
        /// </summary>
        public PBMsgItemTeleportRequest() { }
        /// <summary>
        /// The position is a reference-typed nested message written as a length-delimited
        /// submessage under field 1, tag byte 0x0A (1 &lt;&lt; 3 | 2); while it is null nothing is
        /// written and the receiver gets null.
        /// </summary>
        private PBPosition _position = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(Order = 1, ElementName = "position")]
        public PBPosition position
        {
            get { return _position; }
            set { _position= value; }
        }
        /// <summary>
        /// camp_id is a TwosComplement varint in field 2: a value of 3 goes out as the bytes 0x10
        /// 0x03, where 0x10 is 2 &lt;&lt; 3 with wire type 0. A value of 0 equals the DefaultValue
        /// and is not written at all.
        /// </summary>
        private int _camp_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"camp_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("camp_id")]
     	public int camp_id
        {
            get { return _camp_id;}
            set { _camp_id = value;}
        }
        /// <summary>
        /// Same unknown-field store as in the other classes; it belongs to each instance, so fields
        /// kept by one request are not shared with another.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares the same two fields, numbers and formats as PBMsgNpcTeleportResponse, so a payload
    /// written from one deserializes cleanly into the other. The two classes are still separate,
    /// and a layout change made to one does not carry over to the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgItemTeleportResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgItemTeleportResponse")]
    public class PBMsgItemTeleportResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgItemTeleportResponse() { }
        /// <summary>
        /// ret_code is field 1 as a varint, tag byte 0x08. A code of 0 is omitted by the
        /// DefaultValue rule, so a reader cannot tell a sent zero from a missing field.
        /// </summary>
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// code_param is field 2 with wire type 2, tag byte 0x12 (2 &lt;&lt; 3 | 2), followed by
        /// the submessage length and bytes; a null value writes neither the tag nor the length.
        /// </summary>
        private PBParam _code_param = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"code_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement(Order = 2, ElementName = "code_param")]
        public PBParam code_param
        {
            get { return _code_param; }
            set { _code_param = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // MsgClientInBlockReport
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgClientInBlockReport")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgClientInBlockReport")]
    public class PBMsgClientInBlockReport : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Sends a map id and three integer coordinates as TwosComplement varints in fields 1 to 4.
        /// No member is required and each defaults to 0, so a report whose values are all 0
        /// serializes to an empty payload.
        /// </summary>
        public PBMsgClientInBlockReport() { }
        private int _map_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("map_id")]
        public int map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }
        /// <summary>
        /// A negative coordinate such as x = -5 costs ten bytes under TwosComplement, while ZigZag
        /// would write it as 9 in a single byte. The format cannot be switched on one side only,
        /// because a ZigZag reader decodes a sent 3 as -2 ((3 &gt;&gt; 1) ^ -(3 &amp; 1)).
        /// </summary>
        private int _x;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("x")]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        /// <summary>
        /// y follows the same rules as x under field 3, tag byte 0x18; the coordinate values are
        /// passed through unchecked in both directions.
        /// </summary>
        private int _y;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("y")]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        /// <summary>
        /// z is field 4, tag byte 0x20; the field numbers, not the property names, decide where
        /// each coordinate lands on the other side.
        /// </summary>
        private int _z;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("z")]
        public int z
        {
            get { return _z; }
            set { _z = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // MsgRankChar.proto
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgRankCharNode")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgRankCharNode")]
    public class PBMsgRankCharNode : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One character entry in a ranking list. It is the element type of rank_chars in both
        /// PBMsgCharRankResponse and PBMsgCharMineRankResponse, so a change to a field here changes
        /// both replies.
        /// </summary>
        public PBMsgRankCharNode() { }
        /// <summary>
        /// For a ulong, TwosComplement is an ordinary unsigned varint: ids up to 127 take one byte
        /// and the largest ulong takes ten. An id of 0 matches the DefaultValue, is not written,
        /// and reads back as 0.
        /// </summary>
        private ulong _char_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        /// <summary>
        /// The initial value and the DefaultValue are both "", so an empty name is left out of the
        /// payload and a reader gets "" rather than null. Non-empty strings are written as UTF-8
        /// with a length prefix.
        /// </summary>
        private string _char_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("char_name")]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }
        /// <summary>
        /// ZigZag maps n to 2n when n &gt;= 0 and to -2n - 1 when n &lt; 0, then writes a varint.
        /// char_role 1 goes out as 2 and -1 as 1, so small negative values stay at one byte.
        /// </summary>
        private int _char_role;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"char_role", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_role")]
        public int char_role
        {
            get { return _char_role; }
            set { _char_role = value; }
        }
        /// <summary>
        /// char_sex is field 4 with the same ZigZag encoding; its tag byte 0x20 matches field 4 of
        /// PBMsgClientInBlockReport, but the two are read with different decoders.
        /// </summary>
        private int _char_sex;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"char_sex", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_sex")]
        public int char_sex
        {
            get { return _char_sex; }
            set { _char_sex = value; }
        }
        /// <summary>
        /// Traced through ZigZag, a level of 63 becomes 126 and still fits in one varint byte,
        /// while 150 becomes 300 and needs two.
        /// </summary>
        private int _char_level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"char_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_level")]
        public int char_level
        {
            get { return _char_level; }
            set { _char_level = value; }
        }
        /// <summary>
        /// guild_name uses field 6 here but field 2 in PBMsgRankGuildNode, so a guild name is never
        /// matched between the two node types by number.
        /// </summary>
        private string _guild_name = "";
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("guild_name")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        /// <summary>
        /// rank_val is field 7 under ZigZag; the node carries no position of its own, so each
        /// entry's place comes from its order in the enclosing list.
        /// </summary>
        private int _rank_val;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rank_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_val")]
        public int rank_val
        {
            get { return _rank_val; }
            set { _rank_val = value; }
        }
        /// <summary>
        /// If rank_trend is -3, ZigZag writes it as 5 in one byte; under TwosComplement the same
        /// value would cost ten bytes.
        /// </summary>
        private int _rank_trend;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"rank_trend", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_trend")]
        public int rank_trend
        {
            get { return _rank_trend; }
            set { _rank_trend = value; }
        }
        /// <summary>
        /// char_camp is field 9 under ZigZag, while camp_id in PBMsgItemTeleportRequest is a
        /// TwosComplement varint, so the same number is encoded differently in the two messages.
        /// </summary>
        private int _char_camp;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"char_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_camp")]
        public int char_camp
        {
            get { return _char_camp; }
            set { _char_camp = value; }
        }
        /// <summary>
        /// A battle score of 1,000,000 becomes 2,000,000 under ZigZag, which is below 2^21 and so
        /// fits in three varint bytes.
        /// </summary>
        private int _char_battlescore;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"char_battlescore", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_battlescore")]
        public int char_battlescore
        {
            get { return _char_battlescore; }
            set { _char_battlescore = value; }
        }
        /// <summary>
        /// role_id is a separate field 11 beside char_role in field 3; both are carried as given,
        /// and nothing here links their values.
        /// </summary>
        private int _role_id;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("role_id")]
        public int role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// Strings in fields 12 to 14 follow the same rule as char_name: "" is the default and is
        /// not written.
        /// </summary>
        private string _char_petname = "";
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"char_petname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("char_petname")]
        public string char_petname
        {
            get { return _char_petname; }
            set { _char_petname = value; }
        }
        /// <summary>
        /// pet_sheet is field 13, tag byte 0x6A (13 &lt;&lt; 3 | 2), sent as a length-prefixed
        /// UTF-8 string when not empty.
        /// </summary>
        private string _pet_sheet = "";
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"pet_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("pet_sheet")]
        public string pet_sheet
        {
            get { return _pet_sheet; }
            set { _pet_sheet = value; }
        }
        /// <summary>
        /// Field 14 has tag byte 0x72 (14 &lt;&lt; 3 | 2). Field numbers up to 15 fit in a one-byte
        /// tag, and a new member numbered 16 or higher needs a two-byte tag.
        /// </summary>
        private string _head_icon = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("head_icon")]
        public string head_icon
        {
            get { return _head_icon; }
            set { _head_icon = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    // MsgRankGuild
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgRankGuildNode")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgRankGuildNode")]
    public class PBMsgRankGuildNode : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// One guild entry for rank_guilds in PBMsgGuildRankResponse. Several members share names
        /// with PBMsgRankCharNode but not numbers: rank_val is 7 there and 12 here, and rank_trend
        /// 8 and 13. A payload of one type read as the other therefore puts values in the wrong
        /// members or meets mismatched wire types.
        /// </summary>
        public PBMsgRankGuildNode() { }
        /// <summary>
        /// guild_id uses field 1 exactly as char_id does in the character node: an unsigned varint,
        /// omitted when 0.
        /// </summary>
        private ulong _guild_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("guild_id")]
        public ulong guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        /// <summary>
        /// Field 2 here is a string, like char_name in the character node, so only that name field
        /// lines up by number between the two node types.
        /// </summary>
        private string _guild_name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("guild_name")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        /// <summary>
        /// guild_level is field 3 under ZigZag, the number that PBMsgRankCharNode uses for
        /// char_role.
        /// </summary>
        private int _guild_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guild_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("guild_level")]
        public int guild_level
        {
            get { return _guild_level; }
            set { _guild_level = value; }
        }
        /// <summary>
        /// master_id is a second unsigned id in field 4; like guild_id it is left out when 0 and
        /// reads back as 0.
        /// </summary>
        private ulong _master_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"master_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("master_id")]
        public ulong master_id
        {
            get { return _master_id; }
            set { _master_id = value; }
        }
        /// <summary>
        /// master_name follows the empty-string default rule and is written only when it is not "".
        /// </summary>
        private string _master_name = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"master_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("master_name")]
        public string master_name
        {
            get { return _master_name; }
            set { _master_name = value; }
        }
        /// <summary>
        /// char_role, char_sex and char_level sit in fields 6 to 8 here but in 3 to 5 in
        /// PBMsgRankCharNode. Code that copies between the two types must go member by member by
        /// name, never by field number.
        /// </summary>
        private int _char_role;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"char_role", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_role")]
        public int char_role
        {
            get { return _char_role; }
            set { _char_role = value; }
        }
        private int _char_sex;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"char_sex", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_sex")]
        public int char_sex
        {
            get { return _char_sex; }
            set { _char_sex = value; }
        }
        private int _char_level;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"char_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_level")]
        public int char_level
        {
            get { return _char_level; }
            set { _char_level = value; }
        }
        /// <summary>
        /// char_camp, char_battlescore and role_id keep the same numbers, 9 to 11, and the same
        /// ZigZag format as in PBMsgRankCharNode.
        /// </summary>
        private int _char_camp;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"char_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_camp")]
        public int char_camp
        {
            get { return _char_camp; }
            set { _char_camp = value; }
        }
        private int _char_battlescore;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"char_battlescore", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_battlescore")]
        public int char_battlescore
        {
            get { return _char_battlescore; }
            set { _char_battlescore = value; }
        }
        private int _role_id;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("role_id")]
        public int role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// rank_val and rank_trend come after the character fields here, as fields 12 and 13; their
        /// tags are still single bytes, 0x60 and 0x68.
        /// </summary>
        private int _rank_val;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"rank_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_val")]
        public int rank_val
        {
            get { return _rank_val; }
            set { _rank_val = value; }
        }
        private int _rank_trend;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"rank_trend", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_trend")]
        public int rank_trend
        {
            get { return _rank_trend; }
            set { _rank_trend = value; }
        }
        /// <summary>
        /// head_icon keeps field 14 in both node types, so it is the only string besides the one in
        /// field 2 that shares its number across them.
        /// </summary>
        private string _head_icon = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("head_icon")]
        public string head_icon
        {
            get { return _head_icon; }
            set { _head_icon = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Selects a ranking with two ZigZag ints. If both are 0 the request encodes to zero bytes, and
    /// the receiver reads both fields as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgRankInfoRequest")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgRankInfoRequest")]
    public class PBMsgRankInfoRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgRankInfoRequest() { }
        /// <summary>
        /// With rank_scope 2 and rank_ty 5, the payload is 0x08 0x04 0x10 0x0A: each tag is
        /// followed by the ZigZag value, 2 becoming 4 and 5 becoming 10.
        /// </summary>
        private int _rank_scope;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_scope", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_scope")]
        public int rank_scope
        {
            get { return _rank_scope; }
            set { _rank_scope = value; }
        }
        private int _rank_ty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_ty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_ty")]
        public int rank_ty
        {
            get { return _rank_ty; }
            set { _rank_ty = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares rank_scope and rank_ty as fields 1 and 2 in the same ZigZag format as
    /// PBMsgRankInfoRequest, so equal values encode to identical leading bytes in the request and
    /// in this reply.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgCharRankResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgCharRankResponse")]
    public class PBMsgCharRankResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgCharRankResponse() { }
        private int _rank_scope;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_scope", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_scope")]
        public int rank_scope
        {
            get { return _rank_scope; }
            set { _rank_scope = value; }
        }
        private int _rank_ty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_ty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_ty")]
        public int rank_ty
        {
            get { return _rank_ty; }
            set { _rank_ty = value; }
        }
        /// <summary>
        /// remain_time is a uint written as a plain varint; 3600 fits in two bytes because it is
        /// below 16,384, and 0 is not written.
        /// </summary>
        private uint _remain_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"remain_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("remain_time")]
        public uint remain_time
        {
            get { return _remain_time; }
            set { _remain_time = value; }
        }
        /// <summary>
        /// The list starts empty. protobuf-net reads each occurrence of field 4 as one node and
        /// appends it, so wire order becomes list order, and an empty list writes nothing.
        /// Deserializing into an instance that already holds nodes, as Serializer.Merge does, adds
        /// to them instead of replacing them.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgRankCharNode> _rank_chars = new global::System.Collections.Generic.List<PBMsgRankCharNode>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_chars", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 4, ElementName = "rank_chars")]
        public global::System.Collections.Generic.List<PBMsgRankCharNode> rank_chars
        {
            get { return _rank_chars; }
            set { _rank_chars = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same first three fields as PBMsgCharRankResponse but holds guild nodes in field 4.
    /// Both lists use length-delimited field 4, so a guild reply read as a character reply would
    /// decode each guild node with the character node's field numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgGuildRankResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgGuildRankResponse")]
    public class PBMsgGuildRankResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgGuildRankResponse() { }
        /// <summary>
        /// rank_scope and rank_ty keep fields 1 and 2 and ZigZag here too, which keeps all rank
        /// replies aligned with the request on those two values.
        /// </summary>
        private int _rank_scope;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_scope", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_scope")]
        public int rank_scope
        {
            get { return _rank_scope; }
            set { _rank_scope = value; }
        }
        private int _rank_ty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_ty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_ty")]
        public int rank_ty
        {
            get { return _rank_ty; }
            set { _rank_ty = value; }
        }
        /// <summary>
        /// remain_time stays at field 3 as an unsigned varint, matching the character reply byte
        /// for byte for the same value.
        /// </summary>
        private uint _remain_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"remain_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("remain_time")]
        public uint remain_time
        {
            get { return _remain_time; }
            set { _remain_time = value; }
        }
        /// <summary>
        /// Each guild entry is one field 4 submessage with tag byte 0x22 (4 &lt;&lt; 3 | 2). The
        /// list is appended in wire order while reading and stays empty when no entries arrive.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgRankGuildNode> _rank_guilds = new global::System.Collections.Generic.List<PBMsgRankGuildNode>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_guilds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 4, ElementName = "rank_guilds")]
        public global::System.Collections.Generic.List<PBMsgRankGuildNode> rank_guilds
        {
            get { return _rank_guilds; }
            set { _rank_guilds = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Adds rank_mine and rank_begin as fields 3 and 4, which moves the list to field 5, and has no
    /// remain_time. Its field 3 is a ZigZag int where PBMsgCharRankResponse has an unsigned
    /// remain_time, so the two reply types are not interchangeable on the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgCharMineRankResponse")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgCharMineRankResponse")]
    public class PBMsgCharMineRankResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgCharMineRankResponse() { }
        private int _rank_scope;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_scope", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_scope")]
        public int rank_scope
        {
            get { return _rank_scope; }
            set { _rank_scope = value; }
        }
        private int _rank_ty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_ty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_ty")]
        public int rank_ty
        {
            get { return _rank_ty; }
            set { _rank_ty = value; }
        }
        /// <summary>
        /// rank_mine is ZigZag, so -1 is written as 1 in one byte, while 0 is not written and reads
        /// back as 0.
        /// </summary>
        private int _rank_mine;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_mine", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_mine")]
        public int rank_mine
        {
            get { return _rank_mine; }
            set { _rank_mine = value; }
        }
        /// <summary>
        /// rank_begin is field 4 under ZigZag; it is a plain int with no check tying it to
        /// rank_mine or to the list length.
        /// </summary>
        private int _rank_begin;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rank_begin", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("rank_begin")]
        public int rank_begin
        {
            get { return _rank_begin; }
            set { _rank_begin = value; }
        }
        /// <summary>
        /// The character list moves to field 5 here, tag byte 0x2A (5 &lt;&lt; 3 | 2). It follows
        /// the same rules as rank_chars in PBMsgCharRankResponse: it starts empty, entries keep
        /// wire order, and merging appends.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgRankCharNode> _rank_chars = new global::System.Collections.Generic.List<PBMsgRankCharNode>();
        [global::ProtoBuf.ProtoMember(5, Name = @"rank_chars", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement(Order = 5, ElementName = "rank_chars")]
        public global::System.Collections.Generic.List<PBMsgRankCharNode> rank_chars
        {
            get { return _rank_chars; }
            set { _rank_chars = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
