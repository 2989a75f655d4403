/*
 * Defines a protocol-buffer message for one building level, with integer fields under tags 1 and 2
 * and a string under tag 3. protobuf-net reads and writes it, and the same properties map to XML
 * attributes.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// One level of a guild building: what upgrading to it costs the guild's contribution and its text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBuildingLevelInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBBuildingLevelInfo")]
  public class PBBuildingLevelInfo : global::ProtoBuf.IExtensible
  {
    public PBBuildingLevelInfo() {}

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// DefaultValue 0 matches the field's start value, so protobuf-net leaves a zero cost off the
    /// wire and a reader that finds no tag 2 still sees 0.
    /// </summary>
    private int _cost_guild_contri = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_guild_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_guild_contri")]
    public int cost_guild_contri
    {
      get { return _cost_guild_contri; }
      set { _cost_guild_contri = value; }
    }

    /// <summary>
    /// The string starts as empty rather than null, so an unset desc reads as empty and, since it
    /// equals the DefaultValue, is not written.
    /// </summary>
    private string _desc = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("desc")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }

    /// <summary>
    /// Tags this class does not know are kept here and written back out when the message is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
