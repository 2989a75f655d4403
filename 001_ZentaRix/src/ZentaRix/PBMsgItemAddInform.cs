/*
 * Defines a protobuf-net message that pairs an inventory number inv_type (tag 1) with a repeated
 * PBMsgInvSlot list (tag 2). The list has a public setter and starts empty, so a new object always
 * has a list to fill.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// Items added to one inventory (inv_type is a TInventory number), each with its slot data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemAddInform")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemAddInform")]
  public class PBMsgItemAddInform : global::ProtoBuf.IExtensible
  {
    public PBMsgItemAddInform() {}

    /// <summary>
    /// Varint after key 08. An inv_type of 0 is the DefaultValue and is not written, so a reader
    /// gets 0 either way.
    /// </summary>
    private int _inv_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inv_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("inv_type")]
    public int inv_type
    {
      get { return _inv_type; }
      set { _inv_type = value; }
    }

    /// <summary>
    /// Each slot is written under key 12 in list order. An empty list adds no bytes, leaving only
    /// inv_type on the wire.
    /// </summary>
    private List<PBMsgInvSlot> _item_list = new List<PBMsgInvSlot>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("item_list", Order=2)]
    public List<PBMsgInvSlot> item_list
    {
      get { return _item_list; }
      set { _item_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
