/*
 * Client request that pairs a bag slot index with the wanted name. protobuf-net writes them under
 * tags 1 and 2, and neither is required on the wire.
 */
namespace ZentaRix
{
  /// <summary>
  /// Renames the player's character with the rename item at bag slot item_slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharNameChangeRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCharNameChangeRequest")]
  public class PBMsgCharNameChangeRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgCharNameChangeRequest() {}
    
    /// <summary>
    /// Written as a plain varint (TwosComplement), so a negative slot takes ten bytes. A slot of 0
    /// equals the DefaultValue and is left out, so the reader sees 0 either way.
    /// </summary>
    private int _item_slot;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_slot")]
    public int item_slot
    {
      get { return _item_slot; }
      set { _item_slot = value; }
    }
    /// <summary>
    /// Starts at the same value as its DefaultValue, so an unset name is not written and a missing
    /// field reads back as that starting value.
    /// </summary>
    private string _new_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("new_name")]
    public string new_name
    {
      get { return _new_name; }
      set { _new_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
