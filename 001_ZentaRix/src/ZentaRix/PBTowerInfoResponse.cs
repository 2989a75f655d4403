/*
 * Reply wrapping one PBClimbTowerInfos at tag 1 as a nested length-delimited message.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerInfoResponse")]
  [XmlType(TypeName="PBTowerInfoResponse")]
  public class PBTowerInfoResponse : IExtensible
  {
    public PBTowerInfoResponse() {}

    /// <summary>
    /// DefaultValue(null) with no initializer: when tower_info is absent on the wire it stays null,
    /// so readers must check it before use.
    /// </summary>
    private PBClimbTowerInfos _tower_info;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name="tower_info", DataFormat = DataFormat.Default)]
    [XmlElement("tower_info", Order = 1)]
    public PBClimbTowerInfos tower_info
    {
      get { return this._tower_info; }
      set { this._tower_info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
