/*
 * Defines a protobuf-net message for one move. Two int inventory numbers sit at tags 1 and 2, and
 * two PBMsgInvSlot sub-messages at tags 3 and 4. The ints default to 0 and are omitted then, while
 * the slots stay null until set and are written only when present. A receiver should treat a
 * missing slot as null and a missing inventory number as 0.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// An item moved between two slots, possibly of two inventories: the source slot's and the
  /// destination slot's new data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemMoveInform")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemMoveInform")]
  public class PBMsgItemMoveInform : global::ProtoBuf.IExtensible
  {
    public PBMsgItemMoveInform() {}

    /// <summary>
    /// Key byte 08. 0 is omitted on write, so a move from inventory 0 leaves this tag out.
    /// </summary>
    private int _src_inv_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"src_inv_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("src_inv_type")]
    public int src_inv_type
    {
      get { return _src_inv_type; }
      set { _src_inv_type = value; }
    }

    /// <summary>
    /// Key byte 10. It may equal src_inv_type, since nothing here requires the two inventories to
    /// differ.
    /// </summary>
    private int _dst_inv_type = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dst_inv_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("dst_inv_type")]
    public int dst_inv_type
    {
      get { return _dst_inv_type; }
      set { _dst_inv_type = value; }
    }

    /// <summary>
    /// Length-prefixed under key 1A. When null, tag 3 is skipped and a reader sees null.
    /// </summary>
    private PBMsgInvSlot _src_item = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"src_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("src_item", Order=3)]
    public PBMsgInvSlot src_item
    {
      get { return _src_item; }
      set { _src_item = value; }
    }

    /// <summary>
    /// Written under key 22 with XML element name dsc_item. It can be null independently of
    /// src_item.
    /// </summary>
    private PBMsgInvSlot _dsc_item = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dsc_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("dsc_item", Order=4)]
    public PBMsgInvSlot dsc_item
    {
      get { return _dsc_item; }
      set { _dsc_item = value; }
    }

    /// <summary>
    /// Keeps unknown-tag fields from a read so that writing the object again carries them along.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
