/*
 * Empty message with no declared fields, so it encodes to zero bytes unless decoded unknown fields
 * are kept in the extension object.
 */
using System;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerInfoRequest")]
  [XmlType(TypeName="PBTowerInfoRequest")]
  public class PBTowerInfoRequest : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
