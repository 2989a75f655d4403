/*
 * Defines a protobuf-net message that bundles two PBMsgInvGrid sub-messages (tags 1 and 4) with
 * three repeated PBMsgInvSlot lists (tags 2, 3 and 5). Unlike the read-only lists elsewhere, these
 * lists have public setters, so a caller can swap in a whole list. Their initializers keep them
 * non-null on a freshly built object, and the grids stay null until assigned.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// The player's whole inventory: bag grid and items, worn equipment, rune grid and runes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgInvInfoInform")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgInvInfoInform")]
  public class PBMsgInvInfoInform : global::ProtoBuf.IExtensible
  {
    public PBMsgInvInfoInform() {}

    /// <summary>
    /// Null unless set. Tag 1 is written only when present, so a reader must check bag_gird for
    /// null before use.
    /// </summary>
    private PBMsgInvGrid _bag_gird = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bag_gird", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("bag_gird", Order=1)]
    public PBMsgInvGrid bag_gird
    {
      get { return _bag_gird; }
      set { _bag_gird = value; }
    }

    /// <summary>
    /// Has a public setter, so replacing the list changes which slots go out. Each slot is its own
    /// entry under key 12.
    /// </summary>
    private List<PBMsgInvSlot> _bag = new List<PBMsgInvSlot>();
    [global::ProtoBuf.ProtoMember(2, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("bag", Order=2)]
    public List<PBMsgInvSlot> bag
    {
      get { return _bag; }
      set { _bag = value; }
    }

    /// <summary>
    /// Repeated under tag 3 (key 1A). It is independent of bag, and each list is written in its own
    /// order.
    /// </summary>
    private List<PBMsgInvSlot> _equip = new List<PBMsgInvSlot>();
    [global::ProtoBuf.ProtoMember(3, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("equip", Order=3)]
    public List<PBMsgInvSlot> equip
    {
      get { return _equip; }
      set { _equip = value; }
    }

    /// <summary>
    /// Null by default, like bag_gird. It goes under tag 4 only when assigned.
    /// </summary>
    private PBMsgInvGrid _rune_grid = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rune_grid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("rune_grid", Order=4)]
    public PBMsgInvGrid rune_grid
    {
      get { return _rune_grid; }
      set { _rune_grid = value; }
    }

    /// <summary>
    /// Repeated under key 2A. The XML element Order 5 matches the proto tag.
    /// </summary>
    private List<PBMsgInvSlot> _rune_bag = new List<PBMsgInvSlot>();
    [global::ProtoBuf.ProtoMember(5, Name=@"rune_bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("rune_bag", Order=5)]
    public List<PBMsgInvSlot> rune_bag
    {
      get { return _rune_bag; }
      set { _rune_bag = value; }
    }

    /// <summary>
    /// Stores fields with unknown tags met while reading, so a round trip keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
