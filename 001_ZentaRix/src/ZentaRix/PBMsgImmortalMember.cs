namespace ZentaRix
{
  /// <summary>
  /// One member of the immortal group: the member info reads its player id and title; fields
  /// the client does not declare are kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgImmortalMember")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgImmortalMember")]
  public class PBMsgImmortalMember : global::ProtoBuf.IExtensible
  {
    public PBMsgImmortalMember() {}
    
    // The member's player id and guild title (numbered as PBEGuildMemberPost). No data gives
    // these fields' tags: they are numbered 1 and 2 here.
    private ulong _player_id = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("player_id")]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private uint _title = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("title")]
    public uint title
    {
      get { return _title; }
      set { _title = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
