/*
 * Reply carrying a result code plus a difficulty and layer, at tags 1 to 3 in that order.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBEnterTowerResponse")]
  [XmlType(TypeName="PBEnterTowerResponse")]
  public class PBEnterTowerResponse : IExtensible
  {
    /// <summary>
    /// Explicit public parameterless constructor, which XmlSerializer needs and protobuf-net uses
    /// to create instances before filling fields.
    /// </summary>
    public PBEnterTowerResponse() {}

    /// <summary>
    /// Zero is both the default and an omitted value, so a receiver cannot tell a sent 0 from a
    /// missing field.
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
    /// <summary>
    /// Defaults to eTowerDifficulty_None both here and in DefaultValue, so None is never written
    /// and decodes back as None.
    /// </summary>
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    [ProtoMember(2, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
    [XmlAttribute("difficulty")]
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
    public PBETowerDifficulty difficulty
    {
      get { return this._difficulty; }
      set { this._difficulty = value; }
    }
    private int _layer;
    [ProtoMember(3, IsRequired = false, Name="layer", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("layer")]
    public int layer
    {
      get { return this._layer; }
      set { this._layer = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
