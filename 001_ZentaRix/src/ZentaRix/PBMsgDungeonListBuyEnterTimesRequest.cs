/*
 * Client request carrying one unsigned sheet id under tag 1, for buying more dungeon entries.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to buy more entries to a dungeon of the list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDungeonListBuyEnterTimesRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDungeonListBuyEnterTimesRequest")]
  public class PBMsgDungeonListBuyEnterTimesRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgDungeonListBuyEnterTimesRequest() {}
    
    /// <summary>
    /// An unsigned varint. 0 equals DefaultValue and is dropped, so a request for sheet 0
    /// serializes to no bytes and still decodes to 0.
    /// </summary>
    private uint _sheet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
}
