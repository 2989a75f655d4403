/*
 * Defines a message of three unsigned integers that protobuf-net encodes by tag and XmlSerializer
 * writes as attributes. Each value is a plain field behind a property with no checks, so any uint
 * is accepted.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerFetchTargetTeamRequest")]
  [XmlType(TypeName = @"PBServerFetchTargetTeamRequest")]
  public class PBServerFetchTargetTeamRequest : IExtensible
  {
    public PBServerFetchTargetTeamRequest() {}

    private uint _role_id = default(uint);
    /// <summary>
    /// Tag 1 is what identifies role_id on the wire, so renumbering it breaks decoding by peers
    /// that expect tag 1. A value of 0 equals the declared default and is left out of the output.
    /// </summary>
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
