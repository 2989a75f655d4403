/*
 * Holds leader_id, func_type and func_id as unsigned integers for protobuf-net and XML
 * serialization, with no behaviour beyond storage.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerTeamSetPurposeRequest")]
  [XmlType(TypeName = @"PBServerTeamSetPurposeRequest")]
  public class PBServerTeamSetPurposeRequest : IExtensible
  {
    public PBServerTeamSetPurposeRequest() {}

    private uint _leader_id = default(uint);
    /// <summary>
    /// leader_id takes tag 1, the tag that role_id uses in the sibling team requests. On the wire
    /// only the tag counts, so the member name can change freely but the tag cannot.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"leader_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"leader_id")]
    public uint leader_id
    {
      get { return _leader_id; }
      set { _leader_id = value; }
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
    /// <summary>
    /// Lets protobuf-net keep fields it does not recognise, so that they are written back out when
    /// this object is serialized again.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
