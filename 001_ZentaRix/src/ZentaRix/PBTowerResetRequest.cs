/*
 * Request carrying a single difficulty at tag 1.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerResetRequest")]
  [XmlType(TypeName="PBTowerResetRequest")]
  public class PBTowerResetRequest : IExtensible
  {
    /// <summary>
    /// The initializer matches DefaultValue, so None is never sent and an empty message decodes to
    /// None. Changing one without the other would make an omitted field decode to a different value
    /// than expected.
    /// </summary>
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
    [XmlAttribute("difficulty")]
    [ProtoMember(1, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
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
