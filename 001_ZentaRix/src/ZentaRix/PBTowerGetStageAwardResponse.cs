/*
 * Reply with a result code, a difficulty and a repeated bool list stage_award at tags 1 to 3, the
 * same shape as PBTowerGetFirstAwardResponse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerGetStageAwardResponse")]
  [XmlType(TypeName="PBTowerGetStageAwardResponse")]
  public class PBTowerGetStageAwardResponse : IExtensible
  {
    public PBTowerGetStageAwardResponse() {}

    /// <summary>
    /// A ret_code of 0 is omitted, so a reply with code 0, None difficulty and no flags encodes to
    /// zero bytes.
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
    private PBETowerDifficulty _difficulty = PBETowerDifficulty.eTowerDifficulty_None;
    [DefaultValue(PBETowerDifficulty.eTowerDifficulty_None)]
    [XmlAttribute("difficulty")]
    [ProtoMember(2, IsRequired = false, Name="difficulty", DataFormat = DataFormat.TwosComplement)]
    public PBETowerDifficulty difficulty
    {
      get { return this._difficulty; }
      set { this._difficulty = value; }
    }
    /// <summary>
    /// Each flag is its own tag-3 entry, two bytes apiece since the list is not packed. An empty
    /// list writes nothing and decodes to this initial empty list.
    /// </summary>
    private List<bool> _stage_award = new List<bool>();
    [ProtoMember(3, Name="stage_award", DataFormat = DataFormat.Default)]
    [XmlElement("stage_award", Order = 3)]
    public List<bool> stage_award
    {
      get { return this._stage_award; }
      set { this._stage_award = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
