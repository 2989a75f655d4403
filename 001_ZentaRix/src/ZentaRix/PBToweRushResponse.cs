/*
 * Reply with a result code (tag 1) and rush_cd (tag 2), both ZigZag-encoded ints that are omitted
 * from the wire when 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBToweRushResponse")]
  [XmlType(TypeName="PBToweRushResponse")]
  public class PBToweRushResponse : IExtensible
  {
    /// <summary>
    /// Public parameterless constructor used when either serializer builds an instance.
    /// </summary>
    public PBToweRushResponse() {}

    private int _ret_code;
    [XmlAttribute("ret_code")]
    [ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    public int ret_code
    {
      get { return this._ret_code; }
      set { this._ret_code = value; }
    }
    /// <summary>
    /// A negative rush_cd still encodes compactly because of ZigZag, e.g. -2 goes out as 3.
    /// </summary>
    private int _rush_cd;
    [ProtoMember(2, IsRequired = false, Name="rush_cd", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("rush_cd")]
    public int rush_cd
    {
      get { return this._rush_cd; }
      set { this._rush_cd = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
