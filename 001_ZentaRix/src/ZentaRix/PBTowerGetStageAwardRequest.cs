/*
 * Request with a layer at tag 1 and a difficulty at tag 2, the same tag layout as
 * PBTowerGetFirstAwardRequest.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerGetStageAwardRequest")]
  [XmlType(TypeName="PBTowerGetStageAwardRequest")]
  public class PBTowerGetStageAwardRequest : IExtensible
  {
    /// <summary>
    /// Declared before _layer but written second, since protobuf-net orders fields by tag number,
    /// not by declaration.
    /// </summary>
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    private int _layer;
    /// <summary>
    /// Layer 0 equals the default, so it is left off the wire and reads back as 0.
    /// </summary>
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name="layer", DataFormat = DataFormat.ZigZag)]
    [XmlAttribute("layer")]
    public int layer
    {
      get { return this._layer; }
      set { this._layer = value; }
    }
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
    [ProtoMember(2, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
    [XmlAttribute("difficulty")]
    public PBETowerDifficulty difficulty
    {
      get { return this._difficulty; }
      set { this._difficulty = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
