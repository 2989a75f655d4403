/*
 * Defines a message that pairs an unsigned integer and a signed integer with an optional nested
 * PBMsgGroupSpawnNotice. Protobuf-net writes them under tags 1 to 3, and XmlSerializer writes them
 * as two attributes and one element.
 */
namespace ZentaRix {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNewGroupMonsterComeNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgNewGroupMonsterComeNotice")]
  public class PBMsgNewGroupMonsterComeNotice : global::ProtoBuf.IExtensible {
    private uint _dungeon_type;
    /// <summary>
    /// TwosComplement writes the uint as a plain unsigned varint. A value of zero equals the
    /// DefaultValue and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeon_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("dungeon_type")]
    public uint dungeon_type
    {
      get { return _dungeon_type; }
      set { _dungeon_type = value; }
    }

    /// <summary>
    /// Null means the nested message is absent: nothing is written for tag 2, and a reader keeps
    /// null, so consumers must check it before use.
    /// </summary>
    private PBMsgGroupSpawnNotice _pbNotice = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pbNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("pbNotice", Order = 2)]
    public PBMsgGroupSpawnNotice pbNotice
    {
      get { return _pbNotice; }
      set { _pbNotice = value; }
    }

    private int _tower_layer;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tower_layer", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("tower_layer")]
    public int tower_layer
    {
      get { return _tower_layer; }
      set { _tower_layer = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
