/*
 * Reply holding only a ZigZag result code at tag 1, omitted when 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerResetResponse")]
  [XmlType(TypeName="PBTowerResetResponse")]
  public class PBTowerResetResponse : IExtensible
  {
    public PBTowerResetResponse() {}

    /// <summary>
    /// Since 0 is not written, a reply with code 0 is an empty message. A negative code such as -3
    /// goes out as 5 under ZigZag.
    /// </summary>
    private int _ret_code;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = DataFormat.ZigZag)]
    [XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return this._ret_code; }
      set { this._ret_code = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
