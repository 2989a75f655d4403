/*
 * Declares protobuf message bodies, each mapping its properties to numbered protobuf-net fields
 * and to XML attributes or elements for XmlSerializer; GameplayMessage.Build accepts any class, so
 * any of them can be passed to it. Optional scalar fields whose value equals their DefaultValue
 * are not written, so a zero, false or empty value costs no bytes and decodes back to the field
 * initializer. Every class implements IExtensible and keeps undeclared fields in an extension
 * object created on demand, so they survive decoding and re-encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix {
    [global::System.Serializable, XmlType(TypeName = "PBMsgReward"), global::ProtoBuf.ProtoContract(Name = @"PBMsgReward")]
    public partial class PBMsgReward : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Worked encoding with reward_sheed_id 5, num -1 and binded true: 08 05 10 01 18 01, six
        /// bytes. Each pair is a tag byte (the field number shifted left three bits, with wire type
        /// 0) followed by a one-byte varint value.
        /// </summary>
        private uint _reward_sheed_id;
        /// <summary>
        /// TwosComplement on a uint is a plain varint: values below 128 take one byte, and each
        /// further seven bits adds a byte, up to five bytes for the largest uint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"reward_sheed_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("reward_sheed_id")]
        public uint reward_sheed_id {
            get { return _reward_sheed_id; }
            set { _reward_sheed_id = value; }
        }
        /// <summary>
        /// ZigZag maps 0, -1, 1, -2 to 0, 1, 2, 3, so a small negative num stays one byte instead
        /// of the ten bytes a negative int needs as a plain varint.
        /// </summary>
        private int _num;
        [XmlAttribute("num")]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int num {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// Written as varint 1 under tag 0x18 only when true; false equals the default and is
        /// skipped, so a reader that finds no field 3 keeps false.
        /// </summary>
        private bool _binded;
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [XmlAttribute("binded")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"binded", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool binded {
            get { return _binded; }
            set { _binded = value; }
        }
        /// <summary>
        /// Stores fields whose numbers this class does not declare, so re-encoding writes them
        /// back; GetExtensionObject creates it only when createIfMissing is true, so a message
        /// without such fields keeps it null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the extension store is reachable only through an IExtensible
        /// reference, which is how protobuf-net reaches it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBParam"), global::ProtoBuf.ProtoContract(Name = @"PBParam")]
    public partial class PBParam : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Pairs a uint type code at field 1 with a string at field 2; both are optional, so a
        /// fresh PBParam encodes to zero bytes.
        /// </summary>
        private uint _param_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"param_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("param_type")]
        public uint param_type {
            get { return _param_type; }
            set { _param_type = value; }
        }
        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""), so a fresh instance omits field 2, and
        /// a decoded message that lacked the field still returns a non-null string.
        /// </summary>
        private string _param_str = string.Empty;
        /// <summary>
        /// Strings are written as tag, length varint and UTF-8 bytes; "ab" becomes 12 02 61 62.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [XmlAttribute("param_str")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"param_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string param_str {
            get { return _param_str; }
            set { _param_str = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBAIVector"), global::ProtoBuf.ProtoContract(Name = @"PBAIVector")]
    public partial class PBAIVector : global::ProtoBuf.IExtensible{
        /// <summary>
        /// FixedSize writes each coordinate as four little-endian bytes after tag 0x0D for x or
        /// 0x15 for y, so a set coordinate always costs five bytes, whatever its magnitude.
        /// </summary>
        private float _x;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        [XmlAttribute("x")]
        public float x {
            get { return _x; }
            set { _x = value; }
        }
        /// <summary>
        /// A coordinate of exactly 0.0 matches the default and is not written; the reader then
        /// keeps the initializer's 0.
        /// </summary>
        private float _y;
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        [XmlAttribute("y")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float y {
            get { return _y; }
            set { _y = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    
    [global::System.Serializable, XmlType(TypeName = "PBCommonNoParam"), global::ProtoBuf.ProtoContract(Name = @"PBCommonNoParam")]
    public partial class PBCommonNoParam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields, so it encodes to zero bytes unless unknown fields were captured
        /// while decoding; it can serve as the body of a message that carries no data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, XmlType(TypeName = "PBCreateCharBaseInfoRequest"), global::ProtoBuf.ProtoContract(Name = @"PBCreateCharBaseInfoRequest")]
    public partial class PBCreateCharBaseInfoRequest : global::ProtoBuf.IExtensible{
        /// <summary>
        /// A char_slot of 0 equals the default and is not written, so slot 0 and an unset slot
        /// produce the same empty body and a receiver cannot tell them apart.
        /// </summary>
        private uint _char_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("char_slot")]
        public uint char_slot {
            get { return _char_slot; }
            set { _char_slot = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBSelectCharRequest"), global::ProtoBuf.ProtoContract(Name = @"PBSelectCharRequest")]
    public partial class PBSelectCharRequest : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Same single optional field as PBCreateCharBaseInfoRequest; slot 3 encodes as the two
        /// bytes 08 03.
        /// </summary>
        private uint _char_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("char_slot")]
        public uint char_slot {
            get { return _char_slot; }
            set { _char_slot = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBSelectCharResponse"), global::ProtoBuf.ProtoContract(Name = @"PBSelectCharResponse")]
    public partial class PBSelectCharResponse : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Uses the same field number and format as the select request, so a char_slot copied from
        /// the request encodes to identical bytes.
        /// </summary>
        private uint _char_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("char_slot")]
        public uint char_slot {
            get { return _char_slot; }
            set { _char_slot = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBStartPlayRequest"), global::ProtoBuf.ProtoContract(Name = @"PBStartPlayRequest")]
    public partial class PBStartPlayRequest : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Slot 200 needs two varint bytes: the low seven bits 0x48 with the continuation bit give
        /// C8, then the remaining 1 gives 01, so the whole body is 08 C8 01.
        /// </summary>
        private uint _char_slot;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"char_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("char_slot")]
        public uint char_slot {
            get { return _char_slot; }
            set { _char_slot = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, XmlType(TypeName = "PBLoginGiftResponse"), global::ProtoBuf.ProtoContract(Name = @"PBLoginGiftResponse")]
    public partial class PBLoginGiftResponse : global::ProtoBuf.IExtensible{
        /// <summary>
        /// An ok of false is the default and is left out, so a false reply is an empty body of zero
        /// bytes, while true encodes as 08 01.
        /// </summary>
        private bool _ok;
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [XmlAttribute("ok")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ok {
            get { return _ok; }
            set { _ok = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, XmlType(TypeName = "PBChangeJobRequest"), global::ProtoBuf.ProtoContract(Name = @"PBChangeJobRequest")]
    public partial class PBChangeJobRequest : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Both fields use ZigZag: role 2 is written as 08 04, and gender -1 as 10 01.
        /// </summary>
        private int _role;
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [XmlAttribute("role")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"role", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int role {
            get { return _role; }
            set { _role = value; }
        }
        /// <summary>
        /// A gender of 0 is never written; decoding yields 0 from the initializer.
        /// </summary>
        private int _gender;
        [XmlAttribute("gender")]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gender", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int gender {
            get { return _gender; }
            set { _gender = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, XmlType(TypeName = "PBChangeJobResponse"), global::ProtoBuf.ProtoContract(Name = @"PBChangeJobResponse")]
    public partial class PBChangeJobResponse : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Same layout as PBLoginGiftResponse: one optional bool at field 1, written only when
        /// true.
        /// </summary>
        private bool _result;
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [XmlAttribute("result")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool result {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, XmlType(TypeName = "PBGemState"), global::ProtoBuf.ProtoContract(Name = @"PBGemState")]
    public partial class PBGemState : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Describes one gem entry in six optional fields; unsigned ids use plain varints, while
        /// gem_battlescore uses ZigZag so a negative score still takes few bytes.
        /// </summary>
        private uint _gem_type;
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("gem_type")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gem_type {
            get { return _gem_type; }
            set { _gem_type = value; }
        }
        /// <summary>
        /// Index 0 is never written because it equals the default, but it still round-trips, since
        /// decoding leaves the initializer's 0.
        /// </summary>
        private uint _gem_index;
        [XmlAttribute("gem_index")]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gem_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gem_index {
            get { return _gem_index; }
            set { _gem_index = value; }
        }
        /// <summary>
        /// gem_enable and gem_unlockable are independent fields 3 and 4, each written only when
        /// true.
        /// </summary>
        private bool _gem_enable;
        [XmlAttribute("gem_enable")]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gem_enable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool gem_enable {
            get { return _gem_enable; }
            set { _gem_enable = value; }
        }
        private bool _gem_unlockable;
        [XmlAttribute("gem_unlockable")]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gem_unlockable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool gem_unlockable {
            get { return _gem_unlockable; }
            set { _gem_unlockable = value; }
        }
        /// <summary>
        /// This is field 5, so its tag byte is 0x28; a sheet id of 300 follows as AC 02.
        /// </summary>
        private uint _gem_sheet;
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("gem_sheet")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gem_sheet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gem_sheet {
            get { return _gem_sheet; }
            set { _gem_sheet = value; }
        }
        /// <summary>
        /// Field 6 in ZigZag: a score of -2 is written as 3, giving 30 03.
        /// </summary>
        private int _gem_battlescore;
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [XmlAttribute("gem_battlescore")]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gem_battlescore", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int gem_battlescore {
            get { return _gem_battlescore; }
            set { _gem_battlescore = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBGemStateResponse"), global::ProtoBuf.ProtoContract(Name = @"PBGemStateResponse")]
    public partial class PBGemStateResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Repeated field 1: each PBGemState is written in list order as its own length-prefixed
        /// entry under tag 0x0A, and an empty list writes nothing. The list starts empty, so the
        /// getter returns null only after the setter is given null.
        /// </summary>
        private global::System.Collections.Generic.List<PBGemState> _statelist = new global::System.Collections.Generic.List<PBGemState>();
        /// <summary>
        /// For XML, each entry becomes a statelist child element, while ret_code and player_id are
        /// written as attributes.
        /// </summary>
        [XmlElement("statelist", Order = 1)]
        [global::ProtoBuf.ProtoMember(1, Name = @"statelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PBGemState> statelist
        {
            get { return _statelist; }
            set { _statelist = value; }
        }

        /// <summary>
        /// Uses ZigZag so negative result codes stay short; 0, the default, is omitted, so a reply
        /// that carries only a list has no field 2 at all.
        /// </summary>
        private int _ret_code;
        [XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// A ulong plain varint takes up to ten bytes; ids below 2^35 fit in five.
        /// </summary>
        private ulong _player_id;
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        [XmlAttribute("player_id")]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, XmlType(TypeName = "PBGemComposeRequest"), global::ProtoBuf.ProtoContract(Name = @"PBGemComposeRequest")]
    public partial class PBGemComposeRequest : global::ProtoBuf.IExtensible{
        /// <summary>
        /// sheetid is an unsigned varint here, while PBGemTransformRequest carries its sheet id as
        /// a string, so the two are set with different types.
        /// </summary>
        private uint _sheetid;
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [XmlAttribute("sheetid")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint sheetid {
            get { return _sheetid; }
            set { _sheetid = value; }
        }
        /// <summary>
        /// A count of 0 is not written, so such a request carries field 1 only, or nothing at all
        /// when sheetid is also 0.
        /// </summary>
        private int _count;
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [XmlAttribute("count")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int count {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, XmlType(TypeName = "PBGemQuickComposeRequest"), global::ProtoBuf.ProtoContract(Name = @"PBGemQuickComposeRequest")]
    public partial class PBGemQuickComposeRequest : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Uses the same numbers and formats as gem_type and gem_index in PBGemState, so those two
        /// fields are byte-identical between the classes.
        /// </summary>
        private uint _gem_type;
        [global::System.ComponentModel.DefaultValueAttribute(default(uint)), XmlAttribute("gem_type"), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gem_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gem_type {
            get { return _gem_type; }
            set { _gem_type = value; }
        }
        private uint _gem_index;
        [XmlAttribute("gem_index")]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gem_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gem_index {
            get { return _gem_index; }
            set { _gem_index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBGemQuickComposeResponse"), global::ProtoBuf.ProtoContract(Name = @"PBGemQuickComposeResponse")]
    public partial class PBGemQuickComposeResponse : global::ProtoBuf.IExtensible{
        /// <summary>
        /// ret_code is field 1 here but field 2 in PBGemStateResponse, so the same code lands under
        /// different tags in the two replies.
        /// </summary>
        private int _ret_code;
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [XmlAttribute("ret_code")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        /// <summary>
        /// Holds a single PBGemState, not a list. It starts null and is written only when set, as a
        /// length-prefixed sub-message under tag 0x12, so readers must check it for null.
        /// </summary>
        private PBGemState _statelist = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"statelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        [XmlElement("statelist", Order = 2)]
        public PBGemState statelist {
            get { return _statelist; }
            set { _statelist = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBGemTransformRequest"), global::ProtoBuf.ProtoContract(Name = @"PBGemTransformRequest")]
    public partial class PBGemTransformRequest : global::ProtoBuf.IExtensible{
        /// <summary>
        /// Both ids are strings initialised to string.Empty to match DefaultValue(""), so an empty
        /// id is omitted and reads back as empty rather than null.
        /// </summary>
        private string _sheetId = string.Empty;
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [XmlAttribute("sheetId")]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sheetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string sheetId {
            get { return _sheetId; }
            set { _sheetId = value; }
        }
        private string _targetId = string.Empty;
        [XmlAttribute("targetId")]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string targetId {
            get { return _targetId; }
            set { _targetId = value; }
        }
        /// <summary>
        /// Field 3 in ZigZag: count 10 becomes 18 14.
        /// </summary>
        private int _count;
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("count")]
        public int count {
            get { return _count; }
            set { _count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    [global::System.Serializable, XmlType(TypeName = "PBGemTransformResponse"), global::ProtoBuf.ProtoContract(Name = @"PBGemTransformResponse")]
    public partial class PBGemTransformResponse : global::ProtoBuf.IExtensible{
        /// <summary>
        /// A reply holding only a result code; a zero code is omitted, so such a reply encodes to
        /// zero bytes.
        /// </summary>
        private int _ret_code;
        [global::System.ComponentModel.DefaultValueAttribute(default(int)), XmlAttribute("ret_code"), global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int ret_code {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
