/*
 * Holds one battle record between two camps as a protobuf-net contract that XmlSerializer can also
 * write. The record has an id, two nested PBBattleCamp sides, start and end times, a winning camp
 * id, a uint named battle_on_gwid and one reward flag per side. The class has no logic: callers
 * fill the properties, and the serializer reads and writes them by tag number. Unknown tags met
 * while reading are kept in the extension object, so they are written back out on the next save.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBBattle")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBBattle")]
  public class PBBattle : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both sides start null, so a fresh PBBattle has no camps. Code that reads camp_a or camp_b
    /// must handle null, and a null camp is not written at all.
    /// </summary>
    private PBBattleCamp _camp_a = null;
    private PBBattleCamp _camp_b = null;
    private ulong _battle_id;
    /// <summary>
    /// start_time and end_time are separate uint fields, tags 4 and 5, and this class does not
    /// compare them.
    /// </summary>
    private uint _start_time;
    private uint _end_time;
    /// <summary>
    /// The winner is a signed int, unlike the unsigned times and ids around it.
    /// </summary>
    private int _win_camp_id;
    private uint _battle_on_gwid;
    private bool _give_reward_camp_a;
    private bool _give_reward_camp_b;
    private global::ProtoBuf.IExtension extensionObject;
    
    public PBBattle() {}
    
    /// <summary>
    /// protobuf-net calls this explicit interface member to store or fetch unknown fields. With
    /// createIfMissing false it returns the current store, which stays null until one is needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    /// <summary>
    /// Tags 1 to 9 are the wire identity of each field. Renaming a property leaves the binary form
    /// unchanged, but changing a tag stops earlier data from reading back. With IsRequired false
    /// and a DefaultValue of 0, a zero id is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="battle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("battle_id")]
    public ulong battle_id
    {
      get { return _battle_id; }
      set { _battle_id = value; }
    }
    /// <summary>
    /// Written as a length-delimited sub-message. XmlSerializer writes it as the second child
    /// element. Because Order is set on elements here, any further element member also needs an
    /// Order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="camp_a", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBBattleCamp))]
    [global::System.Xml.Serialization.XmlElement("camp_a", Order=2)]
    public PBBattleCamp camp_a
    {
      get { return _camp_a; }
      set { _camp_a = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="camp_b", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBBattleCamp))]
    [global::System.Xml.Serialization.XmlElement("camp_b", Order=3)]
    public PBBattleCamp camp_b
    {
      get { return _camp_b; }
      set { _camp_b = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("start_time")]
    public uint start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("end_time")]
    public uint end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    /// <summary>
    /// ZigZag keeps negative ids short: -1 is sent as 1 and 1 as 2 before varint encoding, where
    /// TwosComplement would spend ten bytes on -1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="win_camp_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("win_camp_id")]
    public int win_camp_id
    {
      get { return _win_camp_id; }
      set { _win_camp_id = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="battle_on_gwid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("battle_on_gwid")]
    public uint battle_on_gwid
    {
      get { return _battle_on_gwid; }
      set { _battle_on_gwid = value; }
    }
    /// <summary>
    /// Each side's flag is independent. false is the default and is left off the wire, so a reader
    /// that sees no field 8 gets false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="give_reward_camp_a", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("give_reward_camp_a")]
    public bool give_reward_camp_a
    {
      get { return _give_reward_camp_a; }
      set { _give_reward_camp_a = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="give_reward_camp_b", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("give_reward_camp_b")]
    public bool give_reward_camp_b
    {
      get { return _give_reward_camp_b; }
      set { _give_reward_camp_b = value; }
    }
  }
}
