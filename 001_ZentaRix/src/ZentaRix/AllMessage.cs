#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace ZentaRix {

  #region Messages

  /// <summary>
  /// The auto-battle setting travels as an int, not a bool. Because the field is optional with
  /// default 0, a value of 0 is left off the wire and the message serializes to zero bytes. A value
  /// of 1 takes two bytes: key 8, from (1&lt;&lt;3)|0, then 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgClientAutoBattleFlagRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgClientAutoBattleFlagRequest")]
  public class PBMsgClientAutoBattleFlagRequest : pb::IExtensible {
    private int _is_auto_battle;
    /// <summary>
    /// Holds any fields read from the wire whose numbers this contract does not declare, so they
    /// survive a read-then-write round trip. It stays null until protobuf-net asks for it with
    /// createIfMissing true.
    /// </summary>
    private pb::IExtension extensionObject;

    public PBMsgClientAutoBattleFlagRequest() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_auto_battle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("is_auto_battle")]
    public int is_auto_battle {
      get { return _is_auto_battle; }
      set { _is_auto_battle = value; }
    }

    /// <summary>
    /// Implemented explicitly, so it stays off the class's public surface.
    /// Extensible.GetExtensionObject fills the field through ref only when createIfMissing is true;
    /// otherwise it returns the current value, which can still be null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Because 0 is the declared default and is not written, a response whose ret_code is 0 arrives
  /// as an empty payload and reads back as 0. An explicit 0 cannot be told apart from an absent
  /// field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgClientAutoBattleFlagResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgClientAutoBattleFlagResponse")]
  public class PBMsgClientAutoBattleFlagResponse : pb::IExtensible {
    private int _ret_code;
    private pb::IExtension extensionObject;

    public PBMsgClientAutoBattleFlagResponse() {}

    /// <summary>
    /// TwosComplement writes the int as a plain varint, so 300 becomes 0xAC 0x02. A negative code
    /// is sign-extended to 64 bits and takes ten bytes, making negative result codes larger on the
    /// wire than small positive ones.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Carries three independent ints under tags 1 to 3. Nothing here ties curcdtime to maxcdtime, so
  /// a reader cannot assume curcdtime lies between 0 and maxcdtime.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillCDNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBSkillCDNotice")]
  public class PBSkillCDNotice : pb::IExtensible {
    private int _secialid;
    private int _curcdtime;
    private int _maxcdtime;
    private pb::IExtension extensionObject;

    public PBSkillCDNotice() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"secialid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("secialid")]
    public int secialid {
      get { return _secialid; }
      set { _secialid = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"curcdtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("curcdtime")]
    public int curcdtime {
      get { return _curcdtime; }
      set { _curcdtime = value; }
    }

    /// <summary>
    /// Tag 3 gives key byte 24, from (3&lt;&lt;3)|0. A value of 5000 encodes as 0x88 0x27, so this
    /// field takes three bytes in total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxcdtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("maxcdtime")]
    public int maxcdtime {
      get { return _maxcdtime; }
      set { _maxcdtime = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// The status is sent as a single optional int, so a request naming status 0 serializes to
  /// nothing and reads back identical to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCancelSpecialBattleStatusRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgCancelSpecialBattleStatusRequest")]
  public class PBMsgCancelSpecialBattleStatusRequest : pb::IExtensible {
    private int _specialBattleStatus;
    private pb::IExtension extensionObject;

    public PBMsgCancelSpecialBattleStatusRequest() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"specialBattleStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("specialBattleStatus")]
    public int specialBattleStatus {
      get { return _specialBattleStatus; }
      set { _specialBattleStatus = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Serves both as a list element in PBAllSkill and as the lone info field of
  /// PBMsgSkillLvUpResponse. Adding or renumbering a member here changes both layouts.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBSkillInfo")]
  public class PBSkillInfo : pb::IExtensible {
    private int _skill_secial_id;
    private int _level;
    private pb::IExtension extensionObject;

    public PBSkillInfo() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill_secial_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("skill_secial_id")]
    public int skill_secial_id {
      get { return _skill_secial_id; }
      set { _skill_secial_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level {
      get { return _level; }
      set { _level = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Pairs a skill id with a slot index. It appears in PBAllSkill.equips,
  /// PBMsgSkillLvUpResponse.equip and PBMsgSkillEquipResponse.equips. No code here stops two
  /// entries in a list from naming the same slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillEquip")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBSkillEquip")]
  public class PBSkillEquip : pb::IExtensible {
    private int _skill_secial_id;
    private int _slot_idx;
    private pb::IExtension extensionObject;

    public PBSkillEquip() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill_secial_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("skill_secial_id")]
    public int skill_secial_id {
      get { return _skill_secial_id; }
      set { _skill_secial_id = value; }
    }

    /// <summary>
    /// Slot 0 is the default and is omitted when written. Reading back gives 0 whether the sender
    /// set slot 0 or never set the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"slot_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot_idx")]
    public int slot_idx {
      get { return _slot_idx; }
      set { _slot_idx = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// The three lists are created with every instance. A freshly constructed or decoded message
  /// whose lists were absent on the wire therefore exposes empty lists, not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBAllSkill")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBAllSkill")]
  public class PBAllSkill : pb::IExtensible {
    private pb::IExtension extensionObject;
    /// <summary>
    /// protobuf-net adds decoded elements to the list already present. Merging into an instance
    /// that already holds skills appends to them instead of replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<PBSkillInfo> _initiative = new global::System.Collections.Generic.List<PBSkillInfo>();
    private global::System.Collections.Generic.List<PBSkillInfo> _passive = new global::System.Collections.Generic.List<PBSkillInfo>();
    private global::System.Collections.Generic.List<PBSkillEquip> _equips = new global::System.Collections.Generic.List<PBSkillEquip>();

    public PBAllSkill() {}

    /// <summary>
    /// Each PBSkillInfo is written as its own length-delimited entry under key 10, from
    /// (1&lt;&lt;3)|2, once per element. An empty list writes nothing for this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"initiative", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("initiative", Order = 1)]
    public global::System.Collections.Generic.List<PBSkillInfo> initiative {
      get { return _initiative; }
      set { _initiative = value; }
    }

    /// <summary>
    /// Entries use key 18, from (2&lt;&lt;3)|2. Two lists of the same element type can be decoded
    /// separately only because they have distinct tags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"passive", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("passive", Order = 2)]
    public global::System.Collections.Generic.List<PBSkillInfo> passive {
      get { return _passive; }
      set { _passive = value; }
    }

    /// <summary>
    /// Entries use key 26, from (3&lt;&lt;3)|2. Each is a nested message holding only the non-zero
    /// ones among skill_secial_id and slot_idx.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("equips", Order = 3)]
    public global::System.Collections.Generic.List<PBSkillEquip> equips {
      get { return _equips; }
      set { _equips = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Wraps a full skill set with an int school. When skills is null the field is not written, and
  /// decoding a payload without it leaves skills null, so readers must check it before reaching its
  /// lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillInfoNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBSkillInfoNotice")]
  public class PBSkillInfoNotice : pb::IExtensible {
    private PBAllSkill _skills;
    private int _school;
    private pb::IExtension extensionObject;

    public PBSkillInfoNotice() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("skills", Order = 1)]
    public PBAllSkill skills {
      get { return _skills; }
      set { _skills = value; }
    }

    /// <summary>
    /// Mapped as an XML attribute while skills is an element. In XML form, school therefore sits on
    /// the opening tag and skills inside it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"school", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("school")]
    public int school {
      get { return _school; }
      set { _school = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Sends only the skill id. An id of 0 is omitted, so such a request serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSkillLvUpRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgSkillLvUpRequest")]
  public class PBMsgSkillLvUpRequest : pb::IExtensible {
    private int _skill_secial_id;
    private pb::IExtension extensionObject;

    public PBMsgSkillLvUpRequest() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill_secial_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("skill_secial_id")]
    public int skill_secial_id {
      get { return _skill_secial_id; }
      set { _skill_secial_id = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Both nested parts are optional and default to null. A decoded response lacking either part
  /// leaves that property null while ret_code still reads 0 when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSkillLvUpResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgSkillLvUpResponse")]
  public class PBMsgSkillLvUpResponse : pb::IExtensible {
    private PBSkillInfo _info;
    private PBSkillEquip _equip;
    private int _ret_code;
    private pb::IExtension extensionObject;

    public PBMsgSkillLvUpResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("info", Order = 1)]
    public PBSkillInfo info {
      get { return _info; }
      set { _info = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::System.Xml.Serialization.XmlElement("equip", Order = 2)]
    public PBSkillEquip equip {
      get { return _equip; }
      set { _equip = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Three optional ints under tags 1 to 3, each omitted when 0. For example, from_slot 0,
  /// from_skill_id 0 and to_slot 2 serialize to just two bytes: key 24, then 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSkillEquipRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgSkillEquipRequest")]
  public class PBMsgSkillEquipRequest : pb::IExtensible {
    private int _from_slot;
    private int _from_skill_id;
    private int _to_slot;
    private pb::IExtension extensionObject;

    public PBMsgSkillEquipRequest() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"from_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("from_slot")]
    public int from_slot {
      get { return _from_slot; }
      set { _from_slot = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("from_skill_id")]
    public int from_skill_id {
      get { return _from_skill_id; }
      set { _from_skill_id = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"to_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("to_slot")]
    public int to_slot {
      get { return _to_slot; }
      set { _to_slot = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Returns the resulting equip list alongside ret_code. The list is created with the instance, so
  /// a response carrying no equips still yields an empty, non-null list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSkillEquipResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgSkillEquipResponse")]
  public class PBMsgSkillEquipResponse : pb::IExtensible {
    private int _ret_code;
    private global::System.Collections.Generic.List<PBSkillEquip> _equips = new global::System.Collections.Generic.List<PBSkillEquip>();
    private pb::IExtension extensionObject;

    public PBMsgSkillEquipResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    /// <summary>
    /// Each entry is written under key 18, from (2&lt;&lt;3)|2. An empty list adds no bytes, so the
    /// wire form then matches a bare ret_code response.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("equips", Order = 2)]
    public global::System.Collections.Generic.List<PBSkillEquip> equips {
      get { return _equips; }
      set { _equips = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Declares no fields, so it serializes to zero bytes. Any data a peer adds ends up only in the
  /// extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaMatchRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaMatchRequest")]
  public class PBMsgArenaMatchRequest : pb::IExtensible {
    private pb::IExtension extensionObject;

    public PBMsgArenaMatchRequest() {}

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Carries only the result code. As with every optional int here, 0 is not written and reads back
  /// as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaMatchResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaMatchResponse")]
  public class PBMsgArenaMatchResponse : pb::IExtensible {
    private int _ret_code;
    private pb::IExtension extensionObject;

    public PBMsgArenaMatchResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Another body with no declared fields. An empty payload decodes into it without error.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaMatchCancelRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaMatchCancelRequest")]
  public class PBMsgArenaMatchCancelRequest : pb::IExtensible {
    private pb::IExtension extensionObject;

    public PBMsgArenaMatchCancelRequest() {}

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Single result code under tag 1. A negative value costs ten bytes because of the
  /// two's-complement varint form.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaMatchCancelResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaMatchCancelResponse")]
  public class PBMsgArenaMatchCancelResponse : pb::IExtensible {
    private int _ret_code;
    private pb::IExtension extensionObject;

    public PBMsgArenaMatchCancelResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Reports the match outcome as a bare int. Tag 1 gives key byte 8, and an outcome of 0 is
  /// omitted entirely.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaMatchResultNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaMatchResultNotice")]
  public class PBMsgArenaMatchResultNotice : pb::IExtensible {
    private int _match_result;
    private pb::IExtension extensionObject;

    public PBMsgArenaMatchResultNotice() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"match_result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("match_result")]
    public int match_result {
      get { return _match_result; }
      set { _match_result = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Declares no fields. Its wire form is empty unless the extension store holds data read earlier.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaOkInRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaOkInRequest")]
  public class PBMsgArenaOkInRequest : pb::IExtensible {
    private pb::IExtension extensionObject;

    public PBMsgArenaOkInRequest() {}

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Result code under tag 1, default 0. A value of 3, for instance, encodes as the two bytes 8 and
  /// 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaOkInResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaOkInResponse")]
  public class PBMsgArenaOkInResponse : pb::IExtensible {
    private int _ret_code;
    private pb::IExtension extensionObject;

    public PBMsgArenaOkInResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Has no fields of its own. Serializing a fresh instance produces an empty byte sequence.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaCancelInRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaCancelInRequest")]
  public class PBMsgArenaCancelInRequest : pb::IExtensible {
    private pb::IExtension extensionObject;

    public PBMsgArenaCancelInRequest() {}

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Single optional result code. Absence on the wire and an explicit 0 decode the same way.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgArenaCancelInResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgArenaCancelInResponse")]
  public class PBMsgArenaCancelInResponse : pb::IExtensible {
    private int _ret_code;
    private pb::IExtension extensionObject;

    public PBMsgArenaCancelInResponse() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Carries a single count_down int. Nothing here bounds it, so a reader must handle zero and
  /// negative values, and 0 is not written at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSinglePvPCountDownNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgSinglePvPCountDownNotice")]
  public class PBMsgSinglePvPCountDownNotice : pb::IExtensible {
    private int _count_down;
    private pb::IExtension extensionObject;

    public PBMsgSinglePvPCountDownNotice() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count_down", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("count_down")]
    public int count_down {
      get { return _count_down; }
      set { _count_down = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }

  /// <summary>
  /// Reports wait_state as a plain int under tag 1. The state 0 is indistinguishable from an empty
  /// message, since default values are omitted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSinglePvPWaitStateNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBMsgSinglePvPWaitStateNotice")]
  public class PBMsgSinglePvPWaitStateNotice : pb::IExtensible {
    private int _wait_state;
    private pb::IExtension extensionObject;

    public PBMsgSinglePvPWaitStateNotice() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wait_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("wait_state")]
    public int wait_state {
      get { return _wait_state; }
      set { _wait_state = value; }
    }

    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) { 
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); 
    }
  }
  #endregion

}

#endregion Designer generated code
