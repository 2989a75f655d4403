/*
 * Defines the protobuf-net message types that carry several features: activity entries, liveness
 * award info and claims, a new-character notice, the XiuXian info, XueWei-up, DuJie and reset-CD
 * requests and responses, and single climb-tower info. Each class is a plain property bag whose
 * attributes give its protobuf tag and encoding and its XmlSerializer name and shape. Nested types
 * link the messages into trees, for example PBMsgActivityEntryInfoNotice to PBActivityEntries to a
 * list of PBActivityEntry, and PBMsgXiuXianInfoResponse to PBXiuXianInfo to PBJingMaiInfo. Each
 * class keeps an IExtension slot so that fields with tags this code does not know are held and
 * written back out. The classes hold no logic and need no call order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBActivityEntry"), ProtoContract(Name=@"PBActivityEntry")]
    public partial class PBActivityEntry : IExtensible
    {
        /// <summary>
        /// Signed values here use ZigZag, so small negatives stay short on the wire: -1 encodes as
        /// 1, 1 as 2 and -2 as 3, each one byte.
        /// </summary>
        private int _activity_sheet;
        private int _liveness;
        /// <summary>
        /// Sent as FixedSize, so it always takes four bytes on the wire whatever its value.
        /// </summary>
        private float _accumulation;
        /// <summary>
        /// Enum fields are written as the varint of their integer value, so renumbering enum
        /// members changes what peers read.
        /// </summary>
        private PBEActivityStatus _status;
        /// <summary>
        /// Starts null and is filled lazily by GetExtensionObject. Unknown tags read from the wire
        /// are kept here so they survive a read-then-write round trip.
        /// </summary>
        private IExtension extensionObject;
    
        /// <summary>
        /// Since IsRequired is false, protobuf-net skips a value equal to DefaultValue. A 0 here
        /// sends nothing, and the receiver gets 0 back only because an int field starts at 0.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("activity_sheet")]
        [ProtoMember(1, IsRequired = false, Name=@"activity_sheet", DataFormat = DataFormat.ZigZag)]
        public int activity_sheet
        {
            get { return _activity_sheet; }
            set { _activity_sheet = value; }
        }
        /// <summary>
        /// The tag number (2) is what goes on the wire, not the property name. Changing a tag or
        /// its DataFormat breaks reading by any peer still using the old one.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("liveness")]
        [ProtoMember(2, IsRequired = false, Name=@"liveness", DataFormat = DataFormat.ZigZag)]
        public int liveness
        {
            get { return _liveness; }
            set { _liveness = value; }
        }
        /// <summary>
        /// DefaultValue must equal the field's starting value, which is 0.0f here; otherwise an
        /// omitted value would read back wrong.
        /// </summary>
        [DefaultValue(default(float))]
        [XmlAttribute("accumulation")]
        [ProtoMember(3, IsRequired = false, Name=@"accumulation", DataFormat = DataFormat.FixedSize)]
        public float accumulation
        {
            get { return _accumulation; }
            set { _accumulation = value; }
        }
        /// <summary>
        /// eActivity_None is skipped when writing, so it must also be the value an unset _status
        /// has after construction.
        /// </summary>
        [DefaultValue(PBEActivityStatus.eActivity_None)]
        [XmlAttribute("status")]
        [ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public PBEActivityStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// 65535 is the skip value for this field. Sending openLevel = 65535 writes nothing, and
        /// the receiver sees 65535 only because _openLevel below starts at 65535.
        /// </summary>
        [DefaultValue(65535)]
        [XmlAttribute("openLevel")]
        [ProtoMember(5, IsRequired = false, Name=@"openLevel", DataFormat = DataFormat.ZigZag)]
        public int openLevel
        {
            get { return _openLevel; }
            set { _openLevel = value; }
        }
        /// <summary>
        /// This initializer has to stay equal to the DefaultValue above. Without it, a sent 65535
        /// would be omitted and then read back as 0.
        /// </summary>
        private int _openLevel = (int)65535;
        #region Implementation of IExtensible
        /// <summary>
        /// Hands protobuf-net the extension store, creating it in extensionObject only when
        /// createIfMissing is true. The same pattern repeats in every class here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBActivityEntries"), ProtoContract(Name=@"PBActivityEntries")]
    public partial class PBActivityEntries : IExtensible
    {
        /// <summary>
        /// Starts as an empty list so callers can Add entries without a null check; decoding
        /// appends one PBActivityEntry for each tag-1 record.
        /// </summary>
        private List<PBActivityEntry> _activity_entry = new List<PBActivityEntry>();
        private IExtension extensionObject;
    
        /// <summary>
        /// Repeated fields carry no DefaultValue. An empty list writes nothing, and under
        /// XmlSerializer each item becomes its own activity_entry element.
        /// </summary>
        [XmlElement("activity_entry", Order=1)]
        [ProtoMember(1, Name=@"activity_entry", DataFormat = DataFormat.Default)]
        public List<PBActivityEntry> activity_entry
        {
            get { return _activity_entry; }
            set { _activity_entry = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgActivityEntryInfoNotice"), ProtoContract(Name=@"PBMsgActivityEntryInfoNotice")]
    public partial class PBMsgActivityEntryInfoNotice : IExtensible
    {
        /// <summary>
        /// Null until set or decoded, and a null here sends no tag 1 at all.
        /// </summary>
        private PBActivityEntries _activity_entries;
        private IExtension extensionObject;
    
        /// <summary>
        /// Nested messages are written as length-prefixed sub-messages, while XmlSerializer emits
        /// them as child elements, not attributes.
        /// </summary>
        [DefaultValue(null)]
        [XmlElement("activity_entries", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"activity_entries", DataFormat = DataFormat.Default)]
        public PBActivityEntries activity_entries
        {
            get { return _activity_entries; }
            set { _activity_entries = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgLivenessAwardInfoRequest"), ProtoContract(Name=@"PBMsgLivenessAwardInfoRequest")]
    public partial class PBMsgLivenessAwardInfoRequest : IExtensible
    {
        /// <summary>
        /// Holds no declared fields, so a new instance encodes to an empty body, and only retained
        /// unknown fields can add bytes.
        /// </summary>
        private IExtension extensionObject;
        #region Implementation of IExtensible
        /// <summary>
        /// The message still implements IExtensible, so tags sent by a peer are kept even though
        /// none are declared here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgLivenessAwardInfoResponse"), ProtoContract(Name=@"PBMsgLivenessAwardInfoResponse")]
    public partial class PBMsgLivenessAwardInfoResponse : IExtensible
    {
        /// <summary>
        /// Unlike the int ret_code in the XiuXian and DuJie responses, this one is uint with plain
        /// varint encoding; the sender and receiver must both use these choices.
        /// </summary>
        private uint _ret_code;
        private uint _liveness;
        /// <summary>
        /// Repeated uint values, written one tag-2 record per element because IsPacked is not set.
        /// An empty list writes no records.
        /// </summary>
        private List<uint> _have_got = new List<uint>();
        private IExtension extensionObject;
    
        /// <summary>
        /// TwosComplement on a uint is a plain varint: 5 takes one byte and 300 takes two.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.TwosComplement)]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// XML Order 2 only orders child elements. The scalar fields here are attributes and are
        /// not part of that sequence.
        /// </summary>
        [XmlElement("have_got", Order=2)]
        [ProtoMember(2, Name=@"have_got", DataFormat = DataFormat.TwosComplement)]
        public List<uint> have_got
        {
            get { return _have_got; }
            set { _have_got = value; }
        }
        /// <summary>
        /// Tag 3 sits after the list's tag 2, so its place in the class does not match tag order,
        /// but only the tag number matters on the wire.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlAttribute("liveness")]
        [ProtoMember(3, IsRequired = false, Name=@"liveness", DataFormat = DataFormat.TwosComplement)]
        public uint liveness
        {
            get { return _liveness; }
            set { _liveness = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgLivenessAwardGetRequest"), ProtoContract(Name=@"PBMsgLivenessAwardGetRequest")]
    public partial class PBMsgLivenessAwardGetRequest : IExtensible
    {
        /// <summary>
        /// The index the client sends with the get request. A value of 0 is omitted on the wire and
        /// read back as 0.
        /// </summary>
        private uint _award_index;
        private IExtension extensionObject;
        /// <summary>
        /// As an uint with plain varint encoding, this field cannot hold a negative index.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlAttribute("award_index")]
        [ProtoMember(1, IsRequired = false, Name=@"award_index", DataFormat = DataFormat.TwosComplement)]
        public uint award_index
        {
            get { return _award_index; }
            set { _award_index = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgLivenessAwardGetResponse"), ProtoContract(Name=@"PBMsgLivenessAwardGetResponse")]
    public partial class PBMsgLivenessAwardGetResponse : IExtensible
    {
        /// <summary>
        /// Carries the same uint, plain-varint ret_code and have_got list layout as
        /// PBMsgLivenessAwardInfoResponse, but without the liveness field.
        /// </summary>
        private uint _ret_code;
        private List<uint> _have_got = new List<uint>();
        private IExtension extensionObject;
    
        [DefaultValue(default(uint))]
        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.TwosComplement)]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Decoding appends to this list, and a new instance starts with an empty list, so results
        /// from an earlier decode do not carry over.
        /// </summary>
        [XmlElement("have_got", Order=2)]
        [ProtoMember(2, Name=@"have_got", DataFormat = DataFormat.TwosComplement)]
        public List<uint> have_got
        {
            get { return _have_got; }
            set { _have_got = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgNewCharacterNotice"), ProtoContract(Name=@"PBMsgNewCharacterNotice")]
    public partial class PBMsgNewCharacterNotice : IExtensible
    {
        /// <summary>
        /// Only true puts anything on the wire, because false equals the DefaultValue and is
        /// skipped.
        /// </summary>
        private bool _is_show;
        private IExtension extensionObject;
    
        /// <summary>
        /// DataFormat.Default for a bool writes a one-byte varint of 0 or 1 when the value is sent.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute("is_show")]
        [ProtoMember(1, IsRequired = false, Name=@"is_show", DataFormat = DataFormat.Default)]
        public bool is_show
        {
            get { return _is_show; }
            set { _is_show = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgXiuXianInfoRequest"), ProtoContract(Name=@"PBMsgXiuXianInfoRequest")]
    public partial class PBMsgXiuXianInfoRequest : IExtensible
    {
        /// <summary>
        /// Has no fields of its own, so a new instance encodes to zero bytes.
        /// </summary>
        private IExtension extensionObject;
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgXiuXianInfoResponse"), ProtoContract(Name=@"PBMsgXiuXianInfoResponse")]
    public partial class PBMsgXiuXianInfoResponse : IExtensible
    {
        /// <summary>
        /// Wraps one PBXiuXianInfo. A null info sends no tag 1, and the receiver's info stays null.
        /// </summary>
        private PBXiuXianInfo _info;
        private IExtension extensionObject;
    
        [DefaultValue(null)]
        [XmlElement("info", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        public PBXiuXianInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBXiuXianInfo"), ProtoContract(Name=@"PBXiuXianInfo")]
    public partial class PBXiuXianInfo : IExtensible
    {
        /// <summary>
        /// PBXiuXianInfo is carried both by PBMsgXiuXianInfoResponse and by PBMsgDuJieResponse, so
        /// changes to its tags affect both.
        /// </summary>
        private int _du_jie_index;
        private uint _cd_time;
        /// <summary>
        /// Both lists start empty. Decoding appends one element for each tag-3 or tag-4 record, in
        /// the order they arrive.
        /// </summary>
        private List<PBJingMaiInfo> _jing_mai = new List<PBJingMaiInfo>();
        private List<PBProperty> _du_jie_pro = new List<PBProperty>();
        private IExtension extensionObject;
    
        /// <summary>
        /// Signed and ZigZag-encoded, so -1 takes one byte here instead of the ten a plain varint
        /// would take.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("du_jie_index")]
        [ProtoMember(1, IsRequired = false, Name=@"du_jie_index", DataFormat = DataFormat.ZigZag)]
        public int du_jie_index
        {
            get { return _du_jie_index; }
            set { _du_jie_index = value; }
        }
        /// <summary>
        /// A cd_time of 0 is omitted on the wire and reads back as 0.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlAttribute("cd_time")]
        [ProtoMember(2, IsRequired = false, Name=@"cd_time", DataFormat = DataFormat.TwosComplement)]
        public uint cd_time
        {
            get { return _cd_time; }
            set { _cd_time = value; }
        }
        /// <summary>
        /// Each PBJingMaiInfo is written as its own length-prefixed record, so every element
        /// encodes its own fields and default-skipping applies per element.
        /// </summary>
        [XmlElement("jing_mai", Order=3)]
        [ProtoMember(3, Name=@"jing_mai", DataFormat = DataFormat.Default)]
        public List<PBJingMaiInfo> jing_mai
        {
            get { return _jing_mai; }
            set { _jing_mai = value; }
        }
        /// <summary>
        /// PBProperty elements are appended on decode, and XmlSerializer writes each one as a
        /// du_jie_pro element after the jing_mai elements.
        /// </summary>
        [XmlElement("du_jie_pro", Order=4)]
        [ProtoMember(4, Name=@"du_jie_pro", DataFormat = DataFormat.Default)]
        public List<PBProperty> du_jie_pro
        {
            get { return _du_jie_pro; }
            set { _du_jie_pro = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBJingMaiInfo"), ProtoContract(Name=@"PBJingMaiInfo")]
    public partial class PBJingMaiInfo : IExtensible
    {
        /// <summary>
        /// The same PBJingMaiInfo appears in the jing_mai list of PBXiuXianInfo and alone in
        /// PBMsgXueWeiUpResponse.
        /// </summary>
        private uint _sheet_id;
        private int _xue_wei_index;
        private PBProperty _cur_property;
        private IExtension extensionObject;
    
        /// <summary>
        /// Unsigned with plain varint encoding; 0 is skipped on the wire.
        /// </summary>
        [DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        [ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = DataFormat.TwosComplement)]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        /// <summary>
        /// Signed and ZigZag-encoded, so a negative xue_wei_index costs no more bytes than its
        /// positive counterpart.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("xue_wei_index")]
        [ProtoMember(2, IsRequired = false, Name=@"xue_wei_index", DataFormat = DataFormat.ZigZag)]
        public int xue_wei_index
        {
            get { return _xue_wei_index; }
            set { _xue_wei_index = value; }
        }
        /// <summary>
        /// A nested message that may be null. When it is null, tag 3 is absent, and reading leaves
        /// cur_property null.
        /// </summary>
        [DefaultValue(null)]
        [XmlElement("cur_property", Order=3)]
        [ProtoMember(3, IsRequired = false, Name=@"cur_property", DataFormat = DataFormat.Default)]
        public PBProperty cur_property
        {
            get { return _cur_property; }
            set { _cur_property = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgXueWeiUpRequest"), ProtoContract(Name=@"PBMsgXueWeiUpRequest")]
    public partial class PBMsgXueWeiUpRequest : IExtensible
    {
        /// <summary>
        /// The single field of the XueWei-up request. A value of 0 is not written, and the receiver
        /// still reads 0.
        /// </summary>
        private int _jing_mai_index;
        private IExtension extensionObject;
        /// <summary>
        /// ZigZag on int keeps negative values short; changing it to TwosComplement would make
        /// peers misread every non-zero value.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("jing_mai_index")]
        [ProtoMember(1, IsRequired = false, Name=@"jing_mai_index", DataFormat = DataFormat.ZigZag)]
        public int jing_mai_index
        {
            get { return _jing_mai_index; }
            set { _jing_mai_index = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgXueWeiUpResponse"), ProtoContract(Name=@"PBMsgXueWeiUpResponse")]
    public partial class PBMsgXueWeiUpResponse : IExtensible
    {
        /// <summary>
        /// Tag numbers run in field order here, with jing_mai first and ret_code last, unlike the
        /// response messages where ret_code is tag 1.
        /// </summary>
        private PBJingMaiInfo _jing_mai;
        private uint _cd_time;
        /// <summary>
        /// Signed, ZigZag int. A peer reading this tag as a uint plain varint would see 1 as 2 and
        /// -1 as 1.
        /// </summary>
        private int _ret_code;
        private IExtension extensionObject;
    
        /// <summary>
        /// Carries one updated PBJingMaiInfo record and no list. A null value sends nothing for tag
        /// 1.
        /// </summary>
        [DefaultValue(null)]
        [XmlElement("jing_mai", Order=1)]
        [ProtoMember(1, IsRequired = false, Name=@"jing_mai", DataFormat = DataFormat.Default)]
        public PBJingMaiInfo jing_mai
        {
            get { return _jing_mai; }
            set { _jing_mai = value; }
        }
        [DefaultValue(default(uint))]
        [XmlAttribute("cd_time")]
        [ProtoMember(2, IsRequired = false, Name=@"cd_time", DataFormat = DataFormat.TwosComplement)]
        public uint cd_time
        {
            get { return _cd_time; }
            set { _cd_time = value; }
        }
        /// <summary>
        /// A ret_code of 0 equals the DefaultValue and is omitted, so 0 and an absent field look
        /// the same to the reader.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("ret_code")]
        [ProtoMember(3, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgDuJieReqeust"), ProtoContract(Name=@"PBMsgDuJieReqeust")]
    public partial class PBMsgDuJieReqeust : IExtensible
    {
        /// <summary>
        /// A request with no declared fields, and a new instance encodes to an empty body.
        /// </summary>
        private IExtension extensionObject;
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgDuJieResponse"), ProtoContract(Name=@"PBMsgDuJieResponse")]
    public partial class PBMsgDuJieResponse : IExtensible
    {
        /// <summary>
        /// Signed ret_code with ZigZag encoding, matching PBMsgXueWeiUpResponse and
        /// PBMsgXiuXianResetCDResponse but not the uint ret_code of the liveness responses.
        /// </summary>
        private int _ret_code;
        private PBXiuXianInfo _info;
        private IExtension extensionObject;
    
        [DefaultValue(0)]
        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Returns a full PBXiuXianInfo tree, including its jing_mai and du_jie_pro lists, under
        /// tag 2.
        /// </summary>
        [DefaultValue(null)]
        [XmlElement("info", Order=2)]
        [ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
        public PBXiuXianInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgXiuXianResetCDRequest"), ProtoContract(Name=@"PBMsgXiuXianResetCDRequest")]
    public partial class PBMsgXiuXianResetCDRequest : IExtensible
    {
        /// <summary>
        /// Declares nothing, so its only possible payload is whatever unknown fields are kept in
        /// extensionObject.
        /// </summary>
        private IExtension extensionObject;
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBMsgXiuXianResetCDResponse"), ProtoContract(Name=@"PBMsgXiuXianResetCDResponse")]
    public partial class PBMsgXiuXianResetCDResponse : IExtensible
    {
        /// <summary>
        /// The response's only declared field. A 0 result sends an empty body.
        /// </summary>
        private int _ret_code;
        private IExtension extensionObject;
    
        /// <summary>
        /// ZigZag int, so a ret_code of -1 takes one byte.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("ret_code")]
        [ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        #region Implementation of IExtensible
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}

namespace ZentaRix
{
    [System.Serializable, XmlType(TypeName="PBSingleClimbTowerInfo"), ProtoContract(Name=@"PBSingleClimbTowerInfo")]
    public partial class PBSingleClimbTowerInfo : IExtensible
    {
        /// <summary>
        /// cur_layer and max_layer are separate ints with no relation enforced here, so any order
        /// between them is left to the code that fills them.
        /// </summary>
        private int _cur_layer;
        /// <summary>
        /// Given an explicit starting value equal to its DefaultValue, so an omitted difficulty
        /// decodes back to eTowerDifficulty_None.
        /// </summary>
        private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
        /// <summary>
        /// Flag lists that start empty. A false element is still written, because skipping by
        /// default applies only to single fields, not to list items.
        /// </summary>
        private List<bool> _first_award = new List<bool>();
        private List<bool> _stage_award = new List<bool>();
        private int _max_layer;
        private IExtension extensionObject;
    
        /// <summary>
        /// ZigZag int; a cur_layer of 0 is not sent.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("cur_layer")]
        [ProtoMember(1, IsRequired = false, Name=@"cur_layer", DataFormat = DataFormat.ZigZag)]
        public int cur_layer
        {
            get { return _cur_layer; }
            set { _cur_layer = value; }
        }
        /// <summary>
        /// Enum written as the varint of its integer value, and skipped when it equals
        /// eTowerDifficulty_None.
        /// </summary>
        [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
        [XmlAttribute("difficulty")]
        [ProtoMember(2, IsRequired = false, Name=@"difficulty", DataFormat = DataFormat.TwosComplement)]
        public PBETowerDifficulty difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        /// <summary>
        /// List&lt;bool&gt; with Default format writes each element as its own tag-3 varint record,
        /// 0 or 1, because IsPacked is not set.
        /// </summary>
        [XmlElement("first_award", Order=3)]
        [ProtoMember(3, Name=@"first_award", DataFormat = DataFormat.Default)]
        public List<bool> first_award
        {
            get { return _first_award; }
            set { _first_award = value; }
        }
        [XmlElement("stage_award", Order=4)]
        [ProtoMember(4, Name=@"stage_award", DataFormat = DataFormat.Default)]
        public List<bool> stage_award
        {
            get { return _stage_award; }
            set { _stage_award = value; }
        }
        /// <summary>
        /// Tag 5 follows both lists, so an older reader that lacks it keeps max_layer as an unknown
        /// field in extensionObject.
        /// </summary>
        [DefaultValue(0)]
        [XmlAttribute("max_layer")]
        [ProtoMember(5, IsRequired = false, Name=@"max_layer", DataFormat = DataFormat.ZigZag)]
        public int max_layer
        {
            get { return _max_layer; }
            set { _max_layer = value; }
        }
        #region Implementation of IExtensible
        /// <summary>
        /// Returns the extension store, creating it only when asked. With createIfMissing false and
        /// no unknown data it returns null, as in every class here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }
}
