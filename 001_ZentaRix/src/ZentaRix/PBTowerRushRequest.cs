/*
 * Request with a difficulty at tag 1 and max_rush_layer at tag 2.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerRushRequest")]
  [XmlType(TypeName="PBTowerRushRequest")]
  public class PBTowerRushRequest : IExtensible
  {
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    /// <summary>
    /// ZigZag-encoded and omitted when 0, so a request with 0 carries only the difficulty, or
    /// nothing at all if that is None too.
    /// </summary>
    private int _max_rush_layer;
    /// <summary>
    /// Difficulty uses plain varint encoding. Tag 1 here matches PBTowerResetRequest but not the
    /// award requests, where layer holds tag 1.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
    [XmlAttribute("difficulty")]
    public PBETowerDifficulty difficulty
    {
      get { return this._difficulty; }
      set { this._difficulty = value; }
    }
    [ProtoMember(2, IsRequired = false, Name="max_rush_layer", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("max_rush_layer")]
    public int max_rush_layer
    {
      get { return this._max_rush_layer; }
      set { this._max_rush_layer = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
