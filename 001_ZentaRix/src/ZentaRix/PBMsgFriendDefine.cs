/*
 * Defines friend-system message contracts for protobuf-net that also work with XmlSerializer and
 * with [Serializable] formatters. They are plain classes of get/set properties with no logic. Each
 * ProtoMember number is the member's identity on the wire; a scalar equal to its DefaultValue is
 * left out when written, and a missing field reads back as the field initializer. PBCharFriendZone
 * holds a list of PBCharFriendZoneMessage, PBCharFriendData nests one PBCharFriendZone beside
 * several lists, and PBCharTFriend is the element type of PBMsgFriendAddTFriendsNotice. Every
 * class keeps wire fields it does not declare, so a read-then-write round trip carries them along.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix {
    /// <summary>
    /// One entry of PBCharFriendZone.char_messages. ProtoContract Name and XmlType TypeName fix the
    /// schema and XML names, so renaming the C# class leaves both formats unchanged.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendZoneMessage")]
    [System.Xml.Serialization.XmlType(TypeName="PBCharFriendZoneMessage")]
    public class PBCharFriendZoneMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// XmlSerializer requires a public parameterless constructor, and protobuf-net uses it as
        /// well. The field initializers are therefore what a message holds for any field absent
        /// from the input.
        /// </summary>
        public PBCharFriendZoneMessage() {}
        
        /// <summary>
        /// The initializer matches the DefaultValue attribute below, and that match is needed: a
        /// value equal to DefaultValue is not written, and on read the property keeps its
        /// initializer. If the two differed, a sent value equal to DefaultValue would arrive as the
        /// initializer. Because of this rule an id of 0 is never written, so a receiver cannot tell
        /// an explicit 0 from a missing field.
        /// </summary>
        private ulong _char_id = default(ulong);
        /// <summary>
        /// Field number 1 is what identifies this value on the wire; the Name text and the property
        /// name are not sent. TwosComplement on a ulong is a plain varint: 300 takes two bytes, and
        /// values of 2^63 or more take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("char_id")]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        /// <summary>
        /// Starting at string.Empty rather than null means a reader that gets no field 2 sees an
        /// empty name, not null. An empty name is also skipped on write because it equals
        /// DefaultValue("").
        /// </summary>
        private string _char_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlAttribute("char_name")]
        [DefaultValue("")]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }
        /// <summary>
        /// Same encoding and default rules as char_id, under field number 3.
        /// </summary>
        private ulong _char_level = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"char_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("char_level")]
        [DefaultValue(default(ulong))]
        public ulong char_level
        {
            get { return _char_level; }
            set { _char_level = value; }
        }
        /// <summary>
        /// Field 4. Unlike PBCharFriendZone.head_pic, this is a ulong written as a plain varint.
        /// Copying one into the other needs an explicit conversion.
        /// </summary>
        private ulong _char_head = default(ulong);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"char_head", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("char_head")]
        [DefaultValue(default(ulong))]
        public ulong char_head
        {
            get { return _char_head; }
            set { _char_head = value; }
        }
        /// <summary>
        /// Protobuf writes strings as UTF-8 bytes with a length prefix, so the encoded size follows
        /// the byte count, not the character count.
        /// </summary>
        private string _char_message = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"char_message", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlAttribute("char_message")]
        [DefaultValue("")]
        public string char_message
        {
            get { return _char_message; }
            set { _char_message = value; }
        }


        #region IExtensible Members
        /// <summary>
        /// Holds any fields read from the wire whose numbers this class does not declare. It stays
        /// null until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so the member is only reachable through an
        /// IExtensible reference. Extensible.GetExtensionObject gets the field by ref, so an
        /// extension it creates is stored on this instance and reused on later calls.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Data carried in PBCharFriendData.char_zone: five scalar values plus a list of
    /// PBCharFriendZoneMessage entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendZone")]
    [System.Xml.Serialization.XmlType(TypeName="PBCharFriendZone")]
    public class PBCharFriendZone : global::ProtoBuf.IExtensible
    {
        public PBCharFriendZone() {}
        
        /// <summary>
        /// ZigZag maps a signed value n to (n &lt;&lt; 1) ^ (n &gt;&gt; 31) before writing it as a
        /// varint. So -1 becomes 1, 1 becomes 2 and -3 becomes 5, and small negative numbers take
        /// one byte instead of the ten a plain varint needs. The peer must decode this field as
        /// sint32; a reader that treats it as int32 would see 2 as 4.
        /// </summary>
        private int _popular_val = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"popular_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("popular_val")]
        [DefaultValue(default(int))]
        public int popular_val
        {
            get { return _popular_val; }
            set { _popular_val = value; }
        }
        /// <summary>
        /// ZigZag signed field 2. A value of 0 is not written, so counts of zero add nothing to the
        /// message size.
        /// </summary>
        private int _get_gifts = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"get_gifts", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("get_gifts")]
        [DefaultValue(default(int))]
        public int get_gifts
        {
            get { return _get_gifts; }
            set { _get_gifts = value; }
        }
        /// <summary>
        /// ZigZag signed field 3, under the same default and omission rules as get_gifts.
        /// </summary>
        private int _give_gifts = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"give_gifts", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("give_gifts")]
        [DefaultValue(default(int))]
        public int give_gifts
        {
            get { return _give_gifts; }
            set { _give_gifts = value; }
        }
        /// <summary>
        /// Field 4. Empty text is omitted on write and reads back as string.Empty, following the
        /// same rule as the other strings here.
        /// </summary>
        private string _sign_str = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sign_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlAttribute("sign_str")]
        [DefaultValue("")]
        public string sign_str
        {
            get { return _sign_str; }
            set { _sign_str = value; }
        }
        /// <summary>
        /// An int with ZigZag encoding, unlike PBCharFriendZoneMessage.char_head, which is a ulong
        /// varint. Their wire forms are not interchangeable.
        /// </summary>
        private int _head_pic = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"head_pic", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("head_pic")]
        [DefaultValue(default(int))]
        public int head_pic
        {
            get { return _head_pic; }
            set { _head_pic = value; }
        }
        /// <summary>
        /// Created by the initializer, so a zone with no messages gives an empty list instead of
        /// null. On read, protobuf-net appends the decoded items to this existing list in the order
        /// they arrive.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendZoneMessage> _char_messages = new global::System.Collections.Generic.List<PBCharFriendZoneMessage>();
        /// <summary>
        /// A repeated field with no packing: each element is written as its own length-delimited
        /// entry tagged 6, and an empty list writes nothing. XmlElement without XmlArray writes
        /// each item as a sibling char_messages element with no wrapper. The setter swaps the
        /// reference, so a list assigned here stays shared with its caller.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name=@"char_messages", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("char_messages", Order = 6)]
        public global::System.Collections.Generic.List<PBCharFriendZoneMessage> char_messages
        {
            get { return _char_messages; }
            set { _char_messages = value; }
        }

        #region IExtensible Members
        /// <summary>
        /// Unknown-field store, as in PBCharFriendZoneMessage; it makes this nested zone keep
        /// unrecognised fields even when the PBCharFriendData around it is re-serialized.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Collects one character's friend data: an id, an optional base_info and char_zone, and six
    /// typed lists. The list element types are distinct, so each list can only be filled from its
    /// own field number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendData")]
    [System.Xml.Serialization.XmlType(TypeName="PBCharFriendData")]
    public class PBCharFriendData : global::ProtoBuf.IExtensible
    {
        public PBCharFriendData() {}
        
        /// <summary>
        /// Field 1, plain varint. Zero is omitted, as for the other ulong ids in this file.
        /// </summary>
        private ulong _char_id = default(ulong);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("char_id")]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        /// <summary>
        /// Unlike the lists, nested single messages start as null, and DefaultValue(null) means
        /// null is not written. A reader that gets no field 2 sees null, so code using base_info
        /// must check for it first.
        /// </summary>
        private PBCharFriendInfo _base_info = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("base_info", Order = 2)]
        [global::System.ComponentModel.DefaultValue(default(PBCharFriendInfo))]
        public PBCharFriendInfo base_info
        {
            get { return _base_info; }
            set { _base_info = value; }
        }
        /// <summary>
        /// Repeated field 3, unpacked, created empty by the initializer. It reads back empty rather
        /// than null when the sender had no entries.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendNormal> _normal_infos = new global::System.Collections.Generic.List<PBCharFriendNormal>();
        [global::ProtoBuf.ProtoMember(3, Name=@"normal_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("normal_infos", Order = 3)]
        public global::System.Collections.Generic.List<PBCharFriendNormal> normal_infos
        {
            get { return _normal_infos; }
            set { _normal_infos = value; }
        }

        /// <summary>
        /// Repeated field 4; same initializer, append-on-read and no-wrapper XML rules as
        /// normal_infos.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendPositive> _positive_infos = new global::System.Collections.Generic.List<PBCharFriendPositive>();
        [global::ProtoBuf.ProtoMember(4, Name=@"positive_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("positive_infos", Order = 4)]
        public global::System.Collections.Generic.List<PBCharFriendPositive> positive_infos
        {
            get { return _positive_infos; }
            set { _positive_infos = value; }
        }

        /// <summary>
        /// Repeated field 5, following the same list rules.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendNegative> _negative_infos = new global::System.Collections.Generic.List<PBCharFriendNegative>();
        [global::ProtoBuf.ProtoMember(5, Name=@"negative_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("negative_infos", Order = 5)]
        public global::System.Collections.Generic.List<PBCharFriendNegative> negative_infos
        {
            get { return _negative_infos; }
            set { _negative_infos = value; }
        }

        /// <summary>
        /// Repeated field 6, following the same list rules.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendBlack> _black_infos = new global::System.Collections.Generic.List<PBCharFriendBlack>();
        [global::ProtoBuf.ProtoMember(6, Name=@"black_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("black_infos", Order = 6)]
        public global::System.Collections.Generic.List<PBCharFriendBlack> black_infos
        {
            get { return _black_infos; }
            set { _black_infos = value; }
        }

        /// <summary>
        /// Field 7 sits between two lists in number order, but the wire order does not affect
        /// decoding. Like base_info it starts null and is skipped when null, so zone data may be
        /// absent even when the lists are filled.
        /// </summary>
        private PBCharFriendZone _char_zone = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"char_zone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("char_zone", Order = 7)]
        [global::System.ComponentModel.DefaultValue(default(PBCharFriendZone))]
        public PBCharFriendZone char_zone
        {
            get { return _char_zone; }
            set { _char_zone = value; }
        }
        /// <summary>
        /// Repeated field 8, following the same list rules.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendEnemy> _enemy_infos = new global::System.Collections.Generic.List<PBCharFriendEnemy>();
        [global::ProtoBuf.ProtoMember(8, Name=@"enemy_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("enemy_infos", Order = 8)]
        public global::System.Collections.Generic.List<PBCharFriendEnemy> enemy_infos
        {
            get { return _enemy_infos; }
            set { _enemy_infos = value; }
        }

        /// <summary>
        /// Repeated field 9, following the same list rules.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendContact> _contact_infos = new global::System.Collections.Generic.List<PBCharFriendContact>();
        [global::ProtoBuf.ProtoMember(9, Name=@"contact_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("contact_infos", Order = 9)]
        public global::System.Collections.Generic.List<PBCharFriendContact> contact_infos
        {
            get { return _contact_infos; }
            set { _contact_infos = value; }
        }

        /// <summary>
        /// A repeated ulong without packing: every id is written as a key byte for tag 10 followed
        /// by its own varint, so three ids cost three keys. The list keeps duplicates and order
        /// exactly as added; nothing here removes repeats.
        /// </summary>
        private global::System.Collections.Generic.List<ulong> _given_list = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMember(10, Name=@"given_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlElement("given_list", Order = 10)]
        public global::System.Collections.Generic.List<ulong> given_list
        {
            get { return _given_list; }
            set { _given_list = value; }
        }

        /// <summary>
        /// ZigZag signed field 11; a value of 0 is left out on write.
        /// </summary>
        private int _given_energy = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"given_energy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("given_energy")]
        [DefaultValue(default(int))]
        public int given_energy
        {
            get { return _given_energy; }
            set { _given_energy = value; }
        }
        /// <summary>
        /// ZigZag signed field 12. Negative values stay compact, for example -2 is written as 3 in
        /// one byte.
        /// </summary>
        private int _gather_energy = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"gather_energy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("gather_energy")]
        [DefaultValue(default(int))]
        public int gather_energy
        {
            get { return _gather_energy; }
            set { _gather_energy = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// One friend entry as carried in PBMsgFriendAddTFriendsNotice.friend_infos. It pairs a type
    /// and a nested base record with one string and two signed integer parameters.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharTFriend")]
    [System.Xml.Serialization.XmlType(TypeName="PBCharTFriend")]
    public class PBCharTFriend : global::ProtoBuf.IExtensible
    {
        public PBCharTFriend() {}
        
        /// <summary>
        /// An enum is written as its underlying integer varint. The initializer equals the
        /// DefaultValue, so an entry of type EFriendType_Normal writes no field 1, and a missing
        /// field 1 reads back as EFriendType_Normal.
        /// </summary>
        private EFriendType _friend_type = EFriendType.EFriendType_Normal;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("friend_type")]
        [DefaultValue(EFriendType.EFriendType_Normal)]
        public EFriendType friend_type
        {
            get { return _friend_type; }
            set { _friend_type = value; }
        }
        /// <summary>
        /// Null by default and then not written. A receiver must expect char_base to be null when
        /// the sender left it unset.
        /// </summary>
        private PBCharFriendBase _char_base = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("char_base", Order = 2)]
        [global::System.ComponentModel.DefaultValue(default(PBCharFriendBase))]
        public PBCharFriendBase char_base
        {
            get { return _char_base; }
            set { _char_base = value; }
        }
        /// <summary>
        /// Field 3. Empty text is omitted on write and read back as string.Empty.
        /// </summary>
        private string _str_param = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"str_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlAttribute("str_param")]
        [DefaultValue("")]
        public string str_param
        {
            get { return _str_param; }
            set { _str_param = value; }
        }
        /// <summary>
        /// ZigZag signed field 4. Negative values stay short on the wire.
        /// </summary>
        private int _si_param1 = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"si_param1", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("si_param1")]
        [DefaultValue(default(int))]
        public int si_param1
        {
            get { return _si_param1; }
            set { _si_param1 = value; }
        }
        /// <summary>
        /// ZigZag signed field 5, under the same omission rule at 0.
        /// </summary>
        private int _si_param2 = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"si_param2", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("si_param2")]
        [DefaultValue(default(int))]
        public int si_param2
        {
            get { return _si_param2; }
            set { _si_param2 = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Holds a single string. With info left empty and no extension data, the whole request encodes
    /// to zero bytes, because the only field equals its default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendSearchFriendRequest")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendSearchFriendRequest")]
    public class PBMsgFriendSearchFriendRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendSearchFriendRequest() {}
        
        private string _info = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlAttribute("info")]
        [DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// The response with ret_code first, then the found character and guild fields, each optional
    /// under the default-omission rule.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendSearchFriendResponse")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendSearchFriendResponse")]
    public class PBMsgFriendSearchFriendResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendSearchFriendResponse() {}
        
        /// <summary>
        /// Because 0 is the default, a zero ret_code is not on the wire. A nonzero code such as -2
        /// costs two bytes: key 0x08 (field 1, varint) and the ZigZag value 3.
        /// </summary>
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Null unless filled; a response carrying only a ret_code decodes with char_base null.
        /// </summary>
        private PBCharFriendBase _char_base = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("char_base", Order = 2)]
        [global::System.ComponentModel.DefaultValue(default(PBCharFriendBase))]
        public PBCharFriendBase char_base
        {
            get { return _char_base; }
            set { _char_base = value; }
        }
        /// <summary>
        /// Field 3 plain varint; 0 is omitted and cannot be told apart from a missing guild id.
        /// </summary>
        private ulong _guild_id = default(ulong);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("guild_id")]
        [DefaultValue(default(ulong))]
        public ulong guild_id
        {
            get { return _guild_id; }
            set { _guild_id = value; }
        }
        /// <summary>
        /// Field 4, read as string.Empty when absent.
        /// </summary>
        private string _guild_name = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlAttribute("guild_name")]
        [DefaultValue("")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        /// <summary>
        /// ZigZag signed field 5. The Name text and XML attribute name are used exactly as spelled,
        /// so a peer schema or XML consumer must use the same spelling.
        /// </summary>
        private int _popilar_val = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"popilar_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("popilar_val")]
        [DefaultValue(default(int))]
        public int popilar_val
        {
            get { return _popilar_val; }
            set { _popilar_val = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Holds a condition kind and one signed integer parameter for it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendSearchCondtionRequest")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendSearchCondtionRequest")]
    public class PBMsgFriendSearchCondtionRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendSearchCondtionRequest() {}
        
        /// <summary>
        /// Defaults to EFriendCondtionType_Level, which is then not written, so a request with only
        /// search_param set is read as a Level condition.
        /// </summary>
        private EFriendCondtionType _condition_type = EFriendCondtionType.EFriendCondtionType_Level;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"condition_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("condition_type")]
        [DefaultValue(EFriendCondtionType.EFriendCondtionType_Level)]
        public EFriendCondtionType condition_type
        {
            get { return _condition_type; }
            set { _condition_type = value; }
        }
        /// <summary>
        /// ZigZag signed field 2; a value of 0 is omitted.
        /// </summary>
        private int _search_param = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"search_param", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("search_param")]
        [DefaultValue(default(int))]
        public int search_param
        {
            get { return _search_param; }
            set { _search_param = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// The response carries a return code, a signed parameter and a list of PBCharFriendBase
    /// results.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendSearchCondtionResponse")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendSearchCondtionResponse")]
    public class PBMsgFriendSearchCondtionResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendSearchCondtionResponse() {}
        
        /// <summary>
        /// ZigZag field 1, omitted at 0.
        /// </summary>
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// ZigZag signed field 2, omitted at 0.
        /// </summary>
        private int _search_param = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"search_param", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("search_param")]
        [DefaultValue(default(int))]
        public int search_param
        {
            get { return _search_param; }
            set { _search_param = value; }
        }
        /// <summary>
        /// Repeated field 3, created empty, so a response with no matches reads back as an empty
        /// list rather than null.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharFriendBase> _char_infos = new global::System.Collections.Generic.List<PBCharFriendBase>();
        [global::ProtoBuf.ProtoMember(3, Name=@"char_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("char_infos", Order = 3)]
        public global::System.Collections.Generic.List<PBCharFriendBase> char_infos
        {
            get { return _char_infos; }
            set { _char_infos = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Holds the kind of add and the target character id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddTFriendRequest")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendAddTFriendRequest")]
    public class PBMsgFriendAddTFriendRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendAddTFriendRequest() {}
        
        /// <summary>
        /// Defaults to EFriendAddType_Friend, so that kind is never written and an absent field 1
        /// reads back as that same member.
        /// </summary>
        private EFriendAddType _add_ty = EFriendAddType.EFriendAddType_Friend;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"add_ty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("add_ty")]
        [DefaultValue(EFriendAddType.EFriendAddType_Friend)]
        public EFriendAddType add_ty
        {
            get { return _add_ty; }
            set { _add_ty = value; }
        }
        /// <summary>
        /// Field 2 plain varint; an id of 0 is omitted.
        /// </summary>
        private ulong _char_id = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("char_id")]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Holds only ret_code, so a zero result with no extension data encodes to an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddTFriendResponse")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendAddTFriendResponse")]
    public class PBMsgFriendAddTFriendResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendAddTFriendResponse() {}
        
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Mirrors the add request: a removal kind and the target character id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendRemoveTFriendRequest")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendRemoveTFriendRequest")]
    public class PBMsgFriendRemoveTFriendRequest : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendRemoveTFriendRequest() {}
        
        /// <summary>
        /// Defaults to EFriendRemoveType_Friend, which is skipped on write and restored on read
        /// when absent.
        /// </summary>
        private EFriendRemoveType _remove_ty = EFriendRemoveType.EFriendRemoveType_Friend;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remove_ty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("remove_ty")]
        [DefaultValue(EFriendRemoveType.EFriendRemoveType_Friend)]
        public EFriendRemoveType remove_ty
        {
            get { return _remove_ty; }
            set { _remove_ty = value; }
        }
        /// <summary>
        /// Field 2 plain varint, omitted when 0.
        /// </summary>
        private ulong _char_id = default(ulong);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("char_id")]
        [DefaultValue(default(ulong))]
        public ulong char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// As with the add response, ret_code is the only declared field, and a zero value writes
    /// nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendRemoveTFriendResponse")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendRemoveTFriendResponse")]
    public class PBMsgFriendRemoveTFriendResponse : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendRemoveTFriendResponse() {}
        
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.Xml.Serialization.XmlAttribute("ret_code")]
        [DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Each element carries its own friend_type, so one notice can list entries of different types.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddTFriendsNotice")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendAddTFriendsNotice")]
    public class PBMsgFriendAddTFriendsNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendAddTFriendsNotice() {}
        
        /// <summary>
        /// Repeated field 1, unpacked. Items are appended on read and keep their send order.
        /// </summary>
        private global::System.Collections.Generic.List<PBCharTFriend> _friend_infos = new global::System.Collections.Generic.List<PBCharTFriend>();
        [global::ProtoBuf.ProtoMember(1, Name=@"friend_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.Xml.Serialization.XmlElement("friend_infos", Order = 1)]
        public global::System.Collections.Generic.List<PBCharTFriend> friend_infos
        {
            get { return _friend_infos; }
            set { _friend_infos = value; }
        }

        #region IExtensible Members
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

    /// <summary>
    /// Unlike the add notice, a single friend_type covers every id in friend_ids. Removing ids of
    /// different types takes one notice per type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendRemoveTFriendsNotice")]
    [System.Xml.Serialization.XmlType(TypeName="PBMsgFriendRemoveTFriendsNotice")]
    public class PBMsgFriendRemoveTFriendsNotice : global::ProtoBuf.IExtensible
    {
        public PBMsgFriendRemoveTFriendsNotice() {}
        
        /// <summary>
        /// Defaults to EFriendType_Normal and is then not written, so a notice with no field 1 is
        /// read as that type.
        /// </summary>
        private EFriendType _friend_type = EFriendType.EFriendType_Normal;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlAttribute("friend_type")]
        [DefaultValue(EFriendType.EFriendType_Normal)]
        public EFriendType friend_type
        {
            get { return _friend_type; }
            set { _friend_type = value; }
        }
        /// <summary>
        /// Repeated ulong field 2, unpacked, with each id under its own key. Duplicates and order
        /// are kept exactly as added.
        /// </summary>
        private global::System.Collections.Generic.List<ulong> _friend_ids = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMember(2, Name=@"friend_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.Xml.Serialization.XmlElement("friend_ids", Order = 2)]
        public global::System.Collections.Generic.List<ulong> friend_ids
        {
            get { return _friend_ids; }
            set { _friend_ids = value; }
        }

        #region IExtensible Members
        /// <summary>
        /// The unknown-field store for this notice, created lazily in the same way as in the other
        /// classes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
