#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ZentaRix
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharBase")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgCharBase")]
    public partial class PBMsgCharBase : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Field initializers run as part
        /// of construction, so a new instance starts with empty strings and null nested messages,
        /// and protobuf-net then sets only the fields whose tags appear in the input.
        /// </summary>
        public PBMsgCharBase() {}
        
        private ulong _char_id;
        /// <summary>
        /// Only the tag number 1 identifies this value on the wire. Neither Name nor the C#
        /// property name is sent, so renaming the property is harmless, but changing or reusing a
        /// tag breaks every peer that already reads it. With IsRequired false and a DefaultValue of
        /// 0, a char_id of 0 is not written at all, and the receiver still sees 0 because that is
        /// its own starting value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        private uint _char_sheet_id;
        /// <summary>
        /// For unsigned types, TwosComplement is the plain base-128 varint. A value of 1 takes one
        /// byte, 300 takes two, and the largest uint takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("char_sheet_id")]
        public uint char_sheet_id
        {
            get { return _char_sheet_id; }
            set { _char_sheet_id = value; }
        }
        private string _char_name = "";
        /// <summary>
        /// Strings are written length-prefixed as UTF-8. The field starts as an empty string and
        /// the DefaultValue is also an empty string, so an unset name is omitted and reads back as
        /// empty rather than null. The setter does not reject null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("char_name")]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }
        private int _level;
        /// <summary>
        /// A signed int with TwosComplement is sign-extended to 64 bits before varint encoding. Any
        /// negative level, even -1, therefore costs ten bytes, while non-negative values stay
        /// short; the fields below marked ZigZag avoid that cost.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _battle_score;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("battle_score")]
        public int battle_score
        {
            get { return _battle_score; }
            set { _battle_score = value; }
        }
        /// <summary>
        /// This field is independent of battle_score and sits at its own tag 6. Nothing in this
        /// class computes one from the other.
        /// </summary>
        private int _external_battle_score;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"external_battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("external_battle_score")]
        public int external_battle_score
        {
            get { return _external_battle_score; }
            set { _external_battle_score = value; }
        }
        /// <summary>
        /// Nested message at tag 7, written as a length-delimited sub-message. It stays null
        /// whenever the sender leaves it out, so readers must check for null before touching
        /// visual_prop. In XML it becomes a child element, and its Order value fixes its position
        /// among this class's elements.
        /// </summary>
        private PBMsgVPInfo _visual_prop = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"visual_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("visual_prop", Order = 7)]
        public PBMsgVPInfo visual_prop
        {
            get { return _visual_prop; }
            set { _visual_prop = value; }
        }
        private uint _title_sheet_id;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"title_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("title_sheet_id")]
        public uint title_sheet_id
        {
            get { return _title_sheet_id; }
            set { _title_sheet_id = value; }
        }
        private string _guild_name = "";
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("guild_name")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        private int _sex = default(int);
        /// <summary>
        /// ZigZag maps signed values to unsigned ones before varint encoding: 0 becomes 0, -1
        /// becomes 1, 1 becomes 2 and -2 becomes 3, so small negative numbers fit in one byte.
        /// Switching this DataFormat changes the bytes on the wire, so both ends must use the same
        /// setting for the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("sex")]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }
        private int _teamMemberCount = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"teamMemberCount", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("teamMemberCount")]
        public int teamMemberCount
        {
            get { return _teamMemberCount; }
            set { _teamMemberCount = value; }
        }
        private int _camp = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("camp")]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }
        private uint _user_id;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("user_id")]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private int _vip_level = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("vip_level")]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }
        private string _head_icon = "";
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("head_icon")]
        public string head_icon
        {
            get { return _head_icon; }
            set { _head_icon = value; }
        }
        private int _justice = default(int);
        /// <summary>
        /// A field key is the tag times 8 plus the wire type. Tags 1 to 15 therefore fit in a
        /// one-byte key, but from tag 16 on the key is at least 128 and needs two bytes, so justice
        /// and evil each carry one extra byte when written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"justice", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("justice")]
        public int justice
        {
            get { return _justice; }
            set { _justice = value; }
        }
        private int _evil = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"evil", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("evil")]
        public int evil
        {
            get { return _evil; }
            set { _evil = value; }
        }
        /// <summary>
        /// Holds the raw bytes of any tag this class does not map, so such fields survive a
        /// read-then-write round trip. It stays null until protobuf-net asks for it with
        /// createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject fills the field through the ref parameter when
        /// createIfMissing is true. Otherwise it returns what is already stored, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgVPInfo")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgVPInfo")]
    public partial class PBMsgVPInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Instances are carried by PBMsgCharBase.visual_prop. Each of the three ulong values is a
        /// plain varint of up to ten bytes, and zero values are not written.
        /// </summary>
        public PBMsgVPInfo() {}
        
        private ulong _vpa_value;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vpa_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("vpa_value")]
        public ulong vpa_value
        {
            get { return _vpa_value; }
            set { _vpa_value = value; }
        }
        private ulong _vpb_value;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vpb_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("vpb_value")]
        public ulong vpb_value
        {
            get { return _vpb_value; }
            set { _vpb_value = value; }
        }
        private ulong _vpc_value;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"vpc_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("vpc_value")]
        public ulong vpc_value
        {
            get { return _vpc_value; }
            set { _vpc_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Because this is an explicit interface implementation, GetExtensionObject is reachable
        /// only through an IExtensible reference, not directly on a PBMsgVPInfo variable.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharInfoResquest")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgCharInfoResquest")]
    public partial class PBMsgCharInfoResquest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// XmlType sets the XML type name explicitly, so renaming the C# class alone would leave
        /// the XML name unchanged. The contract Name must likewise be kept in step with peers by
        /// hand.
        /// </summary>
        public PBMsgCharInfoResquest() {}
        
        private ulong _char_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        private global::System.Collections.Generic.List<ZentaRix.PBEGetCharInfoType> _get_type = new global::System.Collections.Generic.List<ZentaRix.PBEGetCharInfoType>();
        /// <summary>
        /// Repeated enum field: IsPacked is not set, so each entry is written as its own tag-2
        /// varint of the enum's integer value, and an empty list writes nothing. protobuf-net
        /// appends decoded entries to the existing list, so deserializing into an object that
        /// already has entries keeps the old ones.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name=@"get_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlElement("get_type", Order = 2)]
        public global::System.Collections.Generic.List<ZentaRix.PBEGetCharInfoType> get_type
        {
            get { return _get_type; }
            set { _get_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharInfoResponse")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgCharInfoResponse")]
    public partial class PBMsgCharInfoResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgCharInfoResponse() {}
        
        private int _ret_code = default(int);
        /// <summary>
        /// This ret_code uses TwosComplement, while PBMsgUserLogin and PBMsgCreateRoleRet encode
        /// theirs as ZigZag. A value of -1 takes ten bytes here but one byte there. Each tag's
        /// format must match the peer's, so copying the attribute line between classes changes what
        /// goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private PBMsgCharInfo _char_info = null;
        /// <summary>
        /// PBMsgCharInfo resolves within namespace ZentaRix. A response that carries only ret_code
        /// leaves char_info null, so readers must check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("char_info", Order = 2)]
        public PBMsgCharInfo char_info
        {
            get { return _char_info; }
            set { _char_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRefreshPropertyNotice")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRefreshPropertyNotice")]
    public partial class PBMsgRefreshPropertyNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgRefreshPropertyNotice() {}
        
        private ZentaRix.PBMsgCharProperty _CharProperty = null;
        /// <summary>
        /// The nested property message is null until it is set or received. An absent CharProperty
        /// is simply not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CharProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("CharProperty", Order = 1)]
        public ZentaRix.PBMsgCharProperty CharProperty
        {
            get { return _CharProperty; }
            set { _CharProperty = value; }
        }
        private uint _Level = default(uint);
        /// <summary>
        /// Level takes tag 4 and CharProperty takes tag 1. This class maps nothing to tags 2 or 3,
        /// so fields arriving under those tags go into the extension buffer and are written back
        /// out on reserialization. Level is a uint, unlike the signed level in PBMsgCharBase, so
        /// copying between them needs an explicit cast.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("Level")]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharSummary")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgCharSummary")]
    public partial class PBMsgCharSummary : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Instances serve as the list element in PBMsgCharSummaryNotice, PBMsgUserLogin and
        /// PBMsgCreateRoleRet, so a change to this contract affects all three.
        /// </summary>
        public PBMsgCharSummary() {}
        
        private uint _state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("state")]
        public uint state
        {
            get { return _state; }
            set { _state = value; }
        }
        private string _name = "";
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("name")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private uint _people;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("people")]
        public uint people
        {
            get { return _people; }
            set { _people = value; }
        }
        private uint _location;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("location")]
        public uint location
        {
            get { return _location; }
            set { _location = value; }
        }
        private uint _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("level")]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }
        private ulong _visual_prop_a;
        /// <summary>
        /// visual_prop_a to visual_prop_c lay out three ulong values flat at tags 6 to 8, whereas
        /// PBMsgCharBase nests its three values in a PBMsgVPInfo. No member here converts between
        /// the two shapes, so each value has to be copied by hand.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"visual_prop_a", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("visual_prop_a")]
        public ulong visual_prop_a
        {
            get { return _visual_prop_a; }
            set { _visual_prop_a = value; }
        }
        private ulong _visual_prop_b;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"visual_prop_b", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("visual_prop_b")]
        public ulong visual_prop_b
        {
            get { return _visual_prop_b; }
            set { _visual_prop_b = value; }
        }
        private ulong _visual_prop_c;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"visual_prop_c", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("visual_prop_c")]
        public ulong visual_prop_c
        {
            get { return _visual_prop_c; }
            set { _visual_prop_c = value; }
        }
        private uint _sheet_id;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private uint _title;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("title")]
        public uint title
        {
            get { return _title; }
            set { _title = value; }
        }
        private uint _char_Slot;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"char_Slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("char_Slot")]
        public uint char_Slot
        {
            get { return _char_Slot; }
            set { _char_Slot = value; }
        }
        private uint _in_ring_session = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"in_ring_session", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("in_ring_session")]
        public uint in_ring_session
        {
            get { return _in_ring_session; }
            set { _in_ring_session = value; }
        }
        private uint _edit_session = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"edit_session", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("edit_session")]
        public uint edit_session
        {
            get { return _edit_session; }
            set { _edit_session = value; }
        }
        private uint _newbieland = default(uint);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"newbieland", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("newbieland")]
        public uint newbieland
        {
            get { return _newbieland; }
            set { _newbieland = value; }
        }
        private int _pos_x = default(int);
        /// <summary>
        /// The coordinates use ZigZag, so negative positions stay compact: -5 is written as 9 in a
        /// single byte. pos_x at tag 15 still has a one-byte key, while pos_y at tag 16 needs two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("pos_x")]
        public int pos_x
        {
            get { return _pos_x; }
            set { _pos_x = value; }
        }
        private int _pos_y = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("pos_y")]
        public int pos_y
        {
            get { return _pos_y; }
            set { _pos_y = value; }
        }
        private int _delete_time = default(int);
        /// <summary>
        /// A delete_time of 0 is omitted from the protobuf output. It is also omitted as an XML
        /// attribute, because XmlSerializer skips members whose value equals their DefaultValue.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"delete_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("delete_time")]
        public int delete_time
        {
            get { return _delete_time; }
            set { _delete_time = value; }
        }
        private uint _role_id = default(uint);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private ulong _char_id;
        /// <summary>
        /// This char_id is the same ulong shape as in PBMsgCharBase but sits at tag 19. Tags are
        /// scoped per message, so the different number causes no conflict. Its key is 19 times 8,
        /// which is 152, and at 128 or more that takes two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgCharSummaryNotice")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMsgCharSummaryNotice")]
    public partial class PBMsgCharSummaryNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgCharSummaryNotice() { }

        private ulong _player_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("player_id")]
        public ulong player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary> _char_summary = new global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary>();
        /// <summary>
        /// Each PBMsgCharSummary is written as its own length-delimited tag-2 entry, and list order
        /// is preserved. An empty list writes nothing, so a receiver cannot tell an empty list from
        /// an absent one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"char_summary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("char_summary", Order = 2)]
        public global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary> char_summary
        {
            get { return _char_summary; }
            set { _char_summary = value; }
        }

        private uint _retCode;
        /// <summary>
        /// Unlike the ret_code fields elsewhere in this file, retCode is unsigned and cannot hold a
        /// negative status. Assigning an int to it needs an explicit cast.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"retCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("retCode")]
        public uint retCode
        {
            get { return _retCode; }
            set { _retCode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgUserLogin")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgUserLogin")]
    public partial class PBMsgUserLogin : global::ProtoBuf.IExtensible
    {
        public PBMsgUserLogin() {}
        
        private int _ret_code = default(int);
        /// <summary>
        /// ZigZag keeps small negative codes to a single byte here: -1 is sent as 1 and -2 as 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private ulong _ctl_code;
        /// <summary>
        /// ctl_code is an unsigned 64-bit varint. Any value of 2 to the 63rd or more uses the full
        /// ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ctl_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("ctl_code")]
        public ulong ctl_code
        {
            get { return _ctl_code; }
            set { _ctl_code = value; }
        }
        private global::System.Collections.Generic.List<string> _values = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// Repeated strings: each entry is written under tag 3 as its own length-delimited item, in
        /// list order. The list exists from construction, so callers can Add without a null check,
        /// but the setter accepts a replacement, including null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"values", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("values", Order = 3)]
        public global::System.Collections.Generic.List<string> values
        {
            get { return _values; }
            set { _values = value; }
        }

        private global::System.Collections.Generic.List<string> _events = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// Same layout as values, but at tag 4. In XML each string becomes its own events element,
        /// placed after the values elements because of Order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"events", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("events", Order = 4)]
        public global::System.Collections.Generic.List<string> events
        {
            get { return _events; }
            set { _events = value; }
        }

        private string _token = "";
        /// <summary>
        /// Written like any other string at tag 5. An empty token is left out of both the protobuf
        /// and the XML output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("token")]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }
        private uint _user_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("user_id")]
        public uint user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary> _char_summary = new global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary>();
        /// <summary>
        /// The same PBMsgCharSummary list type appears in PBMsgCharSummaryNotice and
        /// PBMsgCreateRoleRet under other tags. The lists hold references, so adding one instance
        /// to two messages shares that instance, and a change through one message shows through the
        /// other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name=@"char_summary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("char_summary", Order = 7)]
        public global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary> char_summary
        {
            get { return _char_summary; }
            set { _char_summary = value; }
        }

        private uint _best_camp = default(uint);
        /// <summary>
        /// best_camp is unsigned, while PBMsgCharBase.camp is a signed ZigZag int. Moving a value
        /// between them needs an explicit cast, and each keeps its own declared wire encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"best_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("best_camp")]
        public uint best_camp
        {
            get { return _best_camp; }
            set { _best_camp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCreateRoleRet")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgCreateRoleRet")]
    public partial class PBMsgCreateRoleRet : global::ProtoBuf.IExtensible
    {
        public PBMsgCreateRoleRet() {}
        
        /// <summary>
        /// Even without an initializer, the field starts at 0, which is the same as the explicit
        /// default(int) used on other fields.
        /// </summary>
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private uint _new_role_id = default(uint);
        /// <summary>
        /// 0 is both the initial value and the DefaultValue here, so a result with new_role_id 0
        /// puts nothing on the wire for tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("new_role_id")]
        public uint new_role_id
        {
            get { return _new_role_id; }
            set { _new_role_id = value; }
        }
        private global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary> _char_summary = new global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary>();
        /// <summary>
        /// XML writes these as repeated char_summary elements at Order 3. Once any element member
        /// of a class has an Order, XmlSerializer requires one on every element member, so any new
        /// element member added here needs an Order too.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"char_summary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("char_summary", Order = 3)]
        public global::System.Collections.Generic.List<ZentaRix.PBMsgCharSummary> char_summary
        {
            get { return _char_summary; }
            set { _char_summary = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// As in the other classes, the extension buffer is per instance and is not shared between
        /// messages.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
