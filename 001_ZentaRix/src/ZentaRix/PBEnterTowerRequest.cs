/*
 * Carries a request to enter a tower at a given difficulty and layer, with an auto_next flag that
 * defaults to true.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBEnterTowerRequest")]
  [XmlType(TypeName="PBEnterTowerRequest")]
  public class PBEnterTowerRequest : IExtensible
  {
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    private int _layer;
    /// <summary>
    /// The initializer must stay equal to the DefaultValue(true) below. A true value is not
    /// written, and an absent field leaves this initializer in place, so a mismatch would turn an
    /// omitted true into false on decode.
    /// </summary>
    private bool _auto_next = true;
    [XmlAttribute("difficulty")]
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
    [ProtoMember(1, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
    public PBETowerDifficulty difficulty
    {
      get { return this._difficulty; }
      set { this._difficulty = value; }
    }
    [DefaultValue(default(int))]
    [XmlAttribute("layer")]
    [ProtoMember(2, IsRequired = false, Name="layer", DataFormat = DataFormat.ZigZag)]
    public int layer
    {
      get { return this._layer; }
      set { this._layer = value; }
    }
    [DefaultValue(true)]
    [ProtoMember(3, IsRequired = false, Name="auto_next", DataFormat = DataFormat.Default)]
    [XmlAttribute("auto_next")]
    public bool auto_next
    {
      get { return this._auto_next; }
      set { this._auto_next = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
