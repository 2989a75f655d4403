/*
 * A config row for one guild blessing level with four optional fields: three varint ints and a
 * loot string. protobuf-net writes them under numbers 1 to 4, and XmlSerializer writes them as
 * attributes. Each field starts at its DefaultValue, either 0 or an empty string. A value equal to
 * that default is left out of the stream, so an unset row reads back with the same values.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// One guild blessing level (guild config): how often a member may bless a day, what it costs the
  /// member's own contribution and the loot it awards.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBless")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildBless")]
  public class PBGuildBless : global::ProtoBuf.IExtensible
  {
    public PBGuildBless() {}

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// This is field 2 of the row. As with the others, a count of 0 is not written and reads back
    /// as 0.
    /// </summary>
    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("count")]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }

    private int _cost_own_contri = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost_own_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_own_contri")]
    public int cost_own_contri
    {
      get { return _cost_own_contri; }
      set { _cost_own_contri = value; }
    }

    /// <summary>
    /// The loot is carried as a string and passed on as it stands; this class does not parse it.
    /// </summary>
    private string _award_loot = string.Empty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"award_loot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("award_loot")]
    public string award_loot
    {
      get { return _award_loot; }
      set { _award_loot = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
