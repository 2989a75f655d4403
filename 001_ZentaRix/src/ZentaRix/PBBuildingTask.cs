/*
 * Defines a protocol-buffer message for a building: an integer type, four strings, and a repeated
 * list of PBBuildingLevelInfo messages under tag 6. The scalar fields start at 0 or at an empty
 * string, matching their DefaultValue, so protobuf-net leaves unset ones off the wire. The list is
 * the only nested data.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// A guild building (guild config): its type, name, icon and text, and its levels.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBuildingTask")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBBuildingTask")]
  public class PBBuildingTask : global::ProtoBuf.IExtensible
  {
    public PBBuildingTask() {}

    private int _type = default(int);
    /// <summary>
    /// Fields are identified on the wire by their tag numbers, not by property names, so changing a
    /// number breaks reading messages written with the old one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("type")]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private string _name = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("name")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _icon_atlas = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon_atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("icon_atlas")]
    public string icon_atlas
    {
      get { return _icon_atlas; }
      set { _icon_atlas = value; }
    }

    private string _icon = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("icon")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private string _desc = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("desc")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }

    /// <summary>
    /// Each PBBuildingLevelInfo is written as its own tag-6 entry, and an empty list writes
    /// nothing. The list starts non-null, so callers can add to it directly; reading into an
    /// existing instance appends to the entries it already holds.
    /// </summary>
    private List<PBBuildingLevelInfo> _level_info = new List<PBBuildingLevelInfo>();
    [global::ProtoBuf.ProtoMember(6, Name=@"level_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("level_info", Order=6)]
    public List<PBBuildingLevelInfo> level_info
    {
      get { return _level_info; }
      set { _level_info = value; }
    }

    /// <summary>
    /// Keeps fields with unknown tags so they survive being read and written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
