/*
 * Defines a protocol-buffer message with two optional integer fields, building_type under tag 1
 * and building_level under tag 2, which protobuf-net reads and writes and which also map to XML
 * attributes.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// A guild building level that a step requires.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBuildingCondition")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBBuildingCondition")]
  public class PBBuildingCondition : global::ProtoBuf.IExtensible
  {
    public PBBuildingCondition() {}

    private int _building_type = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint: a small non-negative value takes one byte, while a
    /// negative one takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"building_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("building_type")]
    public int building_type
    {
      get { return _building_type; }
      set { _building_type = value; }
    }

    private int _building_level = default(int);
    /// <summary>
    /// A level of 0 equals the DefaultValue, so protobuf-net leaves it off the wire, and a reader
    /// gets 0 back from the field's start value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"building_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("building_level")]
    public int building_level
    {
      get { return _building_level; }
      set { _building_level = value; }
    }

    /// <summary>
    /// Holds fields whose tags this class does not know, so a message that is read and written
    /// again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
