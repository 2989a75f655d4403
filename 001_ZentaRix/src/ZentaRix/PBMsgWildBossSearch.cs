/*
 * Defines wire contracts that protobuf-net encodes by tag and XmlSerializer maps by name. A
 * flag-and-identifier record is gathered into a list message, and one message has no fields, so
 * its type alone is its content. A request holding an enum value is paired with a return-code
 * response. The rest are a notice of five signed counters, plus rank and result records that each
 * hold a name with signed counters. The rank notice nests one record on its own and the rest in a
 * list, all as length-delimited sub-messages. Scalars equal to their DefaultValue are not written,
 * so zero, false, "" and absent decode alike.
 */
namespace ZentaRix {
  /// <summary>
  /// Pairs a flag with an unsigned integer. An entry holding false and 0 encodes to zero bytes but
  /// still occupies a slot when it sits inside a list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBIsSearchingWildBoss")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBIsSearchingWildBoss")]
  public class PBIsSearchingWildBoss : global::ProtoBuf.IExtensible {
    private bool _is_searching;
    /// <summary>
    /// Only true is written; false equals the DefaultValue and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_searching", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_searching")]
    public bool is_searching
    {
      get { return _is_searching; }
      set { _is_searching = value; }
    }

    private uint _sheet_id;
    /// <summary>
    /// Uses a plain unsigned varint; for example, 300 takes two bytes and 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgIsSearchingWildBossNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgIsSearchingWildBossNotice")]
  public class PBMsgIsSearchingWildBossNotice : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts empty, so the getter is not null after construction. Each entry is written as a
    /// separate tag-1 sub-message. Decoding adds entries in wire order, so merging into an existing
    /// instance appends to the list rather than replacing it.
    /// </summary>
    private global::System.Collections.Generic.List<PBIsSearchingWildBoss> _is_searching_list = new global::System.Collections.Generic.List<PBIsSearchingWildBoss>();
    [global::ProtoBuf.ProtoMember(1, Name=@"is_searching_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("is_searching_list", Order = 1)]
    public global::System.Collections.Generic.List<PBIsSearchingWildBoss> is_searching_list
    {
      get { return _is_searching_list; }
      // Assigning null here makes the getter return null, so code that adds to the list afterwards
      // would fail.
      set { _is_searching_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so an instance encodes to zero bytes unless extension data was stored; a
  /// receiver can tell it apart from other messages only by its type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPlayerTooLongNotAttackWildBossNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgPlayerTooLongNotAttackWildBossNotice")]
  public class PBMsgPlayerTooLongNotAttackWildBossNotice : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The extension store is the only state this class holds.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRespawnRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRespawnRequest")]
  public class PBMsgRespawnRequest : global::ProtoBuf.IExtensible {
    /// <summary>
    /// TwosComplement writes the enum's underlying integer as a varint. A value equal to
    /// enPBRespawnType_Pay matches the DefaultValue and is left off the wire, so a receiver must
    /// read an absent tag 1 as that value.
    /// </summary>
    private ZentaRix.PBRespawnType _respawn_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"respawn_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ZentaRix.PBRespawnType.enPBRespawnType_Pay)]
    [global::System.Xml.Serialization.XmlAttribute("respawn_type")]
    public ZentaRix.PBRespawnType respawn_type
    {
      get { return _respawn_type; }
      set { _respawn_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRespawnResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRespawnResponse")]
  public class PBMsgRespawnResponse : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A zero ret_code is not written, so a 0 sent on the wire and a missing tag look the same to
    /// the receiver.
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

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries five signed integers under tags 1 to 5, each ZigZag-encoded and each omitted when
  /// zero; a notice with all five at zero encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgStarRatingInfoNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgStarRatingInfoNotice")]
  public class PBMsgStarRatingInfoNotice : global::ProtoBuf.IExtensible {
    private int _star_idx;
    /// <summary>
    /// ZigZag doubles non-negative values before varint encoding, so 63 becomes 126 and fits in one
    /// byte, while 64 becomes 128 and needs two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"star_idx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("star_idx")]
    public int star_idx
    {
      get { return _star_idx; }
      set { _star_idx = value; }
    }

    private int _star_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("star_count")]
    public int star_count
    {
      get { return _star_count; }
      set { _star_count = value; }
    }

    private int _star_percent;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("star_percent")]
    public int star_percent
    {
      get { return _star_percent; }
      set { _star_percent = value; }
    }

    private int _star_tick;
    /// <summary>
    /// Because of ZigZag, a negative tick such as -1 costs one byte on the wire, rather than the
    /// ten a TwosComplement int32 varint would need.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star_tick", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("star_tick")]
    public int star_tick
    {
      get { return _star_tick; }
      set { _star_tick = value; }
    }

    private int _star_state;
    /// <summary>
    /// A plain int rather than an enum, so any value the sender sets is carried as is.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"star_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("star_state")]
    public int star_state
    {
      get { return _star_state; }
      set { _star_state = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds a name with two signed counters. PBMsgWorldBossResultItem uses the same three tags and
  /// names and adds tags 4 and 5. Bytes from a result item therefore decode here, with the extra
  /// tags kept in the extension store. Bytes from this class decode there with the extra counters
  /// left at 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWorldBossRankItem")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWorldBossRankItem")]
  public class PBMsgWorldBossRankItem : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An empty name is not written and decodes back as "".
    /// </summary>
    private string _item_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("item_name")]
    public string item_name
    {
      get { return _item_name; }
      set { _item_name = value; }
    }

    private int _item_damge;
    /// <summary>
    /// Both encodings take their names and tag from the attributes, so renaming the C# property
    /// leaves tag 2 and the item_damge XML name unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_damge", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_damge")]
    public int item_damge
    {
      get { return _item_damge; }
      set { _item_damge = value; }
    }

    private int _item_percent;
    /// <summary>
    /// An integer, so shares travel as whole numbers; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_percent")]
    public int item_percent
    {
      get { return _item_percent; }
      set { _item_percent = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWorldBossRankNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWorldBossRankNotice")]
  public class PBMsgWorldBossRankNotice : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Holds one entry under its own tag, apart from the list. Null sends nothing for tag 1, and
    /// the receiver sees null.
    /// </summary>
    private PBMsgWorldBossRankItem _rank_mine = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_mine", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("rank_mine", Order = 1)]
    public PBMsgWorldBossRankItem rank_mine
    {
      get { return _rank_mine; }
      set { _rank_mine = value; }
    }

    /// <summary>
    /// Entries go out in list order as repeated tag-2 sub-messages, so the receiver gets them in
    /// the sender's order; an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgWorldBossRankItem> _rank_item = new global::System.Collections.Generic.List<PBMsgWorldBossRankItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rank_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("rank_item", Order = 2)]
    public global::System.Collections.Generic.List<PBMsgWorldBossRankItem> rank_item
    {
      get { return _rank_item; }
      set { _rank_item = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Extends the rank item layout with tags 4 and 5 while keeping tags 1 to 3 identical. Both added
  /// counters are ZigZag-encoded and omitted at zero.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWorldBossResultItem")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWorldBossResultItem")]
  public class PBMsgWorldBossResultItem : global::ProtoBuf.IExtensible {
    private string _item_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("item_name")]
    public string item_name
    {
      get { return _item_name; }
      set { _item_name = value; }
    }

    private int _item_damge;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_damge", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_damge")]
    public int item_damge
    {
      get { return _item_damge; }
      set { _item_damge = value; }
    }

    private int _item_percent;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_percent")]
    public int item_percent
    {
      get { return _item_percent; }
      set { _item_percent = value; }
    }

    private int _item_money;
    /// <summary>
    /// A signed int like the other counters, so this field cannot hold a total above 2,147,483,647.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"item_money", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_money")]
    public int item_money
    {
      get { return _item_money; }
      set { _item_money = value; }
    }

    private int _item_exp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"item_exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_exp")]
    public int item_exp
    {
      get { return _item_exp; }
      set { _item_exp = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown tags kept here are written back out when the instance is re-encoded.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
