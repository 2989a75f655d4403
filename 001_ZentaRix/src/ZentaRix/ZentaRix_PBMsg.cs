/*
 * Defines protobuf-net message contracts for mount fashion purchase, exchange and change notices,
 * rune level-up, one-key level-up, class-up and enchant requests and replies, and a nested fashion
 * price configuration tree. Each class is a plain property bag: private fields back public
 * properties, ProtoMember tags and DataFormat settings fix the binary wire layout, and the Xml
 * attributes give an alternative XML shape for the same data. The configuration types nest from
 * PBFashionCfgList down through PBFashionCfg and PBOneFashionCfg to PBPrice. Every class
 * implements IExtensible, so fields with tags it does not declare are kept per instance and
 * written back when the message is serialized again. No class here checks or validates its values.
 */
namespace ZentaRix
{
  /// <summary>
  /// Reply to a mount fashion purchase: a result code, the mount slot and fashion index it
  /// concerns, a purchase time value and the resulting fashion state as a nested message. The
  /// ProtoContract and XmlType names are given explicitly, so renaming the C# class leaves both the
  /// schema name and the XML type name unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMountBuyFashionResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgMountBuyFashionResponse")]
  public class PBMsgMountBuyFashionResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The public parameterless constructor is what protobuf-net and XmlSerializer call to create
    /// an empty instance before they fill its fields; removing it breaks deserialization by both.
    /// </summary>
    public PBMsgMountBuyFashionResponse() {}
    
    private int _ret_code;
    private uint _mount_slotid;
    private uint _fashion_index;
    private uint _buytime;
    /// <summary>
    /// Starts null; a null nested message is not written at all, and after deserialization it stays
    /// null when tag 5 was absent, so readers must check it before use.
    /// </summary>
    private PBMsgMountFashion _mount_fashion = null;
    /// <summary>
    /// Tag 1 is a plain varint of the int's two's-complement bits, so a negative code such as -1
    /// costs ten bytes while 0 to 127 cost one. Because IsRequired is false and DefaultValue is 0,
    /// protobuf-net and XmlSerializer both skip a zero code, so a reader gets 0 whether it was sent
    /// or left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Here mount_slotid is a uint under tag 2; in the rune messages below the same name is an int
    /// in ZigZag form. The two encodings produce different bytes for the same number, so each peer
    /// has to use the type declared for that particular message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public uint mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fashion_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("fashion_index")]
    public uint fashion_index
    {
      get { return _fashion_index; }
      set { _fashion_index = value; }
    }
    /// <summary>
    /// Encoded as an unsigned varint: 127 fits in one byte, while 300 takes two bytes, 0xAC 0x02. A
    /// value of 0 is omitted like the other defaulted fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buytime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("buytime")]
    public uint buytime
    {
      get { return _buytime; }
      set { _buytime = value; }
    }
    /// <summary>
    /// DataFormat.Default writes the nested message as a length-prefixed block under tag 5. It is
    /// an XmlElement rather than an XmlAttribute because a complex value cannot be an XML
    /// attribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mount_fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement ("mount_fashion", Order=5)]
    public PBMsgMountFashion mount_fashion
    {
      get { return _mount_fashion; }
      set { _mount_fashion = value; }
    }
    /// <summary>
    /// Holds the raw data of any fields whose tags this class does not declare, filled during
    /// deserialization, so relaying a message keeps fields that this contract does not know about.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Called by protobuf-net rather than by application code, and implemented explicitly so it
    /// stays off the public surface. The shared helper creates the store only when createIfMissing
    /// is true, so an instance that never met an unknown field keeps the field null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request to level up one rune, identified by mount slot, bag type and rune index, together with
  /// a list of extra uint indexes in designer_index.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneLevelUpRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRuneLevelUpRequest")]
  public class PBMsgRuneLevelUpRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneLevelUpRequest() {}
    
    private int _mount_slotid;
    private int _bag_type;
    private uint _rune_index;
    /// <summary>
    /// Starts as an empty list so code can call Add without a null check. protobuf-net appends
    /// decoded items to whatever list is already there, so deserializing twice into the same
    /// instance yields the entries of both payloads.
    /// </summary>
    private global::System.Collections.Generic.List<uint> _designer_index = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// ZigZag maps 0, -1, 1, -2 to 0, 1, 2, 3 before varint encoding, so a small negative slot such
    /// as -1 takes one byte instead of the ten that two's-complement needs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    /// <summary>
    /// Same ZigZag encoding under tag 2; a bag_type of 0 is not written, so the receiver cannot
    /// tell 0 apart from an unset value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("bag_type")]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rune_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("rune_index")]
    public uint rune_index
    {
      get { return _rune_index; }
      set { _rune_index = value; }
    }
    /// <summary>
    /// A repeated field without IsPacked: each element is written as its own tag-4 varint, so three
    /// indexes cost three tag bytes plus their values, and an empty list writes nothing. A list has
    /// no DefaultValue attribute because there is no single value to skip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"designer_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement ("designer_index", Order=4)]
    public global::System.Collections.Generic.List<uint> designer_index
    {
      get { return _designer_index; }
      set { _designer_index = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying only a mount slot for a one-key level-up. A slot of 0 matches the
  /// DefaultValue and is therefore omitted, so the message with slot 0 encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneOneKeyLevelUpRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRuneOneKeyLevelUpRequest")]
  public class PBMsgRuneOneKeyLevelUpRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneOneKeyLevelUpRequest() {}
    
    private int _mount_slotid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to the one-key level-up, with a result code, a slot id and an exp value. All three ints
  /// use ZigZag, including ret_code, so a ret_code of -2 goes on the wire as varint 3, unlike the
  /// two's-complement ret_code of the fashion purchase reply.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneOneKeyLevelUpResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRuneOneKeyLevelUpResponse")]
  public class PBMsgRuneOneKeyLevelUpResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneOneKeyLevelUpResponse() {}
    
    private int _ret_code;
    private int _slot_id;
    private int _exp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("slot_id")]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }
    /// <summary>
    /// exp is a signed int with ZigZag encoding, so a negative amount stays small on the wire: -5
    /// becomes varint 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("exp")]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to a single rune level-up. Its formats are mixed: ret_code is two's-complement while
  /// mount_slotid is ZigZag, so the two fields give different bytes for the same negative number.
  /// rune_item carries the updated item as a nested message and is null when the field was absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneLevelUpResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRuneLevelUpResponse")]
  public class PBMsgRuneLevelUpResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneLevelUpResponse() {}
    
    /// <summary>
    /// Encoded as two's-complement varint under tag 1, unlike mount_slotid in the next field, which
    /// uses ZigZag.
    /// </summary>
    private int _ret_code;
    private int _mount_slotid;
    private uint _rune_slotid;
    private PBMsgItem _rune_item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rune_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("rune_slotid")]
    public uint rune_slotid
    {
      get { return _rune_slotid; }
      set { _rune_slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rune_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement ("rune_item", Order=4)]
    public PBMsgItem rune_item
    {
      get { return _rune_item; }
      set { _rune_item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a mount's changed fashion state: slot, fashion index, the nested fashion message and a
  /// show_index. Unlike the reply classes it has no result code. Its tag numbers are its own:
  /// mount_fashion is tag 3 here but tag 5 in the purchase reply.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgFashionChangeNotice")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgFashionChangeNotice")]
  public class PBMsgFashionChangeNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgFashionChangeNotice() {}
    
    private uint _mount_slotid;
    private uint _fashion_index;
    private PBMsgMountFashion _mount_fashion = null;
    /// <summary>
    /// Declared after mount_fashion but sent as tag 4. protobuf-net orders and matches fields by
    /// ProtoMember number, not by the order of declaration.
    /// </summary>
    private uint _show_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public uint mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashion_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("fashion_index")]
    public uint fashion_index
    {
      get { return _fashion_index; }
      set { _fashion_index = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mount_fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement ("mount_fashion", Order=3)]
    public PBMsgMountFashion mount_fashion
    {
      get { return _mount_fashion; }
      set { _mount_fashion = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"show_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("show_index")]
    public uint show_index
    {
      get { return _show_index; }
      set { _show_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One price entry: a time type, an amount and a price type, all unsigned varints that are
  /// skipped when zero. Numbering starts at tag 2 and no property uses tag 1, so a tag-1 field
  /// arriving on the wire ends up in the extension store instead of a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPrice")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPrice")]
  public class PBPrice : global::ProtoBuf.IExtensible
  {
    public PBPrice() {}
    
    private uint _timetype;
    private uint _price;
    private uint _pricetype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"timetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("timetype")]
    public uint timetype
    {
      get { return _timetype; }
      set { _timetype = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("price")]
    public uint price
    {
      get { return _price; }
      set { _price = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pricetype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("pricetype")]
    public uint pricetype
    {
      get { return _pricetype; }
      set { _pricetype = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Price options for one fashion index. The list may hold several PBPrice entries, for example
  /// one for each time type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOneFashionCfg")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBOneFashionCfg")]
  public class PBOneFashionCfg : global::ProtoBuf.IExtensible
  {
    public PBOneFashionCfg() {}
    
    private uint _fashionindex;
    /// <summary>
    /// Starts empty, and protobuf-net appends to it on read, so a fresh instance is needed to get
    /// only the prices of one payload.
    /// </summary>
    private global::System.Collections.Generic.List<PBPrice> _price = new global::System.Collections.Generic.List<PBPrice>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fashionindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("fashionindex")]
    public uint fashionindex
    {
      get { return _fashionindex; }
      set { _fashionindex = value; }
    }
    /// <summary>
    /// Each PBPrice is written as a separate length-prefixed block under tag 2, and the list keeps
    /// the order in which entries were written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement ("price", Order=2)]
    public global::System.Collections.Generic.List<PBPrice> price
    {
      get { return _price; }
      set { _price = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Groups the fashion entries of one mount sheet id: mount_sheetid under tag 1 plus a repeated
  /// list of PBOneFashionCfg under tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBFashionCfg")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBFashionCfg")]
  public class PBFashionCfg : global::ProtoBuf.IExtensible
  {
    public PBFashionCfg() {}
    
    private uint _mount_sheetid;
    /// <summary>
    /// Kept non-null from construction, so code can iterate it right away; if no tag-2 entries
    /// arrive it simply stays empty.
    /// </summary>
    private global::System.Collections.Generic.List<PBOneFashionCfg> _oneFashioncfg = new global::System.Collections.Generic.List<PBOneFashionCfg>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_sheetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_sheetid")]
    public uint mount_sheetid
    {
      get { return _mount_sheetid; }
      set { _mount_sheetid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"oneFashioncfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement ("oneFashioncfg", Order=2)]
    public global::System.Collections.Generic.List<PBOneFashionCfg> oneFashioncfg
    {
      get { return _oneFashioncfg; }
      set { _oneFashioncfg = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Root of the configuration tree. With 2 PBFashionCfg entries, each holding 3 PBOneFashionCfg
  /// entries with 2 PBPrice entries each, the tree holds 12 price entries. No lookup table is built
  /// here, so finding a price for a sheet id and fashion index means walking the nested lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBFashionCfgList")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBFashionCfgList")]
  public class PBFashionCfgList : global::ProtoBuf.IExtensible
  {
    public PBFashionCfgList() {}
    
    /// <summary>
    /// Empty by default; an empty list writes no bytes, so an empty PBFashionCfgList encodes to
    /// zero bytes.
    /// </summary>
    private global::System.Collections.Generic.List<PBFashionCfg> _fashionlist = new global::System.Collections.Generic.List<PBFashionCfg>();
    [global::ProtoBuf.ProtoMember(1, Name=@"fashionlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement ("fashionlist", Order=1)]
    public global::System.Collections.Generic.List<PBFashionCfg> fashionlist
    {
      get { return _fashionlist; }
      set { _fashionlist = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request to raise a rune's class, addressing it by mount slot as a ZigZag int and by rune slot
  /// as an unsigned varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneClassUpRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRuneClassUpRequest")]
  public class PBMsgRuneClassUpRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneClassUpRequest() {}
    
    private int _mount_slotid;
    private uint _rune_slotid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rune_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("rune_slotid")]
    public uint rune_slotid
    {
      get { return _rune_slotid; }
      set { _rune_slotid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to a class-up. It has the same tags, types and formats as PBMsgRuneLevelUpResponse, so
  /// the same bytes decode into either class and the message kind has to be known from outside the
  /// payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneClassUpResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRuneClassUpResponse")]
  public class PBMsgRuneClassUpResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneClassUpResponse() {}
    
    private int _ret_code;
    private int _mount_slotid;
    private uint _rune_slotid;
    /// <summary>
    /// Null until set or decoded, and a null value is not written under tag 4.
    /// </summary>
    private PBMsgItem _rune_item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rune_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("rune_slotid")]
    public uint rune_slotid
    {
      get { return _rune_slotid; }
      set { _rune_slotid = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rune_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement ("rune_item", Order=4)]
    public PBMsgItem rune_item
    {
      get { return _rune_item; }
      set { _rune_item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request to switch a mount's fashion. Both fields are ZigZag ints named with an idx suffix,
  /// unlike the uint fashion_index of the purchase reply, so values for this message must be sent
  /// in ZigZag form.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMountFashionExchangeRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgMountFashionExchangeRequest")]
  public class PBMsgMountFashionExchangeRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgMountFashionExchangeRequest() {}
    
    private int _mount_slotidx;
    private int _fashion_idx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_slotidx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotidx")]
    public int mount_slotidx
    {
      get { return _mount_slotidx; }
      set { _mount_slotidx = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashion_idx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("fashion_idx")]
    public int fashion_idx
    {
      get { return _fashion_idx; }
      set { _fashion_idx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply to a fashion exchange. It echoes the slot and fashion index as ZigZag ints and returns
  /// the resulting fashion state as a nested message under tag 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMountFashionExchangeResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgMountFashionExchangeResponse")]
  public class PBMsgMountFashionExchangeResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgMountFashionExchangeResponse() {}
    
    private int _ret_code;
    private int _mount_slotidx;
    private int _fashion_idx;
    private PBMsgMountFashion _mount_fashion = null;
    /// <summary>
    /// ZigZag here, so a ret_code of -1 is sent as the single byte 0x01, while the purchase reply's
    /// two's-complement ret_code would send -1 as ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_slotidx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotidx")]
    public int mount_slotidx
    {
      get { return _mount_slotidx; }
      set { _mount_slotidx = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fashion_idx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("fashion_idx")]
    public int fashion_idx
    {
      get { return _fashion_idx; }
      set { _fashion_idx = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mount_fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement ("mount_fashion", Order=4)]
    public PBMsgMountFashion mount_fashion
    {
      get { return _mount_fashion; }
      set { _mount_fashion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request to enchant one rune, identified by mount slot and rune slot, with an is_lock flag sent
  /// alongside.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneEnchantRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgRuneEnchantRequest")]
  public class PBMsgRuneEnchantRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneEnchantRequest() {}
    
    private bool _is_lock;
    private int _mount_slotid;
    private uint _rune_slotid;
    /// <summary>
    /// A bool in Default format is written as varint 1 for true. Since DefaultValue is false, a
    /// false flag is not written, and an absent field reads back as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute ("is_lock")]
    public bool is_lock
    {
      get { return _is_lock; }
      set { _is_lock = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute ("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    /// <summary>
    /// rune_slotid is unsigned and uses two's-complement varint encoding, while mount_slotid in the
    /// same message uses ZigZag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rune_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute ("rune_slotid")]
    public uint rune_slotid
    {
      get { return _rune_slotid; }
      set { _rune_slotid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
