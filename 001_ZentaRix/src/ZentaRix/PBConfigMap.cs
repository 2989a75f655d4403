/*
 * Defines the map settings root as a protobuf-net and XmlSerializer contract: one int plus two
 * repeated lists of nested messages, with undeclared tags kept in an extension object so a round
 * trip preserves them.
 */
namespace ZentaRix {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigMap")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBConfigMap")]
  public partial class PBConfigMap : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Default 9, omitted on write. A reader that finds no tag 1 gets 9 from the initializer.
    /// </summary>
    private int _newbie_map = (int)9;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newbie_map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)9)]
    [global::System.Xml.Serialization.XmlAttributeAttribute("newbie_map")]
    public int newbie_map {
      get { return _newbie_map; }
      set { _newbie_map = value; }
    }
    private System.Collections.Generic.List<ZentaRix.PBGameMapConfig> _map = new System.Collections.Generic.List<ZentaRix.PBGameMapConfig>();
    /// <summary>
    /// Tags here are 1, 10 and 12. Unused numbers in between may be assigned later, but 10 and 12
    /// must stay bound to these lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"map", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("map", Order = 10)]
    public System.Collections.Generic.List<ZentaRix.PBGameMapConfig> map {
      get { return _map; }
      set { _map = value; }
    }

    private System.Collections.Generic.List<ZentaRix.PBSeceneUIControl> _ui_control = new System.Collections.Generic.List<ZentaRix.PBSeceneUIControl>();
    [global::ProtoBuf.ProtoMember(12, Name=@"ui_control", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("ui_control", Order = 12)]
    public System.Collections.Generic.List<ZentaRix.PBSeceneUIControl> ui_control {
      get { return _ui_control; }
      set { _ui_control = value; }
    }
    /// <summary>
    /// Collects tags this class does not declare, including any in the unused gaps, so they survive
    /// re-writing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
