/*
 * Defines message classes for guild members, applicants, dated records, buildings, skill study
 * entries and wine entries, each readable and writable by both protobuf-net and XmlSerializer.
 * Every class keeps its values in private fields behind plain get/set properties. The ProtoMember
 * tag on each property fixes its number on the wire, and XmlAttribute or XmlElement fixes its XML
 * shape. The classes nest: a member holds PBGBlessAward and PBWine lists, PBGuildDailyRecordMore
 * holds PBGuildDailyRecord items, and PBGuildBuilding holds PBBuilding and PBSkillStudy lists plus
 * one optional PBBuilding. Each class implements IExtensible so that fields with tags it does not
 * declare can be kept in a lazily created extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ZentaRix
{
    /// <summary>
    /// A guild member's state as the protobuf message PBGuildMember. Its tags run from 1 to 28, but
    /// 9, 18, 19 and 25 belong to no member. Readers match fields by tag number alone, so a new
    /// property must take an unused number and no existing number may change.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGuildMember")]
    [System.Xml.Serialization.XmlType(TypeName = "PBGuildMember")]
    public class PBGuildMember : IExtensible
    {
        /// <summary>
        /// Unsigned 64-bit backing value for tag 1, written as a plain varint, so every ulong value
        /// fits without any sign handling.
        /// </summary>
        private ulong _char_id;

        /// <summary>
        /// Starts as an empty string rather than null, matching the property's DefaultValue(""). A
        /// new object, or one read from a message without tag 2, therefore yields "" for the name.
        /// </summary>
        private string _char_name = "";

        private int _char_level;

        private int _combat_power;

        private int _occupation;

        private int _vip_level;

        private int _city_id;

        /// <summary>
        /// Starts as the enum's zero value. The property's DefaultValue names eGMP_Leader, and both
        /// protobuf-net and XmlSerializer skip writing post when it equals that member.
        /// </summary>
        private PBEGuildMemberPost _post;

        private bool _is_online;

        private bool _is_friend;

        private bool _is_same_city;

        private uint _offline_time;

        private uint _join_time;

        private int _own_contribution;

        private int _cur_week_contri;

        private int _last_week_contri;

        private int _do_request;

        private int _do_bless;

        /// <summary>
        /// Created at construction, so a new member has an empty list rather than null.
        /// protobuf-net adds each tag-22 item it reads to this list, so reading into an object that
        /// already holds awards appends to them instead of replacing them.
        /// </summary>
        private List<PBGBlessAward> _awards = new List<PBGBlessAward>();

        private int _make_wine;

        private List<PBWine> _wine = new List<PBWine>();

        private int _make_wine_end_time;

        private string _icon = "";

        private int _sex;

        /// <summary>
        /// Holds any fields read under tags this class does not declare. It stays null until
        /// GetExtensionObject is asked to create it.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Three attributes describe one value for two serializers: tag 1 as a plain varint for
        /// protobuf-net, and an XML attribute char_id for XmlSerializer. DefaultValue(0) makes both
        /// skip the value when it is 0, so a reader gets 0 either way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        /// <summary>
        /// A string under tag 2 goes out as a length prefix followed by UTF-8 bytes. An empty name
        /// equals the DefaultValue and is left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("char_name")]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }

        /// <summary>
        /// With TwosComplement, a negative int is sign-extended to 64 bits and takes ten varint
        /// bytes, while 0 is not written at all. The same holds for every int member below marked
        /// TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"char_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_level")]
        public int char_level
        {
            get { return _char_level; }
            set { _char_level = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"combat_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("combat_power")]
        public int combat_power
        {
            get { return _combat_power; }
            set { _combat_power = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("occupation")]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("vip_level")]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("city_id")]
        public int city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// The enum goes out as its underlying integer under tag 8. Both ends must agree on the
        /// numeric values of PBEGuildMemberPost, since member names never travel on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"post", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(PBEGuildMemberPost.eGMP_Leader)]
        [global::System.Xml.Serialization.XmlAttribute("post")]
        public PBEGuildMemberPost post
        {
            get { return _post; }
            set { _post = value; }
        }

        /// <summary>
        /// A bool is a one-byte varint, 1 for true. False equals the DefaultValue and is not
        /// written, so a message without tag 10 reads back as false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"is_online", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("is_online")]
        public bool is_online
        {
            get { return _is_online; }
            set { _is_online = value; }

        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"is_friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("is_friend")]
        public bool is_friend
        {
            get { return _is_friend; }
            set { _is_friend = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"is_same_city", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::System.Xml.Serialization.XmlAttribute("is_same_city")]
        public bool is_same_city
        {
            get { return _is_same_city; }
            set { _is_same_city = value; }
        }


        /// <summary>
        /// A uint under TwosComplement is an ordinary unsigned varint. For example, 300 becomes the
        /// two bytes 0xAC 0x02, and 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"offline_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("offline_time")]
        public uint offline_time
        {
            get { return _offline_time; }
            set { _offline_time = value; }
        }

        /// <summary>
        /// Same encoding as offline_time under tag 14. A missing field leaves the value at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"join_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("join_time")]
        public uint join_time
        {
            get { return _join_time; }
            set { _join_time = value; }
        }

        /// <summary>
        /// A signed int under TwosComplement. Unlike the ZigZag members such as make_wine_end_time,
        /// a value of -1 costs ten bytes here instead of one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"own_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("own_contribution")]
        public int own_contribution
        {
            get { return _own_contribution; }
            set { _own_contribution = value; }
        }

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"cur_week_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("cur_week_contri")]
        public int cur_week_contri
        {
            get { return _cur_week_contri; }
            set { _cur_week_contri = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"last_week_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("last_week_contri")]
        public int last_week_contri
        {
            get { return _last_week_contri; }
            set { _last_week_contri = value; }
        }

        /// <summary>
        /// do_request and do_bless are plain ints with default 0 under tags 20 and 21. A 0 is left
        /// out on both the protobuf and the XML side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"do_request", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("do_request")]
        public int do_request
        {
            get { return _do_request; }
            set { _do_request = value; }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"do_bless", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("do_bless")]
        public int do_bless
        {
            get { return _do_bless; }
            set { _do_bless = value; }
        }

        /// <summary>
        /// A repeated field with no IsRequired or DefaultValue. Each item goes out as its own
        /// length-prefixed tag-22 entry, and an empty list writes nothing. XmlSerializer needs
        /// child elements rather than an attribute for a list of objects. Because awards and wine
        /// set Order, every element-mapped member of this class must set Order as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, Name = @"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("awards", Order = 22)]
        public List<PBGBlessAward> awards
        {
            get { return _awards; }
            set { _awards = value; }
        }

        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"make_wine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("make_wine")]
        public int make_wine
        {
            get { return _make_wine; }
            set { _make_wine = value; }
        }

        /// <summary>
        /// Repeated tag 24 of PBWine items. In XML, Order 24 places these elements after the awards
        /// elements. Order does not affect the attribute members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, Name = @"wine", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("wine", Order = 24)]
        public List<PBWine> wine
        {
            get { return _wine; }
            set { _wine = value; }
        }

        /// <summary>
        /// ZigZag maps 0, -1, 1, -2 to 0, 1, 2, 3, so small negatives stay short. For example, 1
        /// goes out as the varint 2. The other end must also decode this field as zigzag, or it
        /// will read 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"make_wine_end_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("make_wine_end_time")]
        public int make_wine_end_time
        {
            get { return _make_wine_end_time; }
            set { _make_wine_end_time = value; }
        }

        /// <summary>
        /// Same rules as char_name: starts as "" and is not written while empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("icon")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// ZigZag here, while PBGuildApplicant.sex uses TwosComplement. Copying the C# value
        /// between the two classes is fine, but their bytes for the same value differ, and each
        /// class must keep the encoding its reader expects.
        /// </summary>
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("sex")]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// protobuf-net calls this to store or look up unknown fields. With createIfMissing true,
        /// the helper creates the extension and stores it in extensionObject through the ref
        /// argument on first use. With false, it returns the current value, which may be null. The
        /// explicit implementation keeps it off the class's public members.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// An applicant's record. Tags 1 to 7 carry the same-named values as in PBGuildMember, but tags
    /// 8 to 10 carry sex, role_type and icon, which in PBGuildMember are post, an unused tag, and
    /// is_online. Bytes of one type must therefore not be parsed as the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGuildApplicant")]
    [System.Xml.Serialization.XmlType(TypeName = "PBGuildApplicant")]
    public class PBGuildApplicant : IExtensible
    {
        private ulong _char_id;

        private string _char_name = "";

        private int _char_level;

        private int _combat_power;

        private int _occupation;

        private int _vip_level;

        private int _city_id;

        private int _sex;

        /// <summary>
        /// Plain int backing role_type under tag 9. It starts at 0.
        /// </summary>
        private int _role_type;

        private string _icon = "";

        /// <summary>
        /// Holds fields with undeclared tags and stays null until created through
        /// GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Same tag, type and encoding as PBGuildMember.char_id. A value of 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("char_id")]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("char_name")]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"char_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("char_level")]
        public int char_level
        {
            get { return _char_level; }
            set { _char_level = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"combat_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("combat_power")]
        public int combat_power
        {
            get { return _combat_power; }
            set { _combat_power = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("occupation")]
        public int occupation
        {
            get { return _occupation; }
            set { _occupation = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("vip_level")]
        public int vip_level
        {
            get { return _vip_level; }
            set { _vip_level = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"city_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("city_id")]
        public int city_id
        {
            get { return _city_id; }
            set { _city_id = value; }
        }

        /// <summary>
        /// Tag 8 under TwosComplement: a sex value of 1 is sent as the byte 0x01.
        /// PBGuildMember.sex, being ZigZag, would send 0x02 for the same value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("sex")]
        public int sex
        {
            get { return _sex; }
            set { _sex = value; }
        }

        /// <summary>
        /// An int under tag 9 with default 0. Unset role types cost nothing on the wire or in the
        /// XML.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"role_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("role_type")]
        public int role_type
        {
            get { return _role_type; }
            set { _role_type = value; }
        }

        /// <summary>
        /// Tag 10 string, starting as "" and left out while empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("icon")]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// Same lazy extension lookup as in PBGuildMember, backed by this object's own
        /// extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One timestamped entry whose kind is given by record_type. Its payload travels in unnamed
    /// general slots (three ulong, three int, three string) instead of named fields, so writer and
    /// reader must agree, per record_type, on which slots are filled and what each holds. Tag 9 is
    /// not used.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGuildDailyRecord")]
    [System.Xml.Serialization.XmlType(TypeName = "PBGuildDailyRecord")]
    public class PBGuildDailyRecord : IExtensible
    {
        /// <summary>
        /// A uint under tag 1, encoded as an unsigned varint and omitted at 0.
        /// </summary>
        private uint _record_time;

        /// <summary>
        /// Starts as the enum's zero value. The property's DefaultValue names eGDRT_Create.
        /// </summary>
        private PBEGuildDailyRecordType _record_type;

        private ulong _ulong_1;

        private ulong _ulong_2;

        private ulong _ulong_3;

        private int _int_1;

        private int _int_2;

        private int _int_3;

        private string _str_1 = "";

        private string _str_2 = "";

        private string _str_3 = "";

        private IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"record_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("record_time")]
        public uint record_time
        {
            get { return _record_time; }
            set { _record_time = value; }
        }

        /// <summary>
        /// The enum is sent as its integer under tag 2. A value equal to eGDRT_Create is not
        /// written by either serializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"record_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(PBEGuildDailyRecordType.eGDRT_Create)]
        [global::System.Xml.Serialization.XmlAttribute("record_type")]
        public PBEGuildDailyRecordType record_type
        {
            get { return _record_type; }
            set { _record_type = value; }
        }

        /// <summary>
        /// Any slot a record type leaves unfilled stays 0, equals the DefaultValue, and costs no
        /// bytes. The same applies to ulong_2 and ulong_3 under tags 4 and 5.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ulong_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("ulong_1")]
        public ulong ulong_1
        {
            get { return _ulong_1; }
            set { _ulong_1 = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ulong_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("ulong_2")]
        public ulong ulong_2
        {
            get { return _ulong_2; }
            set { _ulong_2 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"ulong_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        [global::System.Xml.Serialization.XmlAttribute("ulong_3")]
        public ulong ulong_3
        {
            get { return _ulong_3; }
            set { _ulong_3 = value; }
        }

        /// <summary>
        /// The int slots use TwosComplement under tags 6 to 8. A negative value in any of them
        /// takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"int_1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("int_1")]
        public int int_1
        {
            get { return _int_1; }
            set { _int_1 = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"int_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("int_2")]
        public int int_2
        {
            get { return _int_2; }
            set { _int_2 = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"int_3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("int_3")]
        public int int_3
        {
            get { return _int_3; }
            set { _int_3 = value; }
        }

        /// <summary>
        /// The string slots start at tag 10. Each slot starts as "" and is written only when
        /// non-empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"str_1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("str_1")]
        public string str_1
        {
            get { return _str_1; }
            set { _str_1 = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"str_2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("str_2")]
        public string str_2
        {
            get { return _str_2; }
            set { _str_2 = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"str_3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("str_3")]
        public string str_3
        {
            get { return _str_3; }
            set { _str_3 = value; }
        }

        /// <summary>
        /// Returns or lazily creates the store for unknown fields, as in the classes above.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Wraps a list of daily records as one message, so a batch has a single protobuf root and one
    /// XML element per record.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGuildDailyRecordMore")]
    [System.Xml.Serialization.XmlType(TypeName = "PBGuildDailyRecordMore")]
    public class PBGuildDailyRecordMore : IExtensible
    {
        /// <summary>
        /// Starts empty, never null, for a new object.
        /// </summary>
        private List<PBGuildDailyRecord> _records = new List<PBGuildDailyRecord>();

        private IExtension extensionObject;

        /// <summary>
        /// Each record is a length-prefixed nested message under tag 1. An empty list writes no
        /// bytes, and reading into an existing instance appends to the records already present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"records", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("records", Order = 1)]
        public List<PBGuildDailyRecord> records
        {
            get { return _records; }
            set { _records = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Building-related guild state: two lists, five ZigZag ints and one optional nested
    /// PBBuilding. The ints use ZigZag, unlike most ints in PBGuildMember.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGuildBuilding")]
    [System.Xml.Serialization.XmlType(TypeName = "PBGuildBuilding")]
    public class PBGuildBuilding : IExtensible
    {
        /// <summary>
        /// Starts as an empty list. Items read under tag 1 are appended to it.
        /// </summary>
        private List<PBBuilding> _buildings = new List<PBBuilding>();

        /// <summary>
        /// PBSkillStudy entries under tag 2, also starting empty.
        /// </summary>
        private List<PBSkillStudy> _skill_tower_level = new List<PBSkillStudy>();

        private int _publish_count;

        private int _due_time;

        /// <summary>
        /// Null until it is set or read. As a nested message, tag 5 is written only when this holds
        /// an object, so code reading building_task must handle null.
        /// </summary>
        private PBBuilding _building_task = null;

        private int _finish_task_count;

        private int _open_banquet_count;

        private int _banquet_end_time;

        private IExtension extensionObject;

        /// <summary>
        /// Repeated PBBuilding messages under tag 1. XML Order 1 puts these elements first among
        /// this class's child elements.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"buildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("buildings", Order = 1)]
        public List<PBBuilding> buildings
        {
            get { return _buildings; }
            set { _buildings = value; }
        }

        /// <summary>
        /// Repeated tag 2. In XML, Order 2 places these elements after buildings and before
        /// building_task.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"skill_tower_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("skill_tower_level", Order = 2)]
        public List<PBSkillStudy> skill_tower_level
        {
            get { return _skill_tower_level; }
            set { _skill_tower_level = value; }
        }

        /// <summary>
        /// ZigZag int under tag 3. For example, 3 is sent as 6, and 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"publish_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("publish_count")]
        public int publish_count
        {
            get { return _publish_count; }
            set { _publish_count = value; }
        }

        /// <summary>
        /// ZigZag int under tag 4, omitted at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"due_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("due_time")]
        public int due_time
        {
            get { return _due_time; }
            set { _due_time = value; }
        }

        /// <summary>
        /// A nested message under tag 5. In XML it is a child element with Order 5, so it comes
        /// after the two list element groups. DefaultValue(null) matches the field's null start.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"building_task", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("building_task", Order = 5)]
        public PBBuilding building_task
        {
            get { return _building_task; }
            set { _building_task = value; }
        }

        /// <summary>
        /// Tags 6 to 8 are ZigZag ints with default 0, each omitted when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"finish_task_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("finish_task_count")]
        public int finish_task_count
        {
            get { return _finish_task_count; }
            set { _finish_task_count = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"open_banquet_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("open_banquet_count")]
        public int open_banquet_count
        {
            get { return _open_banquet_count; }
            set { _open_banquet_count = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"banquet_end_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("banquet_end_time")]
        public int banquet_end_time
        {
            get { return _banquet_end_time; }
            set { _banquet_end_time = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A building type with its level. PBGuildBuilding uses it both as a list item and as the
    /// single building_task.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBBuilding")]
    [System.Xml.Serialization.XmlType(TypeName = "PBBuilding")]
    public class PBBuilding : IExtensible
    {
        /// <summary>
        /// Starts as the enum's zero value, while the property's DefaultValue names
        /// eGuildBuilding_None.
        /// </summary>
        private PBEGuildingBuildingType _type;

        private int _level;

        private IExtension extensionObject;

        /// <summary>
        /// Sent as its integer under tag 1. A type equal to eGuildBuilding_None is skipped by both
        /// serializers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(PBEGuildingBuildingType.eGuildBuilding_None)]
        [global::System.Xml.Serialization.XmlAttribute("type")]
        public PBEGuildingBuildingType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// ZigZag int under tag 2. For example, a level of 5 goes out as 10, and 0 is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// One skill entry: an id, a level and a cd_time value, the first two as ZigZag ints and the
    /// last as an unsigned varint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBSkillStudy")]
    [System.Xml.Serialization.XmlType(TypeName = "PBSkillStudy")]
    public class PBSkillStudy : IExtensible
    {

        /// <summary>
        /// Backs the secial_id property under tag 1. It starts at 0.
        /// </summary>
        private int _secial_id;

        private int _level;

        /// <summary>
        /// default(uint) is 0, so this initializer gives the same start as none. It also matches
        /// the property's DefaultValue.
        /// </summary>
        private uint _cd_time = default(uint);

        private IExtension extensionObject;

        /// <summary>
        /// ZigZag int under tag 1. For example, -3 is sent as 5, and 0 is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"secial_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("secial_id")]
        public int secial_id
        {
            get { return _secial_id; }
            set { _secial_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// A uint under tag 3, sent as a plain varint and skipped at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"cd_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("cd_time")]
        public uint cd_time
        {
            get { return _cd_time; }
            set { _cd_time = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// A per-type wine entry carried in the PBGuildMember.wine list. All three values are ZigZag
    /// ints defaulting to 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBWine")]
    [System.Xml.Serialization.XmlType(TypeName = "PBWine")]
    public class PBWine : IExtensible
    {
        private int _type;

        private int _today_drunk;

        /// <summary>
        /// Backs remainder under tag 3. It starts at 0.
        /// </summary>
        private int _remainder;
        private IExtension extensionObject;

        /// <summary>
        /// ZigZag int under tag 1, so 2 is sent as 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("type")]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"today_drunk", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("today_drunk")]
        public int today_drunk
        {
            get { return _today_drunk; }
            set { _today_drunk = value; }
        }

        /// <summary>
        /// ZigZag under tag 3: -2 is sent as 3, and 0 is omitted, so a missing tag reads back as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"remainder", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("remainder")]
        public int remainder
        {
            get { return _remainder; }
            set { _remainder = value; }
        }
        /// <summary>
        /// Returns or lazily creates this entry's store for fields with undeclared tags.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
