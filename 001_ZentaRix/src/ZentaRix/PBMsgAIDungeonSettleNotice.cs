/*
 * Defines one protobuf-net message of three signed integers, which protobuf-net encodes by the
 * tags and XmlSerializer maps by the names given in the attributes. Each value is ZigZag-encoded
 * and is left off the wire when it equals its default of zero.
 */
namespace ZentaRix {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgAIDungeonSettleNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgAIDungeonSettleNotice")]
  public class PBMsgAIDungeonSettleNotice : global::ProtoBuf.IExtensible {
    private int _ins_number;
    /// <summary>
    /// ZigZag maps signed values to unsigned ones before varint encoding, so -1 becomes 1 and 1
    /// becomes 2, and small negative numbers fit in one byte. Peers read the value by tag 1, so
    /// that number must not change.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ins_number")]
    public int ins_number
    {
      get { return _ins_number; }
      set { _ins_number = value; }
    }

    private int _settle_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"settle_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("settle_id")]
    public int settle_id
    {
      get { return _settle_id; }
      set { _settle_id = value; }
    }

    private int _settle_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"settle_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("settle_count")]
    public int settle_count
    {
      get { return _settle_count; }
      set { _settle_count = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps fields whose tags this class does not declare, so they survive a decode and re-encode.
    /// The store is created only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
