/*
 * Bundles a month-card state into five optional protobuf fields; the using directive lets
 * reward_list use the short List name. The booleans and the expiration are left off the wire when
 * false or 0, so a freshly constructed instance serializes to no bytes at all.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// The player's month card: whether it is active, when it expires (server seconds), whether
  /// today's gift is waiting, the gift items and whether the card is newly bought.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRoboletInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRoboletInfo")]
  public class PBMsgRoboletInfo : global::ProtoBuf.IExtensible
  {
    public PBMsgRoboletInfo() {}

    private bool _active = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("active")]
    public bool active
    {
      get { return _active; }
      set { _active = value; }
    }

    /// <summary>
    /// A uint varint, so any second count up to 4294967295 fits; 0 is never written and reads back
    /// as 0.
    /// </summary>
    private uint _expiration = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"expiration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("expiration")]
    public uint expiration
    {
      get { return _expiration; }
      set { _expiration = value; }
    }

    private bool _has_gift = default(bool);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"has_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("has_gift")]
    public bool has_gift
    {
      get { return _has_gift; }
      set { _has_gift = value; }
    }

    /// <summary>
    /// Unlike the other list-bearing messages here, this list has a setter, so a caller may swap in
    /// another instance. Whatever list the property holds at write time is what gets serialized,
    /// and deserialization fills the list already present.
    /// </summary>
    private List<PBMsgItemQuantity> _reward_list = new List<PBMsgItemQuantity>();
    [global::ProtoBuf.ProtoMember(4, Name=@"reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("reward_list", Order=4)]
    public List<PBMsgItemQuantity> reward_list
    {
      get { return _reward_list; }
      set { _reward_list = value; }
    }

    /// <summary>
    /// Tag 5 follows the list at tag 4, but protobuf accepts fields in any order when reading, so
    /// their order in the stream does not matter.
    /// </summary>
    private bool _is_new = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_new", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_new")]
    public bool is_new
    {
      get { return _is_new; }
      set { _is_new = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
