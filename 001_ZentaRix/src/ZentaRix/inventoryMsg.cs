/*
 * Declares protobuf-net message contracts: a slot notice, twelve types that start with an int
 * ret_code beside nested messages or counts, two types pairing a seq_id with a list, and four
 * request types carrying a slot number or a list of slots. Each class is only fields behind
 * get/set properties. protobuf-net reads and writes them by their ProtoMember numbers, and the Xml
 * attributes let XmlSerializer map the same objects to XML. No class checks values, so any rule on
 * ranges, nulls or duplicates has to be kept by the code that fills or reads them. Every class
 * keeps an extension object, so fields received under unknown numbers survive a read-and-write
 * cycle.
 */
namespace ZentaRix
{
  /// <summary>
  /// Carries oper_code, inv_type and one nested slot_info. It has no ret_code, so a receiver cannot
  /// read a result code from this message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgSlotInform"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgSlotInform")]
  public class PBMsgSlotInform : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Backing fields start at 0 or null. Members equal to their DefaultValue are not written, so a
    /// field sent as 0 and a field missing from the wire read back the same.
    /// </summary>
    private int _oper_code;
    private int _inv_type;
    private PBMsgInvSlot _slot_info;
    /// <summary>
    /// Holds fields read from the wire whose numbers match no ProtoMember here. It stays null until
    /// protobuf-net asks for it with createIfMissing true, so a message with no unknown fields
    /// allocates nothing for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Both protobuf-net and XmlSerializer build the object through this parameterless constructor
    /// before setting properties, so giving it required arguments would stop both from reading.
    /// </summary>
    public PBMsgSlotInform() {}

    /// <summary>
    /// Field 1 is written as a plain varint. oper_code 1 becomes the key byte 0x08, from
    /// (1&lt;&lt;3)|0, then the byte 0x01. A negative value is sign-extended and takes 10 bytes,
    /// because TwosComplement is not zig-zag encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oper_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("oper_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oper_code
    {
      get { return _oper_code; }
      set { _oper_code = value; }
    }
    /// <summary>
    /// Field 2 uses the key byte 0x10. Changing the number would stop peers that still use 2 from
    /// matching this value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inv_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("inv_type")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inv_type
    {
      get { return _inv_type; }
      set { _inv_type = value; }
    }
    /// <summary>
    /// As a nested message, field 3 is length-delimited. It is written as the key 0x1A, from
    /// (3&lt;&lt;3)|2, then the byte length of the encoded slot, then those bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slot_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("slot_info", Order = 3)]
    public PBMsgInvSlot slot_info
    {
      get { return _slot_info; }
      set { _slot_info = value; }
    }
    /// <summary>
    /// protobuf-net calls this explicit interface method to store or fetch unknown fields. Passing
    /// the field by ref lets Extensible create the object on the first call with createIfMissing
    /// true, and return null otherwise.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Pairs a seq_id with a repeated list of items and has no ret_code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgItemInfoResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgItemInfoResponse")]
  public class PBMsgItemInfoResponse : global::ProtoBuf.IExtensible
  {
    private int _seq_id;
    /// <summary>
    /// The list is created up front, so item_list is not null on a new object. When protobuf-net
    /// merges into an existing object, each incoming entry is added after the items the list
    /// already holds.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgItem> _item_list = new global::System.Collections.Generic.List<PBMsgItem>();
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgItemInfoResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("seq_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq_id
    {
      get { return _seq_id; }
      set { _seq_id = value; }
    }
    /// <summary>
    /// Repeated field 2 has no DefaultValue. An empty list writes nothing, and each item goes out
    /// as its own entry keyed 0x12, so three items produce three entries in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("item_list", Order = 2)]
    public global::System.Collections.Generic.List<PBMsgItem> item_list
    {
      get { return _item_list; }
      // The setter stores the caller's list instance as it is, so later changes to that list show
      // up in the message.
      set { _item_list = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    /// <summary>
    /// Groups ret_code, gain_lq and a repeated ret_list of PBMsgItemDisRet entries.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgItemDisResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgItemDisResponse")]
    public class PBMsgItemDisResponse : global::ProtoBuf.IExtensible
    {
        private int _ret_code;
        /// <summary>
        /// gain_lq is field 2 and is written only when it is not 0. Both ints become XML
        /// attributes, which XmlSerializer places before any element whatever the declaration
        /// order.
        /// </summary>
        private int _gain_lq;
        /// <summary>
        /// Starts as an empty list, so callers can Add to ret_list without assigning a new one
        /// first.
        /// </summary>
        private global::System.Collections.Generic.List<PBMsgItemDisRet> _ret_list = new global::System.Collections.Generic.List<PBMsgItemDisRet>();
        private global::ProtoBuf.IExtension extensionObject;

        public PBMsgItemDisResponse() { }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("ret_code")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gain_lq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.Xml.Serialization.XmlAttribute("gain_lq")]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gain_lq
        {
            get { return _gain_lq; }
            set { _gain_lq = value; }
        }
        /// <summary>
        /// Each entry is written separately under the key 0x1A, from (3&lt;&lt;3)|2, so the
        /// receiver rebuilds the list in the order the entries were sent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"ret_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("ret_list", Order = 3)]
        public global::System.Collections.Generic.List<PBMsgItemDisRet> ret_list
        {
            get { return _ret_list; }
            set { _ret_list = value; }
        }

        /// <summary>
        /// Delegates unknown-field storage to Extensible, creating extensionObject only when asked
        /// to.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Holds ret_code and a single nested vita_info of type PBMsgVitaInfo.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgVitInfoResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgVitInfoResponse")]
  public class PBMsgVitInfoResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private PBMsgVitaInfo _vita_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgVitInfoResponse() {}

    /// <summary>
    /// A ret_code of 0 takes no bytes because it is skipped. A value of -1 takes 11 bytes: the key
    /// 0x08 plus a 10-byte sign-extended varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// vita_info is field 2, key 0x12. When it is null nothing is written and the reader's property
    /// stays null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vita_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("vita_info", Order = 2)]
    public PBMsgVitaInfo vita_info
    {
      get { return _vita_info; }
      set { _vita_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Carries four fields: ret_code, vit_slot, ration_hit and a nested vita_info. Only vita_info can
  /// be null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgVitResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgVitResponse")]
  public class PBMsgVitResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private int _vit_slot;
    private int _ration_hit;
    private PBMsgVitaInfo _vita_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgVitResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// vit_slot is field 2, key 0x10. A slot value of 0 is not sent, so the receiver cannot tell it
    /// apart from a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vit_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("vit_slot")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vit_slot
    {
      get { return _vit_slot; }
      set { _vit_slot = value; }
    }
    /// <summary>
    /// ration_hit is field 3, key 0x18. A value of 1 is written as the two bytes 0x18 0x01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ration_hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ration_hit")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ration_hit
    {
      get { return _ration_hit; }
      set { _ration_hit = value; }
    }
    /// <summary>
    /// vita_info is field 4, key 0x22, from (4&lt;&lt;3)|2. Its XML Order 4 must stay unique among
    /// this type's elements.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vita_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("vita_info", Order = 4)]
    public PBMsgVitaInfo vita_info
    {
      get { return _vita_info; }
      set { _vita_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds ret_code and one nested ech_info.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgEchInfoResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgEchInfoResponse")]
  public class PBMsgEchInfoResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private PBMsgEchInfo _ech_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgEchInfoResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Field 2 is written length-delimited under the key 0x12, and only when ech_info is not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ech_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("ech_info", Order = 2)]
    public PBMsgEchInfo ech_info
    {
      get { return _ech_info; }
      set { _ech_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Adds an int oper between ret_code and ech_info. The field numbers 1, 2 and 3 follow the
  /// declaration order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgEchResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgEchResponse")]
  public class PBMsgEchResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private int _oper;
    private PBMsgEchInfo _ech_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgEchResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// oper is field 2 and is written as an XML attribute. An oper of 0 is not sent on either
    /// format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("oper")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }
    /// <summary>
    /// ech_info moves to field 3 here, unlike field 2 in PBMsgEchInfoResponse, so bytes of one type
    /// do not parse as the other's ech_info.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ech_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("ech_info", Order = 3)]
    public PBMsgEchInfo ech_info
    {
      get { return _ech_info; }
      set { _ech_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds ret_code and one nested eva_info.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgEvaInfoResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgEvaInfoResponse")]
  public class PBMsgEvaInfoResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private PBMsgEvaInfo _eva_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgEvaInfoResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// eva_info is field 2. When it is null nothing is written, and readers see null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"eva_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("eva_info", Order = 2)]
    public PBMsgEvaInfo eva_info
    {
      get { return _eva_info; }
      set { _eva_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Has the same three-field layout as PBMsgEchResponse, with eva_info in place of ech_info at
  /// field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgEvaResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgEvaResponse")]
  public class PBMsgEvaResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private int _oper;
    private PBMsgEvaInfo _eva_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgEvaResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// oper is field 2, key 0x10. A value of 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("oper")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }
    /// <summary>
    /// eva_info is written under the key 0x1A only when it is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"eva_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("eva_info", Order = 3)]
    public PBMsgEvaInfo eva_info
    {
      get { return _eva_info; }
      set { _eva_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds ret_code, a nested slot_info and an int combine_count.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgCombineResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgCombineResponse")]
  public class PBMsgCombineResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private PBMsgInvSlot _slot_info;
    private int _combine_count;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgCombineResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// slot_info is field 2 here, while PBMsgSlotInform puts slot_info at field 3. The same name
    /// does not mean the same number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("slot_info", Order = 2)]
    public PBMsgInvSlot slot_info
    {
      get { return _slot_info; }
      set { _slot_info = value; }
    }
    /// <summary>
    /// combine_count 300 encodes as 0x18 0xAC 0x02: first the key (3&lt;&lt;3)|0, then the low
    /// seven bits with the continue bit set, then 300&gt;&gt;7 = 2. In XML it is an attribute, so
    /// it comes out before the slot_info element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"combine_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("combine_count")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combine_count
    {
      get { return _combine_count; }
      set { _combine_count = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds ret_code and two PBMsgItem values, old_item and new_item, that are written
  /// independently.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgLegacyResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgLegacyResponse")]
  public class PBMsgLegacyResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private PBMsgItem _old_item;
    private PBMsgItem _new_item;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgLegacyResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// old_item is field 2. It may be null while new_item is set, or the reverse, and each absent
    /// one reads back as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"old_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("old_item", Order = 2)]
    public PBMsgItem old_item
    {
      get { return _old_item; }
      set { _old_item = value; }
    }
    /// <summary>
    /// new_item is field 3, key 0x1A. Its XML Order 3 keeps it after old_item in the element
    /// sequence.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"new_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("new_item", Order = 3)]
    public PBMsgItem new_item
    {
      get { return _new_item; }
      set { _new_item = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds ret_code, an int ech_type and a nested ech_info.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgEchOneResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgEchOneResponse")]
  public class PBMsgEchOneResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private int _ech_type;
    private PBMsgEchInfo _ech_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgEchOneResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// ech_type is field 2. A type value of 0 is not sent and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ech_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ech_type")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ech_type
    {
      get { return _ech_type; }
      set { _ech_type = value; }
    }
    /// <summary>
    /// ech_info is field 3, so its bytes are laid out like PBMsgEchResponse with ech_type in place
    /// of oper.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ech_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("ech_info", Order = 3)]
    public PBMsgEchInfo ech_info
    {
      get { return _ech_info; }
      set { _ech_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds ret_code and a nested slot_info at field 2, the same layout as the first two fields of
  /// PBMsgCombineResponse.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgMatComResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgMatComResponse")]
  public class PBMsgMatComResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private PBMsgInvSlot _slot_info;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgMatComResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// A null slot_info is left out. A reader of this message gets null unless field 2 was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("slot_info", Order = 2)]
    public PBMsgInvSlot slot_info
    {
      get { return _slot_info; }
      set { _slot_info = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Holds ret_code, a nested bag_grid of type PBMsgInvGrid, and an int bag_type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgExternBagResponse"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgExternBagResponse")]
  public class PBMsgExternBagResponse : global::ProtoBuf.IExtensible
  {
    private int _ret_code;
    private PBMsgInvGrid _bag_grid;
    private int _bag_type;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgExternBagResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// bag_grid is field 2, key 0x12, and is written only when it is not null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bag_grid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("bag_grid", Order = 2)]
    public PBMsgInvGrid bag_grid
    {
      get { return _bag_grid; }
      set { _bag_grid = value; }
    }
    /// <summary>
    /// bag_type is field 3, key 0x18. In XML it is an attribute, written before the bag_grid
    /// element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("bag_type")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Carries only slot as field 1. With slot 0 the whole message encodes to zero bytes, because 0
  /// is skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgEquipRequest"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgEquipRequest")]
  public class PBMsgEquipRequest : global::ProtoBuf.IExtensible
  {
    private int _slot;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgEquipRequest() {}

    /// <summary>
    /// The key byte is 0x08. Slot 5 is sent as 0x08 0x05, and a negative slot would take 10 value
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Has the same single field 1 as PBMsgEquipRequest, so the bytes of one parse as the other. Only
  /// the code that picks the type tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgUnEquipRequest"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgUnEquipRequest")]
  public class PBMsgUnEquipRequest : global::ProtoBuf.IExtensible
  {
    private int _slot;
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgUnEquipRequest() {}

    /// <summary>
    /// slot is written as a varint only when it is not 0. In XML it becomes the slot attribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Carries seq_id, a ulong char_id and a repeated slot_list of PBMsgSlot entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgItemRequest"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgItemRequest")]
  public class PBMsgItemRequest : global::ProtoBuf.IExtensible
  {
    private int _seq_id;
    private ulong _char_id;
    /// <summary>
    /// Starts empty, so slot_list can be filled with Add. protobuf-net merging into an existing
    /// object appends to whatever it already holds.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgSlot> _slot_list = new global::System.Collections.Generic.List<PBMsgSlot>();
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgItemRequest() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("seq_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq_id
    {
      get { return _seq_id; }
      set { _seq_id = value; }
    }
    /// <summary>
    /// char_id is field 3 although it is declared before slot_list. protobuf-net writes fields by
    /// number, so the bytes run seq_id, then the slot_list entries, then char_id. A ulong under
    /// TwosComplement is a plain varint of up to 10 bytes, the most for values at or above 2^63.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("char_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }
    /// <summary>
    /// slot_list is field 2, and each entry is written separately with the key 0x12. Its XML Order
    /// 2 is the only element order in this type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"slot_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("slot_list", Order = 2)]
    public global::System.Collections.Generic.List<PBMsgSlot> slot_list
    {
      get { return _slot_list; }
      set { _slot_list = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// Has seq_id at field 1 and a repeated slot_list of PBMsgSlotEX, with no field 3. If a peer
  /// sends field 3 to this type, it is kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBMsgItemRequestEX"), global::System.Xml.Serialization.XmlType(TypeName = "PBMsgItemRequestEX")]
  public class PBMsgItemRequestEX : global::ProtoBuf.IExtensible
  {
    private int _seq_id;
    private global::System.Collections.Generic.List<PBMsgSlotEX> _slot_list = new global::System.Collections.Generic.List<PBMsgSlotEX>();
    private global::ProtoBuf.IExtension extensionObject;

    public PBMsgItemRequestEX() {}

    /// <summary>
    /// seq_id is field 1, key 0x08, and is omitted when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("seq_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int seq_id
    {
      get { return _seq_id; }
      set { _seq_id = value; }
    }
    /// <summary>
    /// Each PBMsgSlotEX entry is its own length-delimited field 2. An empty list writes nothing and
    /// reads back as the empty list made at construction.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"slot_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("slot_list", Order = 2)]
    public global::System.Collections.Generic.List<PBMsgSlotEX> slot_list
    {
      get { return _slot_list; }
      set { _slot_list = value; }
    }
    /// <summary>
    /// Lets protobuf-net store fields this type does not declare, such as a field 3, so writing the
    /// object out again carries them along.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
