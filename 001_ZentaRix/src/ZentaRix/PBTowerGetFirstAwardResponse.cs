/*
 * Reply with a result code, a difficulty and a repeated bool list first_award, at tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerGetFirstAwardResponse")]
  [XmlType(TypeName="PBTowerGetFirstAwardResponse")]
  public class PBTowerGetFirstAwardResponse : IExtensible
  {
    /// <summary>
    /// Parameterless constructor for XmlSerializer and for protobuf-net instance creation.
    /// </summary>
    public PBTowerGetFirstAwardResponse() {}

    private int _ret_code;
    [ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return this._ret_code; }
      set { this._ret_code = value; }
    }
    /// <summary>
    /// Difficulty uses plain varint, and None is never written.
    /// </summary>
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    [ProtoMember(2, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
    [XmlAttribute("difficulty")]
    public PBETowerDifficulty difficulty
    {
      get { return this._difficulty; }
      set { this._difficulty = value; }
    }
    /// <summary>
    /// Not packed (DataFormat.Default without IsPacked), so each bool costs a tag byte plus a value
    /// byte: a list of 10 flags takes 20 bytes. No index travels with an entry, so meaning rests on
    /// list position alone.
    /// </summary>
    private List<bool> _first_award = new List<bool>();
    [XmlElement("first_award", Order = 3)]
    [ProtoMember(3, Name="first_award", DataFormat = DataFormat.Default)]
    public List<bool> first_award
    {
      get { return this._first_award; }
      set { this._first_award = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
