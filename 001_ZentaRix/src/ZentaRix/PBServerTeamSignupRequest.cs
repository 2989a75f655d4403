/*
 * Defines a request message of role_id, func_type and func_id, three unsigned integers encoded by
 * protobuf-net that can also be written as XML attributes.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerTeamSignupRequest")]
  [XmlType(TypeName = @"PBServerTeamSignupRequest")]
  public class PBServerTeamSignupRequest : IExtensible
  {
    /// <summary>
    /// protobuf-net and XmlSerializer call this empty public constructor before filling the members
    /// from input.
    /// </summary>
    public PBServerTeamSignupRequest() {}

    private uint _role_id = default(uint);
    [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"role_id")]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }

    private uint _func_type = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"func_type")]
    public uint func_type
    {
      get { return _func_type; }
      set { _func_type = value; }
    }

    private uint _func_id = default(uint);
    /// <summary>
    /// func_id on tag 3 is written as a varint, so a value like 300 takes two bytes, 0xAC 0x02,
    /// while 0 is omitted entirely.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"func_id")]
    public uint func_id
    {
      get { return _func_id; }
      set { _func_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
