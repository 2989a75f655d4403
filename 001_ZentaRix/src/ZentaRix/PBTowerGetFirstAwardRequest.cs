/*
 * Request holding a layer at tag 1 and a difficulty at tag 2.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerGetFirstAwardRequest")]
  [XmlType(TypeName="PBTowerGetFirstAwardRequest")]
  public class PBTowerGetFirstAwardRequest : IExtensible
  {
    /// <summary>
    /// Fields are declared in the opposite order to their tags. Only the ProtoMember numbers decide
    /// wire order, here layer then difficulty, which is the reverse of PBEnterTowerRequest.
    /// </summary>
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    private int _layer;
    [ProtoMember(1, IsRequired = false, Name="layer", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("layer")]
    public int layer
    {
      get { return this._layer; }
      set { this._layer = value; }
    }
    /// <summary>
    /// None is both the initializer and the DefaultValue, so it is omitted and restored as None.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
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
