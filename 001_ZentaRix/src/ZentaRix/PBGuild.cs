/*
 * Guild features are defined here as protobuf-net message contracts: boss state, creation,
 * applying and quick joining, applicant review, members, levelling up, quitting, kicking,
 * disbanding, editing, detail and search. Each class only holds data. Its properties carry
 * protobuf field tags, which protobuf-net uses to read and write them, and XML names, which
 * XmlSerializer uses. Messages nest: PBGuildBoss holds PBGuildBossInfo items, and several messages
 * carry PBGuildSummary, PBGuildApplicant or PBGuildMember values. Every class implements
 * IExtensible, so fields whose tags no property claims are kept rather than dropped. A caller
 * fills a request, a serializer encodes it, and the receiver decodes the bytes into the class with
 * the matching contract name.
 */
#pragma warning disable 1591, 0612, 3021
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace ZentaRix {
    
  /// <summary>
  /// A wrapper whose only content is a repeated list of boss entries under tag 1. The ProtoContract
  /// name, not the C# class name, is what both sides must agree on, so renaming the class alone
  /// does not change the contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBoss")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildBoss")]
  public class PBGuildBoss : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The public parameterless constructor lets protobuf-net and XmlSerializer create an empty
    /// instance before filling its properties from the input.
    /// </summary>
    public PBGuildBoss() {}
    
    /// <summary>
    /// The list starts empty rather than null, so callers can Add straight away. A message with no
    /// entries writes nothing for tag 1 and reads back as an empty list, not null. Deserializing
    /// onto an instance that already holds items appends the decoded items, because protobuf-net
    /// reuses the existing list by default.
    /// </summary>
    private global::System.Collections.Generic.List<PBGuildBossInfo> _info = new global::System.Collections.Generic.List<PBGuildBossInfo>();
    /// <summary>
    /// Each PBGuildBossInfo is written as its own length-delimited sub-message under tag 1, one tag
    /// per item, and the items keep their order. Three bosses therefore produce three tag-1
    /// entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("info", Order = 1)]
    public global::System.Collections.Generic.List<PBGuildBossInfo> info
    {
      get { return _info; }
      set { _info = value; }
    }

    /// <summary>
    /// Holds fields read from the wire whose tag numbers match no property, so they are written
    /// back out when this instance is serialized again. It stays null until protobuf-net or a
    /// caller asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Hands the stored extension to protobuf-net's Extensible helper. With createIfMissing false
    /// it can return null without allocating, and with true it creates the holder on first use and
    /// keeps it in the field by reference.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One boss entry. Its scalar fields are optional on the wire, and each is written only when it
  /// differs from the declared default, so a fresh instance with nothing set encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBossInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildBossInfo")]
  public class PBGuildBossInfo : global::ProtoBuf.IExtensible
  {
    public PBGuildBossInfo() {}
    
    /// <summary>
    /// An empty string is the default, so an empty sheet name is not written and reads back as
    /// empty. Any non-empty value is sent as a length-delimited UTF-8 string under tag 1.
    /// </summary>
    private string _dungeon_sheet = string.Empty;
    [global::System.Xml.Serialization.XmlAttribute("dungeon_sheet")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeon_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dungeon_sheet
    {
      get { return _dungeon_sheet; }
      set { _dungeon_sheet = value; }
    }

    /// <summary>
    /// Zero is both the initializer and the declared default, so a count of 0 is omitted on the
    /// wire and an absent tag reads back as 0.
    /// </summary>
    private int _open_count = default(int);
    /// <summary>
    /// ZigZag encoding maps signed values to small unsigned ones before the varint is written: 0
    /// becomes 0, -1 becomes 1, 1 becomes 2 and -3 becomes 5. A negative count therefore still fits
    /// in one byte instead of the ten bytes a plain negative varint takes. Both sides must use
    /// ZigZag for tag 2, or values decode doubled or garbled.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("open_count")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int open_count
    {
      get { return _open_count; }
      set { _open_count = value; }
    }

    /// <summary>
    /// The entity id is an unsigned 64-bit varint. Values below 128 take one byte and the largest
    /// ids take ten. Zero is the default and is not sent, so a receiver cannot tell a zero id from
    /// one that was never set.
    /// </summary>
    private ulong _dungeon_entity = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("dungeon_entity")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dungeon_entity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong dungeon_entity
    {
      get { return _dungeon_entity; }
      set { _dungeon_entity = value; }
    }

    /// <summary>
    /// An absent tag 5 reads back as eGuildBoss_Close, because the initializer and DefaultValue
    /// agree. That value is never written, so a sender and receiver with different defaults would
    /// read an omitted status differently.
    /// </summary>
    private PBEGuildBossStatus _boss_status = PBEGuildBossStatus.eGuildBoss_Close;
    [global::System.Xml.Serialization.XmlAttribute("boss_status")]
    [global::System.ComponentModel.DefaultValue(PBEGuildBossStatus.eGuildBoss_Close)]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"boss_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PBEGuildBossStatus boss_status
    {
      get { return _boss_status; }
      set { _boss_status = value; }
    }

    /// <summary>
    /// Uses tag 4 even though it is declared after the tag-5 status. protobuf-net orders and
    /// matches fields by tag number, not by declaration order, so moving or renumbering these
    /// properties would break existing data. Like open_count it is ZigZag-encoded and omitted when
    /// 0.
    /// </summary>
    private int _kill_min = default(int);
    [global::System.Xml.Serialization.XmlAttribute("kill_min")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"kill_min", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int kill_min
    {
      get { return _kill_min; }
      set { _kill_min = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A contract with no fields of its own. An instance with no extension data serializes to zero
  /// bytes, so receiving it carries meaning only through the channel or message type it arrives on.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBattle")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildBattle")]
  public class PBGuildBattle : global::ProtoBuf.IExtensible
  {
    public PBGuildBattle() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会创建
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildCreateRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildCreateRequest")]
  public class PBGuildCreateRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Sends the proposed guild description together with the currency used to pay for creation.
    /// </summary>
    public PBGuildCreateRequest() {}
    
    /// <summary>
    /// Null by default, and a null sub-message is never written, so a receiver must check for null
    /// before reading guild_info. When present, the whole PBGuildSummary is nested as one
    /// length-delimited field under tag 1.
    /// </summary>
    private PBGuildSummary _guild_info = null;
    [global::System.Xml.Serialization.XmlElement("guild_info", Order = 1)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary guild_info
    {
      get { return _guild_info; }
      set { _guild_info = value; }
    }

    /// <summary>
    /// The default currency is eCT_BlueDiamond, and a request paying with it sends no tag 2 at all.
    /// The receiver's initializer restores eCT_BlueDiamond, so the omission only works because both
    /// sides declare the same default.
    /// </summary>
    private PBCurrencyType _cost_type = PBCurrencyType.eCT_BlueDiamond;
    [global::System.Xml.Serialization.XmlAttribute("cost_type")]
    [global::System.ComponentModel.DefaultValue(PBCurrencyType.eCT_BlueDiamond)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PBCurrencyType cost_type
    {
      get { return _cost_type; }
      set { _cost_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会创建
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildCreateResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildCreateResponse")]
  public class PBGuildCreateResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries the guild summary back after a create request. It is null when the sender left it
    /// unset, so callers must check it before use.
    /// </summary>
    public PBGuildCreateResponse() {}
    
    private PBGuildSummary _guild_info = null;
    [global::System.Xml.Serialization.XmlElement("guild_info", Order = 1)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary guild_info
    {
      get { return _guild_info; }
      set { _guild_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 通知帮派ID
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildIdInform")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildIdInform")]
  public class PBGuildIdInform : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tells a client its guild id, with an optional full summary and the client's own character
    /// id. Nothing in the class ties guild_id to the id inside guild_info; keeping them consistent
    /// is up to the sender.
    /// </summary>
    public PBGuildIdInform() {}
    
    /// <summary>
    /// A guild id of 0 is the default and is not written, so 0 and an absent field decode the same
    /// way.
    /// </summary>
    private ulong _guild_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }

    /// <summary>
    /// Tag 2 is optional and null by default. Receivers that rely only on guild_id can ignore it,
    /// and others must check it for null.
    /// </summary>
    private PBGuildSummary _guild_info = null;
    [global::System.Xml.Serialization.XmlElement("guild_info", Order = 2)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary guild_info
    {
      get { return _guild_info; }
      set { _guild_info = value; }
    }

    /// <summary>
    /// Written only when non-zero. Like the guild id it is a plain unsigned varint, so a large
    /// character id can take up to ten bytes.
    /// </summary>
    private ulong _my_char_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("my_char_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"my_char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong my_char_id
    {
      get { return _my_char_id; }
      set { _my_char_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会申请加入
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildApplyJoinRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildApplyJoinRequest")]
  public class PBGuildApplyJoinRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Applying to one guild sends just its id under tag 1. A request left at 0 encodes to nothing.
    /// </summary>
    public PBGuildApplyJoinRequest() {}
    
    private ulong _guild_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会一键加入
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildQuickJoinRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildQuickJoinRequest")]
  public class PBGuildQuickJoinRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Quick join needs no arguments, so the request has no fields. The outcome comes back in
    /// PBGuildQuickJoinResponse.
    /// </summary>
    public PBGuildQuickJoinRequest() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会成员列表
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildMemberListRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildMemberListRequest")]
  public class PBGuildMemberListRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Asks for the member list with no parameters. Which guild it refers to is not carried in this
    /// message.
    /// </summary>
    public PBGuildMemberListRequest() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会升级
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildLevelupRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildLevelupRequest")]
  public class PBGuildLevelupRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A level-up request with no fields, so an instance without extension data serializes to zero
    /// bytes.
    /// </summary>
    public PBGuildLevelupRequest() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会退出
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildQuitRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildQuitRequest")]
  public class PBGuildQuitRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A quit request with no fields. Like the other empty requests, only its contract type gives
    /// it meaning.
    /// </summary>
    public PBGuildQuitRequest() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 取消申请
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildCancelApplyRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildCancelApplyRequest")]
  public class PBGuildCancelApplyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Withdraws an application to the guild named by guild_id. It has the same single-field shape
    /// as PBGuildApplyJoinRequest but a different contract name, so the two cannot be swapped.
    /// </summary>
    public PBGuildCancelApplyRequest() {}
    
    private ulong _guild_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会申请审核
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildApplyConfirmRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildApplyConfirmRequest")]
  public class PBGuildApplyConfirmRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Reviews applicants in one batch: ids to accept go under tag 1 and ids to reject under tag 2.
    /// </summary>
    public PBGuildApplyConfirmRequest() {}
    
    /// <summary>
    /// The ids are repeated unsigned varints, written one tag-value pair per id because the list is
    /// not marked packed. An empty list writes nothing. Nothing here rejects duplicates or stops an
    /// id from appearing in both lists; the class carries whatever the caller adds.
    /// </summary>
    private global::System.Collections.Generic.List<ulong> _agreed_char_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"agreed_char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("agreed_char_id", Order = 1)]
    public global::System.Collections.Generic.List<ulong> agreed_char_id
    {
      get { return _agreed_char_id; }
      set { _agreed_char_id = value; }
    }

    /// <summary>
    /// Works like agreed_char_id but under tag 2. Decoding onto a reused instance appends to any
    /// ids already in the list instead of replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<ulong> _refused_char_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(2, Name=@"refused_char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("refused_char_id", Order = 2)]
    public global::System.Collections.Generic.List<ulong> refused_char_id
    {
      get { return _refused_char_id; }
      set { _refused_char_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会申请审核
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildApplyConfirmResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildApplyConfirmResponse")]
  public class PBGuildApplyConfirmResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Returns the reviewer's guild summary and the applicant list after a review.
    /// </summary>
    public PBGuildApplyConfirmResponse() {}
    
    /// <summary>
    /// Null when the sender omitted it, because null sub-messages are skipped on write and the
    /// initializer is null on read.
    /// </summary>
    private PBGuildSummary _my_guild_info = null;
    [global::System.Xml.Serialization.XmlElement("my_guild_info", Order = 1)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary my_guild_info
    {
      get { return _my_guild_info; }
      set { _my_guild_info = value; }
    }

    /// <summary>
    /// Each applicant is a nested message under tag 2, in list order. The list is never null after
    /// construction, but a caller can still assign null through the setter.
    /// </summary>
    private global::System.Collections.Generic.List<PBGuildApplicant> _applicants = new global::System.Collections.Generic.List<PBGuildApplicant>();
    [global::ProtoBuf.ProtoMember(2, Name=@"applicants", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("applicants", Order = 2)]
    public global::System.Collections.Generic.List<PBGuildApplicant> applicants
    {
      get { return _applicants; }
      set { _applicants = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会一键加入
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildQuickJoinResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildQuickJoinResponse")]
  public class PBGuildQuickJoinResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries the result of a quick join: the guild joined, if any, and the guilds newly applied
    /// to.
    /// </summary>
    public PBGuildQuickJoinResponse() {}
    
    /// <summary>
    /// Left null when no guild was joined. Absence and null decode the same way, so callers test
    /// for null rather than for an empty object.
    /// </summary>
    private PBGuildSummary _my_guild = null;
    [global::System.Xml.Serialization.XmlElement("my_guild", Order = 1)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary my_guild
    {
      get { return _my_guild; }
      set { _my_guild = value; }
    }

    /// <summary>
    /// This list uses tag 3. Tag numbers need not be contiguous; only the number identifies the
    /// field. Each guild id is a separate tag-3 varint entry, and an empty list adds no bytes.
    /// </summary>
    private global::System.Collections.Generic.List<ulong> _new_applied_guild_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(3, Name=@"new_applied_guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("new_applied_guild_id", Order = 3)]
    public global::System.Collections.Generic.List<ulong> new_applied_guild_id
    {
      get { return _new_applied_guild_id; }
      set { _new_applied_guild_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会踢人
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildKickoutRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildKickoutRequest")]
  public class PBGuildKickoutRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Kicks several characters in one request, one id per list item.
    /// </summary>
    public PBGuildKickoutRequest() {}
    
    /// <summary>
    /// Repeated unsigned varints under tag 1, one tag per id, so kicking three characters writes
    /// tag 1 three times. An empty list encodes to zero bytes.
    /// </summary>
    private global::System.Collections.Generic.List<ulong> _char_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("char_id", Order = 1)]
    public global::System.Collections.Generic.List<ulong> char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会解散
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildDestroyRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildDestroyRequest")]
  public class PBGuildDestroyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Disbands the guild named by guild_id.
    /// </summary>
    public PBGuildDestroyRequest() {}
    
    /// <summary>
    /// Not sent when 0, so a destroy request left at its default encodes to zero bytes and decodes
    /// with guild_id 0.
    /// </summary>
    private ulong _guild_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会申请列表
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildApplicantsRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildApplicantsRequest")]
  public class PBGuildApplicantsRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Asks for the pending applicants of one guild. The answer arrives as
    /// PBGuildApplicantsResponse.
    /// </summary>
    public PBGuildApplicantsRequest() {}
    
    /// <summary>
    /// Unsigned varint under tag 1, omitted when 0.
    /// </summary>
    private ulong _guild_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会申请列表
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildApplicantsResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildApplicantsResponse")]
  public class PBGuildApplicantsResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Returns the applicant list only. The confirm response, by contrast, also returns a guild
    /// summary.
    /// </summary>
    public PBGuildApplicantsResponse() {}
    
    /// <summary>
    /// An empty list is valid and encodes to nothing, so a guild with no applicants produces an
    /// empty response that decodes to an empty, non-null list.
    /// </summary>
    private global::System.Collections.Generic.List<PBGuildApplicant> _applicants = new global::System.Collections.Generic.List<PBGuildApplicant>();
    [global::ProtoBuf.ProtoMember(1, Name=@"applicants", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("applicants", Order = 1)]
    public global::System.Collections.Generic.List<PBGuildApplicant> applicants
    {
      get { return _applicants; }
      set { _applicants = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  ///  帮会修改请求
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildModifyRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildModifyRequest")]
  public class PBGuildModifyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Sends edited guild data as a whole PBGuildSummary, not as separate changed fields.
    /// </summary>
    public PBGuildModifyRequest() {}
    
    /// <summary>
    /// A null summary is not written, so a request with nothing set carries no guild data at all.
    /// </summary>
    private PBGuildSummary _guild_info = null;
    [global::System.Xml.Serialization.XmlElement("guild_info", Order = 1)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary guild_info
    {
      get { return _guild_info; }
      set { _guild_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会修改响应
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildModifyResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildModifyResponse")]
  public class PBGuildModifyResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Echoes the guild summary after an edit. It is null when the sender did not set it.
    /// </summary>
    public PBGuildModifyResponse() {}
    
    private PBGuildSummary _guild_info = null;
    [global::System.Xml.Serialization.XmlElement("guild_info", Order = 1)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary guild_info
    {
      get { return _guild_info; }
      set { _guild_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会成员修改请求
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildMemberModifyRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildMemberModifyRequest")]
  public class PBGuildMemberModifyRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Changes several members in one request, each as a nested PBGuildMember.
    /// </summary>
    public PBGuildMemberModifyRequest() {}
    
    /// <summary>
    /// Each member is its own tag-1 sub-message, kept in list order. An empty list means no member
    /// entries are sent.
    /// </summary>
    private global::System.Collections.Generic.List<PBGuildMember> _guild_member = new global::System.Collections.Generic.List<PBGuildMember>();
    [global::ProtoBuf.ProtoMember(1, Name=@"guild_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("guild_member", Order = 1)]
    public global::System.Collections.Generic.List<PBGuildMember> guild_member
    {
      get { return _guild_member; }
      set { _guild_member = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会成员修改响应
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildMemberModifyResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildMemberModifyResponse")]
  public class PBGuildMemberModifyResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Returns member entries in the same shape as the request, so the same list-handling code can
    /// serve both.
    /// </summary>
    public PBGuildMemberModifyResponse() {}
    
    /// <summary>
    /// Decoding appends each tag-1 entry to the list. A fresh instance starts empty, so the result
    /// holds exactly the decoded members.
    /// </summary>
    private global::System.Collections.Generic.List<PBGuildMember> _guild_member = new global::System.Collections.Generic.List<PBGuildMember>();
    [global::ProtoBuf.ProtoMember(1, Name=@"guild_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("guild_member", Order = 1)]
    public global::System.Collections.Generic.List<PBGuildMember> guild_member
    {
      get { return _guild_member; }
      set { _guild_member = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会详情
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildDetailRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildDetailRequest")]
  public class PBGuildDetailRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Requests the details of the guild with the given id.
    /// </summary>
    public PBGuildDetailRequest() {}
    
    /// <summary>
    /// Omitted when 0, because 0 matches both the initializer and the declared default.
    /// </summary>
    private ulong _guild_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会详情
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildDetailResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildDetailResponse")]
  public class PBGuildDetailResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Returns the requested guild's summary. It is null if the sender left it out, so callers must
    /// check.
    /// </summary>
    public PBGuildDetailResponse() {}
    
    /// <summary>
    /// Nested under tag 1 as one length-delimited PBGuildSummary.
    /// </summary>
    private PBGuildSummary _guild_info = null;
    [global::System.Xml.Serialization.XmlElement("guild_info", Order = 1)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBGuildSummary guild_info
    {
      get { return _guild_info; }
      set { _guild_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// 帮会搜索
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildSearchRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGuildSearchRequest")]
  public class PBGuildSearchRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Searches by guild id, with an optional same-city flag. A request left at its defaults (id 0,
    /// same_city false) encodes to zero bytes.
    /// </summary>
    public PBGuildSearchRequest() {}
    
    /// <summary>
    /// Written only when non-zero, so searching for id 0 is indistinguishable on the wire from
    /// sending no id.
    /// </summary>
    private ulong _guild_id = default(ulong);
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }

    /// <summary>
    /// A bool is encoded as a one-byte varint 0 or 1 under tag 2. Because false is the default,
    /// only true is ever written, and an absent tag reads as false.
    /// </summary>
    private bool _same_city = default(bool);
    [global::System.Xml.Serialization.XmlAttribute("same_city")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"same_city", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool same_city
    {
      get { return _same_city; }
      set { _same_city = value; }
    }

    /// <summary>
    /// Keeps fields from a newer sender whose tags this class does not declare, so relaying a
    /// search request does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
#pragma warning restore 1591, 0612, 3021
