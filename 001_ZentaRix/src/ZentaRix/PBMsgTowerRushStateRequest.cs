/*
 * An empty message: with no declared fields it encodes to zero bytes, unless unknown fields were
 * kept in the extension object on decode.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBMsgTowerRushStateRequest")]
  [XmlType(TypeName="PBMsgTowerRushStateRequest")]
  public class PBMsgTowerRushStateRequest : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
