/*
 * Notice with a single bool, is_win, at tag 1. False equals its default, so a false value is sent
 * as an empty message and decodes back to false.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerDungeonEndNotice")]
  [XmlType(TypeName="PBTowerDungeonEndNotice")]
  public class PBTowerDungeonEndNotice : IExtensible
  {
    /// <summary>
    /// Uses the bool default false. No explicit constructor is needed, since the implicit one
    /// serves both serializers.
    /// </summary>
    private bool _is_win;
    [ProtoMember(1, IsRequired = false, Name="is_win", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    [XmlAttribute("is_win")]
    public bool is_win
    {
      get { return this._is_win; }
      set { this._is_win = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
