/*
 * Defines a damage record and three messages built around it. The record holds a name, an integer
 * damage and a float share. One message carries a list of these records, one carries a single
 * record, and one carries only a flag. Records travel as length-delimited sub-messages, so the
 * list and single-record messages encode each entry the same way. Scalars equal to their
 * DefaultValue are left off the wire, and each class keeps unknown tags in its own extension
 * store.
 */
namespace ZentaRix {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPlayerWildBossDmgInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBPlayerWildBossDmgInfo")]
  public class PBPlayerWildBossDmgInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// An empty name equals the DefaultValue and is not written, so an empty name and an absent one
    /// both decode as "".
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("name")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private int _damage;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("damage")]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }

    private float _dmg_percent;
    /// <summary>
    /// FixedSize stores the float in four bytes whatever its value, unlike the varint used for
    /// damage. A share of 0.0 is skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dmg_percent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::System.Xml.Serialization.XmlAttribute("dmg_percent")]
    public float dmg_percent
    {
      get { return _dmg_percent; }
      set { _dmg_percent = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWildDungeonPlayerBossDmgRankNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWildDungeonPlayerBossDmgRankNotice")]
  public class PBMsgWildDungeonPlayerBossDmgRankNotice : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts as an empty list, so the getter returns a usable list until the setter assigns null.
    /// Each entry is written as its own tag-1 sub-message, an empty list writes nothing, and
    /// decoded entries are added in wire order.
    /// </summary>
    private global::System.Collections.Generic.List<ZentaRix.PBPlayerWildBossDmgInfo> _player_wildbossdmg_list = new global::System.Collections.Generic.List<ZentaRix.PBPlayerWildBossDmgInfo>();
    /// <summary>
    /// With no IsRequired or DefaultValue, this is a repeated field. XmlSerializer writes each
    /// entry as a sibling player_wildbossdmg_list element with no enclosing wrapper.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"player_wildbossdmg_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("player_wildbossdmg_list", Order = 1)]
    public global::System.Collections.Generic.List<ZentaRix.PBPlayerWildBossDmgInfo> player_wildbossdmg_list
    {
      get { return _player_wildbossdmg_list; }
      set { _player_wildbossdmg_list = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWildDungeonPlayerBossDmgNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWildDungeonPlayerBossDmgNotice")]
  public class PBMsgWildDungeonPlayerBossDmgNotice : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A null record writes nothing for tag 1, and the receiver keeps null, so check it before
    /// reading its fields.
    /// </summary>
    private PBPlayerWildBossDmgInfo _player_dmg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_dmg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("player_dmg", Order = 1)]
    public PBPlayerWildBossDmgInfo player_dmg
    {
      get { return _player_dmg; }
      set { _player_dmg = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDisPlayWildDungeonBossDmgTableNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDisPlayWildDungeonBossDmgTableNotice")]
  public class PBMsgDisPlayWildDungeonBossDmgTableNotice : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Only true is written, because false equals the DefaultValue. A message holding false
    /// therefore encodes to zero bytes and cannot be told apart from an empty one.
    /// </summary>
    private bool _is_display;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_display", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_display")]
    public bool is_display
    {
      get { return _is_display; }
      set { _is_display = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
