/*
 * Protocol Buffers and XML message holding one signed result code as field 1, with unknown fields
 * kept in an extension store.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = "PBMsgCancelSpecialBattleStatusResponse")]
  [XmlType(TypeName = "PBMsgCancelSpecialBattleStatusResponse")]
  public class PBMsgCancelSpecialBattleStatusResponse : IExtensible
  {
    private int _ret_code;
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// ZigZag keeps small negative codes short on the wire, so -1 encodes as 1 instead of ten
    /// bytes, and the default 0 is left out.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(0)]
    [XmlAttribute("ret_code")]
    public int ret_code
    {
      get
      {
        return this._ret_code;
      }
      set
      {
        this._ret_code = value;
      }
    }
  }
}
